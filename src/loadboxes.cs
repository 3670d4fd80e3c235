/*
 * Prepares the boxes scene. It animates the banner down and back up, puts five trails on the bg
 * sorting layer at order 15, loops the hand13 hint between two points, enables box5's collider,
 * and resets GameManager's countl1 and inc. next plays a click and loads LoadingScene with
 * SceneNumber 14.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadboxes : MonoBehaviour {
	public TrailRenderer[] trail1; 

	void Start(){

		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP_CENTER);
		
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));
		// trail1 needs at least five entries, because the loop indexes 0 to 4 without checking
		// Length.
		for (int i=0; i<5; ++i) {
			trail1[i].sortingLayerName = "bg";
			trail1[i].sortingOrder = 15;
		}
		GameObject.Find ("hand13").transform.localPosition = new Vector2 (-2.61f, 0.98f);
		iTween.MoveTo (GameObject.Find ("hand13"), iTween.Hash ("x", 1.49f, "y", 0.24f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("box5").GetComponent<BoxCollider>().enabled = true;
		GameManager.Instance.countl1 = 0;
		GameManager.Instance.inc = 4;
		
	}

	public void next(){
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		LoadingScene.SceneNumber = 14;
		SceneManager.LoadScene ("LoadingScene");

		DorbeVan.ShowUnityAd ();
	}

	void Update(){
		
	}
}
