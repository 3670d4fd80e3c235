/*
 * Handles a tagged piece hitting this needle object. It cuts the piece with a sound and a needle
 * shake, parents it to belt2 and slides it to a fixed local spot in one second. Then it hides the
 * piece and shows the matching slot sprite s1 to s6. OnCollisionEnter runs as a coroutine, so the
 * one-second wait sits between the slide and the reveal. Four of the six branches also read and
 * advance a per-line counter on GameManager.Instance. That counter raises machine1b or machine2b
 * in steps. When it reads 6 after the wait, the branch sets a trueN flag, puts the `on` sprite on
 * onbtn objects and disables their buttons. Every scene object is looked up by name with
 * GameObject.Find on each hit.
 */
using UnityEngine;
using System.Collections;

public class needlecollision : MonoBehaviour
{
	/// <summary>
	/// Sprite assigned to the onbtn renderers once a counter reads 6.
	/// </summary>
	public Sprite on;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator. The tag tests are separate
	/// ifs, but at most one branch can match per collision: this object is tagged either "need" or
	/// "need1", and the other object carries a single tag. Tag comparison is case-sensitive, so
	/// "p3" and "P6" are different tags.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision col)
	{
		// No counter in this branch; the piece lands at local x -4.72 and reveals s3.
		if (gameObject.transform.tag == "need"&&col.transform.tag == "p3")
		{
			Debug.Log ("abc");
			GameObject.Find ("cutmachine").GetComponent<AudioSource> ().Play ();
			iTween.ShakeRotation (GameObject.Find ("needle"), iTween.Hash ("amount", new Vector3 (3, 3, 3), "time", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
			// Halts any iTween running on hand14 before hiding its sprite, so no tween keeps
			// moving the hidden object.
			iTween.Stop (GameObject.Find ("hand14"));
			GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = false;
			// Disabling the piece's collider keeps the same piece from triggering another
			// collision while it slides or afterwards.
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			// Parenting to belt2 makes the "islocal" MoveTo target relative to belt2, and the
			// piece then follows belt2.
			col.gameObject.transform.parent = GameObject.Find ("belt2").transform;
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -4.72f, "y",0.37f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
			// The wait matches the one-second MoveTo, so the piece is hidden only after it reaches
			// its spot.
			yield return new WaitForSeconds (1f);
			GameObject.Find ("drop").GetComponent<AudioSource> ().Play ();
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("s3").GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (gameObject.transform.tag == "need"&&col.transform.tag == "p2")
		{
			Debug.Log ("abc1");
			GameObject.Find ("cutmachine").GetComponent<AudioSource> ().Play ();
			iTween.Stop (GameObject.Find ("hand14"));
			GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.transform.parent = GameObject.Find ("belt2").transform;
			// Raise step for machine1b: a counter of 0 to 3 lifts it to local y 2.21, and 4 to 6
			// lifts it to 2.7. At 7 or more neither branch runs and machine1b stays where it is,
			// though the piece is still moved and hidden.
			if (GameManager.Instance.countpiece <= 3) 
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine1b"), iTween.Hash ("x", -5f, "y", 2.21f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			} else if (GameManager.Instance.countpiece <= 6) 
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine1b"), iTween.Hash ("x", -5f, "y", 2.7f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			} 
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -3.29f, "y", 0.39f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1f);
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("s2").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("drop").GetComponent<AudioSource> ().Play ();
			// The counter is read after the wait, not at the moment of the hit. Any value other
			// than 6 re-enables the on1 button for the next piece.
			if(GameManager.Instance.countpiece != 6)
			{
				GameObject.Find ("on1").GetComponent<tk2dButton> ().enabled = true;
			}
			// At 6 this branch sets true1, shows `on` on both onbtn1 and onbtn2, and disables the
			// onbtn1 and on1 buttons instead of re-enabling on1.
			if (GameManager.Instance.countpiece == 6)
			{
				GameManager.Instance.true1 = true;
				GameObject.Find ("onbtn2").GetComponent<SpriteRenderer> ().sprite = on;
				GameObject.Find ("onbtn1").GetComponent<SpriteRenderer> ().sprite = on;
				GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("on1").GetComponent<tk2dButton> ().enabled = false;
			}
			// The increment comes last, after the wait. For example, a hit at 6 leaves the counter
			// at 7. A later p2 hit then re-enables on1 without raising machine1b.
			GameManager.Instance.countpiece++;
		}
		// Mirrors the p2 branch for a need1 object, using countpiece1, needle2 and machine2b (x
		// 5.533, then 5.53). At 6 it also plays the star particles, sets true2 and locks on2 and
		// onbtn3.
		if (gameObject.transform.tag == "need1"&&col.transform.tag == "p1")
		{
			Debug.Log ("abc2");
			GameObject.Find ("cutmachine").GetComponent<AudioSource> ().Play ();
			iTween.ShakeRotation (GameObject.Find ("needle2"), iTween.Hash ("amount", new Vector3 (3, 3, 3), "time", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
			iTween.Stop (GameObject.Find ("hand14"));
			GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.transform.parent = GameObject.Find ("belt2").transform;
			if (GameManager.Instance.countpiece1 <= 3) 
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine2b"), iTween.Hash ("x", 5.533f, "y", 2.21f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			} else if (GameManager.Instance.countpiece1 <= 6) 
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine2b"), iTween.Hash ("x", 5.53f, "y", 2.7f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			} 
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -1.39f, "y", 0.31f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1f);
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("s1").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("drop").GetComponent<AudioSource> ().Play ();
			if(GameManager.Instance.countpiece1 != 6)
			{
				GameObject.Find ("on2").GetComponent<tk2dButton> ().enabled = true;
			}
			if (GameManager.Instance.countpiece1 == 6)
			{
				GameObject.Find ("star").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("on2").GetComponent<tk2dButton> ().enabled = false;
				GameManager.Instance.true2 = true;
				GameObject.Find ("onbtn3").GetComponent<SpriteRenderer> ().sprite = on;
				GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = false;
			}
			GameManager.Instance.countpiece1++;
		}
		// Like the p3 branch, with no counter; the piece lands at local x -13.59 and reveals s6.
		if (gameObject.transform.tag == "need"&&col.transform.tag == "P6")
		{
			GameObject.Find ("cutmachine").GetComponent<AudioSource> ().Play ();
			iTween.ShakeRotation (GameObject.Find ("needle"), iTween.Hash ("amount", new Vector3 (3, 3, 3), "time", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
			iTween.Stop (GameObject.Find ("hand14"));
			GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.transform.parent = GameObject.Find ("belt2").transform;
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -13.59f, "y", 0.31f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1f);
			GameObject.Find ("drop").GetComponent<AudioSource> ().Play ();
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("s6").GetComponent<SpriteRenderer> ().enabled = true;
		}
		// Uses countpiece2 and machine1b like the p2 branch, but plays no cut sound and no needle
		// shake, and its second raise stops at y 2.45 instead of 2.7.
		if (gameObject.transform.tag == "need"&&col.transform.tag == "P5")
		{
			iTween.Stop (GameObject.Find ("hand14"));
			GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.transform.parent = GameObject.Find ("belt2").transform;
			if (GameManager.Instance.countpiece2 <= 3) 
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine1b"), iTween.Hash ("x", -5f, "y", 2.21f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			}else if (GameManager.Instance.countpiece2 <= 6) 
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine1b"), iTween.Hash ("x", -5f, "y", 2.45f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			} 
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -11.84f, "y",0.31f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1f);
			GameObject.Find ("drop").GetComponent<AudioSource> ().Play ();
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("s5").GetComponent<SpriteRenderer> ().enabled = true;
			if(GameManager.Instance.countpiece2 != 6)
			{
				GameObject.Find ("on1").GetComponent<tk2dButton> ().enabled = true;
			}
			if (GameManager.Instance.countpiece2 == 6)
			{
				GameManager.Instance.true3 = true;
				GameObject.Find ("on1").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("onbtn2").GetComponent<SpriteRenderer> ().sprite = on;
				GameObject.Find ("onbtn1").GetComponent<SpriteRenderer> ().sprite = on;
				GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = false;
				// Unlike the p2 branch, reaching 6 here shows hand14 again after it was hidden at
				// the start of the hit.
				GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = true;
			}
			GameManager.Instance.countpiece2++;
		}
		// Mirrors the p1 branch using countpiece3. At 6 it sets true4, locks on2 and onbtn3, and
		// shows hand14 again.
		if (gameObject.transform.tag == "need1"&&col.transform.tag == "P4")
		{
			GameObject.Find ("cutmachine").GetComponent<AudioSource> ().Play ();
			iTween.ShakeRotation (GameObject.Find ("needle2"), iTween.Hash ("amount", new Vector3 (3, 3, 3), "time", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
			iTween.Stop (GameObject.Find ("hand14"));
			GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = false;
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			col.gameObject.transform.parent = GameObject.Find ("belt2").transform;
			if (GameManager.Instance.countpiece3 <= 3)
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine2b"), iTween.Hash ("x", 5.533f, "y", 2.21f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			} else if (GameManager.Instance.countpiece3 <= 6)
			{
				GameObject.Find ("moveup").GetComponent<AudioSource> ().Play ();
				iTween.MoveTo (GameObject.Find ("machine2b"), iTween.Hash ("x", 5.53f, "y", 2.7f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
			} 
			// Lands at local x -10.12 on belt2, and s4 is revealed after the wait.
			iTween.MoveTo (col.gameObject, iTween.Hash ("x", -10.12f, "y", 0.31f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (1f);
			GameObject.Find ("drop").GetComponent<AudioSource> ().Play ();
			col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("s4").GetComponent<SpriteRenderer> ().enabled = true;
			if(GameManager.Instance.countpiece3 != 6)
			{
				GameObject.Find ("on2").GetComponent<tk2dButton> ().enabled = true;
			}
			if (GameManager.Instance.countpiece3 == 6)
			{
				GameObject.Find ("star").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("on2").GetComponent<tk2dButton> ().enabled = false;
				GameManager.Instance.true4 = true;
				GameObject.Find ("onbtn3").GetComponent<SpriteRenderer> ().sprite = on;
				GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("hand14").GetComponent<SpriteRenderer> ().enabled = true;
			}
			GameManager.Instance.countpiece3++;
		}
	}
}
