/*
 * Runs a three-pipe filling cycle on a conveyor. The valve button starts or stops a belt of
 * spinning wheels that carries the "line" object, and three machine buttons first open and then
 * close three pipes in a fixed order. All progress is kept in GameManager.Instance flags: each
 * handler reads a flag to tell a first press from a second, flips it, and starts a coroutine that
 * moves the pulsing hand and enables only the next button. Opening a pipe eventually sets a fill
 * flag, which Update turns into a filling Image bar and, when full, a visible sprite. The abc
 * coroutine clears those sprites and either restarts the cycle through movebelt or, once count
 * reaches 3, stops the belt and brings in the next button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene objects other than the Inspector fields are looked up by name with GameObject.Find at each
/// use, so renaming one in the scene makes the step that uses it throw a NullReferenceException.
/// </summary>
public class fillingS : MonoBehaviour {
	/// <summary>
	/// Needs at least 17 entries, because every loop over it runs i from 0 to 16 without checking
	/// Length.
	/// </summary>
	public GameObject[] wheel;
	public GameObject san3;
	public GameObject san4;

	/// <summary>
	/// Update fills these bars from chiliFill, garlicfill and onionFill, which are set by the ch3,
	/// ch2 and ch1 pipes respectively.
	/// </summary>
	public Image chili;
	public Image garlic;
	public Image onion;

	/// <summary>
	/// Puts every step flag in its starting state: flag and fg2 true make the first valve press
	/// start the belt, and flag2 to flag4 true make each machine's first press open its pipe.
	/// </summary>
	void Start(){

	DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM_CENTER);

		// The banner drops to y 0.83 over 1 s and, after a 2 s delay, moves back up to 4.18.
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));

		GameManager.Instance.flag = true;
		GameManager.Instance.fg2 = true;

		GameManager.Instance.flag2 = true;
		GameManager.Instance.flag3 = true;
		GameManager.Instance.flag4 = true;

		GameManager.Instance.chiliFill = false;
		GameManager.Instance.garlicfill = false;
		GameManager.Instance.onionFill = false;
	
		// Counts finished belt runs; abc ends the level once this reaches 3.
		GameManager.Instance.count = 0;
	
		// Fill speed in fillAmount per second, so at 0.2 a bar goes from 0 to 1 in about 5 s.
		GameManager.Instance.i_timer = 0.2f;
		GameManager.Instance.i_timer1 = 0.2f;
		GameManager.Instance.i_timer2 = 0.2f;

		chili.fillAmount = 0;
		garlic.fillAmount = 0;
		onion.fillAmount = 0;

		// The hand starts over the valve, marking it as the first button to press.
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.55f, -1.58f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Valve handler. The valve is disabled at once and re-enabled only by a coroutine, which
	/// blocks repeat presses mid-step. With flag true the belt is idle, and the press runs move1 if
	/// fg2 is true or move2 otherwise; with flag false the belt is running, and the press stops it
	/// and hands over to machine button 1.
	/// </summary>
	public void movebelt(){

		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;

		if (GameManager.Instance.flag == true) {
			
			// Turns the valve to 50 degrees when opening; the closing branch turns it to -50.
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", 50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

			GameManager.Instance.flag = false;
			if (GameManager.Instance.fg2 == true) {
				StartCoroutine("move1");
			} else {
				StartCoroutine("move2");
			}
		} else {
				
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
				
			// Ends the looping RotateBy tweens that move1 or move2 started on each wheel.
			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}
			GameObject.Find ("beltS").GetComponent<AudioSource> ().Stop ();
			StartCoroutine ("MoveHand1");
		}
	
	}

	/// <summary>
	/// First belt run. It slides line to local x -0.05 over 2 s and clears fg2 so that the next
	/// opening press runs move2. After those 2 s it puts the hand back on the valve and re-enables
	/// it, so the player can stop the belt.
	/// </summary>
	IEnumerator move1(){
		
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", -0.05f, "y",  0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		
		for (int i = 0; i < 17; i++) {
			// LoopType.loop keeps each wheel turning until iTween.Stop is called on it.
			iTween.RotateBy (wheel [i], iTween.Hash ("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}

		GameObject.Find ("beltS").GetComponent<AudioSource> ().Play ();
		
			GameManager.Instance.fg2 = false;
		
		yield return new WaitForSeconds (2f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.55f, -1.58f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Second belt run. It counts one finished cycle and sets fg2 back to true so that a later
	/// opening press starts with move1 again, then slides line on to local x 9.23.
	/// </summary>
	IEnumerator move2(){
		GameManager.Instance.count++;
		GameManager.Instance.fg2 = true;
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", 9.23f, "y",  0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++) {
			iTween.RotateBy (wheel [i], iTween.Hash ("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}

		GameObject.Find ("beltS").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.2f);
	}

	/// <summary>
	/// Each MoveHandN waits 1 s, shows the hand at button N's position and enables only that
	/// button, making it the next step.
	/// </summary>
	IEnumerator MoveHand1(){
		yield return new WaitForSeconds (1f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (-1.37f, 2.61f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator MoveHand2(){
		yield return new WaitForSeconds (1f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (0.78f, 2.51f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator MoveHand3(){
		yield return new WaitForSeconds (1f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.43f, 2.56f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// First press (flag2 true) opens pipe ch1 through FillSancha3, and second press closes it
	/// through StopMac1. Both paths point at button 2 next, so the buttons are pressed in the order
	/// 1, 2, 3 in both rounds.
	/// </summary>
	public void StartMac1(){
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = false;

		if (GameManager.Instance.flag2 == true) {
			GameObject.Find ("macS").GetComponent<AudioSource> ().Play ();
		
				GameManager.Instance.flag2 = false;
		
			StartCoroutine ("FillSancha3");
		} else {
			StartCoroutine ("StopMac1");
		}
	}

	/// <summary>
	/// Stops the flow particles and both sounds, shrinks ch1_pipe to y scale 0 over 1 s, then
	/// points at button 2.
	/// </summary>
	IEnumerator StopMac1(){
		GameObject.Find ("ChoclatePar").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (GameObject.Find ("ch1_pipe"), iTween.Hash ("x", 1f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		StartCoroutine ("MoveHand2");
	}

	/// <summary>
	/// Same pattern as StartMac1, using flag3, pipe ch2 (FillSancha2) and StopMac2, with both paths
	/// leading to button 3.
	/// </summary>
	public void StartMac2(){
		GameObject.Find ("Hit2a").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = false;

		if (GameManager.Instance.flag3 == true) {
			GameObject.Find ("macS").GetComponent<AudioSource> ().Play ();
		
				GameManager.Instance.flag3 = false;
		
			StartCoroutine ("FillSancha2");
		} else {
			StartCoroutine ("StopMac2");
		}
	}

	IEnumerator StopMac2(){
		GameObject.Find ("ChoclatePar2").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (GameObject.Find ("ch2_pipe"), iTween.Hash ("x", 1f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		StartCoroutine ("MoveHand3");
	}

	/// <summary>
	/// First press (flag4 true) opens ch3 and sends the hand back to button 1 for the closing
	/// round; second press runs StopMac3, which ends the round.
	/// </summary>
	public void StartMac3(){
		GameObject.Find ("Hit2b").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = false;

		if (GameManager.Instance.flag4 == true) {
			GameObject.Find ("macS").GetComponent<AudioSource> ().Play ();
		
				GameManager.Instance.flag4 = false;
		
			StartCoroutine ("FillSancha1");
		} else {
			StartCoroutine ("StopMac3");
		}
	}

	/// <summary>
	/// Closes ch3, plays the sp, sp1 and sp2 particles, then sets flag to true and returns the hand
	/// to the valve. The next valve press therefore takes movebelt's opening branch, and because
	/// move1 left fg2 false, it runs move2.
	/// </summary>
	IEnumerator StopMac3(){
		GameObject.Find ("ChoclatePar3").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (GameObject.Find ("ch3_pipe"), iTween.Hash ("x", 1f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("sp1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sp2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1f);
		
		GameManager.Instance.flag = true;
		
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.55f, -1.58f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;

	}

	/// <summary>
	/// Waits 1 s, stretches ch2_pipe to y scale 2 over 1 s, then starts the flow. After 3 s more it
	/// sets garlicfill so Update begins the garlic bar, which makes about 6 s from press to the
	/// next hand.
	/// </summary>
	IEnumerator FillSancha2(){
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo (GameObject.Find ("ch2_pipe"), iTween.Hash ("x", 1f, "y", 2f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ChoclatePar2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		
		GameManager.Instance.garlicfill = true;
		
		StartCoroutine("MoveHand3");
	}

	/// <summary>
	/// Same steps as FillSancha2 for ch1_pipe and ChoclatePar; this one drives the onion bar.
	/// </summary>
	IEnumerator FillSancha3(){
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo (GameObject.Find ("ch1_pipe"), iTween.Hash ("x", 1f, "y", 2f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ChoclatePar").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		
		GameManager.Instance.onionFill = true;
		
		StartCoroutine("MoveHand2");
	}

	/// <summary>
	/// Same steps for ch3_pipe and ChoclatePar3; this one drives the chili bar and points back at
	/// button 1.
	/// </summary>
	IEnumerator FillSancha1(){
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo (GameObject.Find ("ch3_pipe"), iTween.Hash ("x", 1f, "y", 2f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("ChoclatePar3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		GameManager.Instance.chiliFill = true;
		StartCoroutine("MoveHand1");
	}
	/// <summary>
	/// Resets the three fill speeds and hides the choc1 to choc3 sprites that Update showed, then
	/// waits 1 s and branches on count. Only move2 raises count, so it reaches 3 after the third
	/// move2.
	/// </summary>
	IEnumerator abc(){
		yield return new WaitForSeconds (0.1f);
		
		GameManager.Instance.i_timer = 0.2f;
		GameManager.Instance.i_timer1 = 0.2f;
		GameManager.Instance.i_timer2 = 0.2f;
		
		GameObject.Find ("choc1").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("choc2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("choc3").GetComponent<SpriteRenderer> ().enabled = false;
		
		yield return new WaitForSeconds (1f);

		if (GameManager.Instance.count < 3) {
			GameManager.Instance.flag = true;
			GameManager.Instance.fg2 = true;

			GameManager.Instance.flag2 = true;
			GameManager.Instance.flag3 = true;
			GameManager.Instance.flag4 = true;

			// With flag and fg2 just set true, this starts move1 for a new cycle, and it also
			// plays the click and hides the hand as a real valve press would.
			movebelt();
		} else {
			GameObject.Find ("awS").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("spi").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			
			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}
			GameObject.Find ("beltS").GetComponent<AudioSource> ().Stop ();
			yield return new WaitForSeconds (1f);
			// Bounces the next button up to local y 1.08 so it can be pressed.
			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash("y",1.08f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
		}
	}

	/// <summary>
	/// Stores 10 in LoadingScene.SceneNumber before loading LoadingScene. LoadScene completes on a
	/// later frame, so the ShowInterstitial call after it still runs.
	/// </summary>
	public void next(){
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		LoadingScene.SceneNumber = 10;
		SceneManager.LoadScene ("LoadingScene");

		DorbeVan.ShowInterstitial ();
	}

	/// <summary>
	/// Each bar grows only while its flag is set. At 0.2 per second and 60 fps, each frame adds
	/// about 0.0033, so a bar is full after roughly 300 frames, or 5 s.
	/// </summary>
	void Update(){
		if (GameManager.Instance.chiliFill == true) {
			if (chili.fillAmount < 1) {
				chili.fillAmount += GameManager.Instance.i_timer * Time.deltaTime;
			} else if (chili.fillAmount >= 1) {
				// Clearing the flag and resetting the bar to 0 means one flag set gives exactly
				// one fill, after which choc1 stays shown.
				GameManager.Instance.chiliFill = false;
				GameObject.Find ("choc1").GetComponent<SpriteRenderer> ().enabled = true;
				chili.fillAmount = 0;
			}
		}
		
		if (GameManager.Instance.garlicfill == true) {
			if (garlic.fillAmount < 1) {
				garlic.fillAmount += GameManager.Instance.i_timer1 * Time.deltaTime;
			} else if (garlic.fillAmount >= 1) {
				GameManager.Instance.garlicfill = false;
				GameObject.Find ("choc2").GetComponent<SpriteRenderer> ().enabled = true;
				garlic.fillAmount = 0;
			}
		}
		
		if (GameManager.Instance.onionFill == true) {
			if (onion.fillAmount < 1) {
				onion.fillAmount += GameManager.Instance.i_timer2 * Time.deltaTime;
			} else if (onion.fillAmount >= 1) {
				GameManager.Instance.onionFill = false;
				GameObject.Find ("choc3").GetComponent<SpriteRenderer> ().enabled = true;
				onion.fillAmount = 0;
			}
		}


	}
}
