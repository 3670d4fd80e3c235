/*
 * Particle hits knock out sixteen named bugs, and once all are down the scene moves on to its corn
 * step. OnParticleCollision marks each struck bug Untagged. Update, while
 * GameManager.Instance.bug_bool is set, waits for all sixteen to carry that tag and then makes its
 * change once, guarded by GameManager.Instance.spray_collider.
 */
using UnityEngine;

public class spary_collider : MonoBehaviour {
	public ParticleSystem ps;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameManager.Instance.bug_bool) {
			if (GameObject.Find ("bug_1").tag == "Untagged" && GameObject.Find ("bug_2").tag == "Untagged" 
				&& GameObject.Find ("bug_3").tag == "Untagged" && GameObject.Find ("bug_4").tag == "Untagged"
				&& GameObject.Find ("bug_5").tag == "Untagged" && GameObject.Find ("bug_6").tag == "Untagged" 
				&& GameObject.Find ("bug_7").tag == "Untagged" && GameObject.Find ("bug_8").tag == "Untagged" 
				&& GameObject.Find ("bug_9").tag == "Untagged" && GameObject.Find ("bug_10").tag == "Untagged" 
				&& GameObject.Find ("bug_11").tag == "Untagged" && GameObject.Find ("bug_12").tag == "Untagged" 
				&& GameObject.Find ("bug_13").tag == "Untagged" && GameObject.Find ("bug_14").tag == "Untagged" 
				&& GameObject.Find ("bug_15").tag == "Untagged" && GameObject.Find ("bug_16").tag == "Untagged" 
				&& GameManager.Instance.spray_collider == false) 
			{
				// This is set first, so later frames fail the check above and the change runs
				// once.
				GameManager.Instance.spray_collider = true;
				GameObject.Find ("germ_killer").SetActive (false);
				iTween.MoveTo (GameObject.Find ("basket"), iTween.Hash ("x", 2.68f, "easetype", iTween.EaseType.easeInOutBounce, "islocal", true));
				// i runs from 1 to 6, so the loop covers corn_1 through corn_6.
				for (int i = 1; i < 7; i++) 
				{
					GameObject.Find ("corn_" + i).AddComponent<Drag> ();
					GameObject.Find ("corn_" + i).GetComponent<BoxCollider> ().isTrigger = true;
					GameObject.Find ("corn_" + i).GetComponent<Animator> ().enabled = true;
				}
			}
		}	
	}

	void OnParticleCollision(GameObject ps)
	{
		if (ps.gameObject.transform.tag == "bugs") 
		{
			Destroy (ps.gameObject.GetComponent<BoxCollider> ());
			GameObject.Find ("click_2 (1)").GetComponent<AudioSource> ().Play ();
			ps.gameObject.GetComponent<Rigidbody> ().useGravity = true;
			// Dropping the bugs tag stops any repeat handling of this bug and counts it toward the
			// all-Untagged check in Update.
			ps.gameObject.tag = "Untagged";
			Debug.Log ("bugs");
		}
	}
}
