/*
 * Runs one scene's scripted animation sequence. Start shows an ad banner, bounces the "banner"
 * object down and back up, loops four duck objects to the left, resets shared GameManager values
 * and pulses a hint hand. Each PourKetchup call uses GameManager.Instance.flag to choose a
 * coroutine. The first call clears the flag and runs pourKet, which hands control back to the
 * player at its end. The second call runs pourKet2, which chains into EatPizza; that ends by
 * sliding in the "next" object, whose handler destroys "bgS", loads scene 0 and shows an ad.
 */
using UnityEngine;
using System.Collections;

public class eat : MonoBehaviour
{
	/// <summary>
	/// slice1 and slice2 are held as references because GameObject.Find only returns active
	/// objects, and EatPizza switches these two on in place of "sl1a" and "sl2a".
	/// </summary>
	public GameObject p1f,p2f,slice1,slice2;
	/// <summary>
	/// Set on the "ket" Animator before the second pour, so pourKet2 plays this controller's clip
	/// instead of the one used first.
	/// </summary>
	public RuntimeAnimatorController x;
	void Start ()
	{
		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.Bottom);
		//Banner (set-up)
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		// The 2 s delay makes the banner drop to y 0.83 over 1 s, hold about 1 s, then rise to
		// 4.18.
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));
		// True means the first pour has not happened yet; PourKetchup reads and clears it.
		GameManager.Instance.flag = true;
		//duck-Move
		iTween.MoveTo (GameObject.Find ("duck"), iTween.Hash ("x", -6.32f, "time", 20.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		// All four ducks head for the same x but take 20, 22, 24 and 26 s, so they spread apart,
		// and loop restarts each one from its start position.
		iTween.MoveTo (GameObject.Find ("duck2"), iTween.Hash ("x", -6.32f, "time", 22.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("duck3"), iTween.Hash ("x", -6.32f, "time", 24.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("duck4"), iTween.Hash ("x", -6.32f, "time", 26.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		GameManager.Instance.count = 1;
		GameManager.Instance.ctr = 0;
		//Hand-Ht
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (0.24f, -1.06f, -9);
		// A 0.2 s pingPong between the current scale and 1.2 makes the hand pulse until
		// PourKetchup hides it.
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f,"y",1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	public void next() { //level(select)
		Destroy (GameObject.Find ("bgS"));
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (0);
		TeldetixAli.ShowUnityAd();//Unity-Ads
	}
	public void PourKetchup ()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		// Disabling the button stops a tap during a running pour from starting another coroutine;
		// only pourKet re-enables it, so no pour follows pourKet2.
		GameObject.Find ("ket").GetComponent<tk2dButton> ().enabled = false;
		if (GameManager.Instance.flag) {
			GameManager.Instance.flag = false;
			StartCoroutine("pourKet");
		} else {
			// The controller is swapped before the coroutine enables the Animator, so the new clip
			// is the one that plays.
			GameObject.Find ("ket").GetComponent<Animator> ().runtimeAnimatorController = x;
			StartCoroutine("pourKet2");
		}
	}
	IEnumerator pourKet (){
		GameObject.Find ("ket").GetComponent<Animator> ().enabled = true;
		// After 2.5 s of tilt animation the Animator is frozen, so the bottle stays tilted while
		// the particles pour.
		yield return new WaitForSeconds (2.5f); GameObject.Find ("ket").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("ChoclatePar").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ketS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("kt2a").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1f); GameObject.Find ("ChoclatePar").GetComponent<ParticleSystem> ().Stop ();GameObject.Find ("ketS").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (1.5f);
		// The rotation waits 0.5 s, and so does this coroutine. Both the 0.5 s turn back and the 1
		// s move start about 0.5 s after this call. The button comes back 0.5 s into the move,
		// while the bottle is still travelling.
		iTween.RotateTo (GameObject.Find ("ket"), iTween.Hash ("z", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("ket"), iTween.Hash ("x", -1.4f,"y",1.51f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("ket").GetComponent<tk2dButton> ().enabled = true;
		//Hand-Ht
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (0.24f, -1.06f, -9);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f,"y",1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	/// <summary>
	/// Same steps as pourKet with longer waits (3.2 s and 2 s) for the second clip. It reveals
	/// "kt1a", returns the bottle to a different spot and hands over to EatPizza instead of
	/// re-enabling input.
	/// </summary>
	IEnumerator pourKet2(){
		GameObject.Find ("ket").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (3.2f); GameObject.Find ("ket").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("ChoclatePar").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("ketS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		GameObject.Find ("kt1a").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1f); GameObject.Find ("ChoclatePar").GetComponent<ParticleSystem> ().Stop ();GameObject.Find ("ketS").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (1.5f);	
		iTween.RotateTo (GameObject.Find ("ket"), iTween.Hash ("z", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("ket"), iTween.Hash ("x", -2.47f,"y",1.02f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.linear));
		// Started as soon as the return move is issued, so the arm turns begin while the bottle is
		// still moving.
		StartCoroutine ("EatPizza");
	}
	IEnumerator EatPizza(){
		yield return new WaitForSeconds (0.2f);
		iTween.RotateTo (GameObject.Find("arm2"), iTween.Hash ("z",-5f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find("arm1_2"), iTween.Hash ("z",90f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("sl2a"), iTween.Hash ("x", -0.89f,"y",0.16f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		slice2.SetActive (true);
		slice1.SetActive (true);
		// Each object is found before it is deactivated; once inactive, Find can no longer reach
		// it.
		GameObject.Find ("sl2a").SetActive (false);
		GameObject.Find ("sl1a").SetActive (false);yield return new WaitForSeconds (0.1f);
		GameObject.Find ("arm2").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("arm1_2").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("mouth").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("mouth2").GetComponent<Animator> ().enabled = true;
		// Chewing runs 1.51 s, the same length stopAnim waits.
		GameObject.Find ("eatS").GetComponent<AudioSource> ().Play ();yield return new WaitForSeconds (1.51f);
		GameObject.Find ("mouth").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("mouth2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("arm2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("arm1_2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("eatS").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("mouth").GetComponent<Animator> ().enabled = true;
		// The two mouths then animate one at a time, each with its own sound: "mouth" with "ds",
		// then "mouth2" with "ts".
		GameObject.Find ("ds").GetComponent<AudioSource> ().Play ();yield return new WaitForSeconds (1);
		GameObject.Find ("mouth").GetComponent<Animator> ().enabled = false;
		iTween.RotateTo (GameObject.Find("arm2"), iTween.Hash ("z",15f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find("arm1_2"), iTween.Hash ("z",70f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		GameObject.Find ("mouth2").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("ts").GetComponent<AudioSource> ().Play ();yield return new WaitForSeconds (1);
		GameObject.Find ("mouth2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("spi").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("CompltPartical").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1);
		// The waits add up to 7.61 s (0.2+0.5+0.6+0.1+0.5+1.51+0.2+1+1+1+1), so "next" appears
		// about 7.6 s after EatPizza starts and finishes bouncing 1 s later.
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", 1.08f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce));
	}
	/// <summary>
	/// Started when the second chocolate reaches its mouth: the chewing that the chocolates started
	/// runs as long as in EatPizza, then both mouths and the sound stop.
	/// </summary>
	IEnumerator stopAnim(){
		yield return new WaitForSeconds (1.51f);
		GameObject.Find ("mouth").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("mouth2").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("eatS").GetComponent<AudioSource> ().Stop ();
	}
	void Update ()
	{
	}
}
