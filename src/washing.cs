/*
 * Runs a washing mini-game as a chain of button presses. The valve starts the belt and slides the
 * line in, and a second valve press stops it. Three machine buttons then lower machines that
 * shower the line while Update fades the d1–d3 sprites. Pressing the buttons again raises the
 * machines, and the valve then runs the belt out. Progress lives in GameManager.Instance booleans,
 * each toggled by one handler and read by the next. Each handler disables its own tk2dButton, and
 * a coroutine re-enables the next button and moves the pulsing hand pointer to it. abc resets the
 * round and either restarts the belt or, once count reaches 3, shows the next button, while
 * changeExp keeps cycling random expressions on ex1–ex3.
 */
using UnityEngine;
using System.Collections;

public class washing : MonoBehaviour {

	/// <summary>
	/// Belt wheels. Every loop here indexes 0 to 16, so the array must hold at least 17 entries.
	/// </summary>
	public GameObject[] wheel;
	/// <summary>
	/// Expression sprites, indexed in step with expS. changeExp picks indexes 0 to 5, so both
	/// arrays need at least six entries, and abc uses entry 0 as the reset face.
	/// </summary>
	public Sprite[] exp; 
	public Sprite on,off;
	public AudioSource[] expS; 
	/// <summary>
	/// Sets every step flag to true so the first valve press takes the belt-in path and each
	/// machine button's first press lowers its machine.
	/// </summary>
	void Start () {

       DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
        // Both tweens are queued at once. The 2 second delay starts the return to y 4.18 after the
        // 1 second drop to 0.83 has finished.
        iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1,"delay",2));
		GameManager.Instance.flag  = true;
		GameManager.Instance.fg2   = true;
		GameManager.Instance.flag2 = true;
		GameManager.Instance.flag3 = true;
		GameManager.Instance.flag4 = true;
		GameManager.Instance.fg1 = true;
		GameManager.Instance.fg3 = true;
		GameManager.Instance.fg4 = true;
		// Started once here because changeExp restarts itself, so it keeps running for the life of
		// this object.
		StartCoroutine ("changeExp");
		GameManager.Instance.ctr = 0;
		GameManager.Instance.count = 0;
		// Points the hand at the valve, which is the only step available at the start.
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.52f, -1.52f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	//move and off belt with valve
	public void movebelt()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		iTween.Stop (GameObject.Find ("hand"));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;

		// Disabled until a coroutine or on_machine3 re-enables it, so repeated taps cannot start
		// overlapping belt tweens.
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;
		// flag true means the belt is idle. The press then opens the valve and runs the belt. flag
		// false means the belt is running, and the press closes the valve and stops it.
		if (GameManager.Instance.flag == true) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play (); 
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", 50.0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.flag = false;

			// move
			if (GameManager.Instance.fg2 == true) {
				// fg2 picks the direction. It is true at the start of a round, so the line moves
				// in (move1). move1 clears it, so the next run moves the line out (move2).
				StartCoroutine ("move1");
			} else {
				StartCoroutine ("move2");
			}
		} else {
		
			// Closing branch: stops every wheel's looping rotation and the belt sound, and leaves
			// flag false.
			GameObject.Find ("click").GetComponent<AudioSource> ().Play (); 
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -50.0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}
			GameObject.Find ("beltS").GetComponent<AudioSource> ().Stop ();

			// Sets machine 1 to its lowering state and sends the hand to onbtn1, which opens the
			// machine sequence.
			GameManager.Instance.flag2 = true;
			StartCoroutine ("MoveHand");
		}
	}


	//run belt
	IEnumerator move1()
{
		// Slides the line to local x -0.05 over 2 seconds. The wheel rotations loop without limit
		// until iTween.Stop is called on them.
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x",-0.05f, "y", 0.61f, "islocal", true, "time", 2, "easetype",iTween.EaseType.linear));
		for (int i = 0; i < 17; i++) {
			iTween.RotateBy (wheel [i], iTween.Hash ("z", -45.0f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();  //belt move  

		GameManager.Instance.fg2 = false;
		// Waits out the 2 second slide before giving control back. The valve is re-enabled only
		// after this, so the stop press cannot come mid-slide.
		yield return new WaitForSeconds (2f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.52f, -1.52f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;
	}

	//show tooltip
	IEnumerator MoveHand()
	{
		// Enables machine 1's button. The hand position depends on whether the next press will
		// lower the machine (flag2 true) or raise it.
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		if (GameManager.Instance.flag2 == true) {
			GameObject.Find ("hand").transform.localPosition = new Vector3 (-1.78f, 2.75f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		} else {
			// Raise case: the pause lets the previous step's sound and motion finish before the
			// hand appears at the lower pointer position.
			yield return new WaitForSeconds (1f);
			GameObject.Find ("hand").transform.localPosition = new Vector3 (-1.76f, 2.5f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
	}

	//show tooltip
	IEnumerator MoveHand2()
	{
		// Same pattern as MoveHand for machine 2. In the raise case it also stops machineS after
		// the pause.
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		if (GameManager.Instance.flag3 == true) {
			GameObject.Find ("hand").transform.localPosition = new Vector3 (1.09f, 2.88f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		} else {
			yield return new WaitForSeconds (1f);
			GameObject.Find ("machineS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("hand").transform.localPosition = new Vector3 (0.97f, 2.5f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
	}

	//show tooltip
	IEnumerator MoveHand3()
	{
		// Same pattern for machine 3, gated by flag4.
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		if (GameManager.Instance.flag4 == true) {
			GameObject.Find ("hand").transform.localPosition = new Vector3 (3.65f, 2.92f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		} else {
			yield return new WaitForSeconds (1f);
			GameObject.Find ("machineS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("hand").transform.localPosition = new Vector3 (3.65f, 2.55f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
	}




	//first machine on
	public void on_machine1()
	{
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();  
		GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("machineS").GetComponent<AudioSource> ().Play ();  
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		// First press lowers machine 1 to y 2.33, marks it lowered, and points the hand at machine
		// 2. on_mac1 starts the shower once the 1 second move ends. A second press raises it to y
		// 2.84, stops the shower, and points at machine 2 again.
		if (GameManager.Instance.flag2 == true) {
			GameObject.Find ("onbtn1").GetComponent<SpriteRenderer> ().sprite = off;
			iTween.MoveTo (GameObject.Find ("machine1"), iTween.Hash ("y", 2.33f, "time", 1, "easetype", iTween.EaseType.linear));  
			GameManager.Instance.flag2 = false;
			StartCoroutine ("MoveHand2");
			StartCoroutine ("on_mac1");
		} else {
			iTween.MoveTo (GameObject.Find ("machine1"), iTween.Hash ("y", 2.84f, "time", 1, "easetype", iTween.EaseType.linear));
			GameObject.Find("machineS").GetComponent<AudioSource>().Play();  
			// Cuts the machine sound after the 1 second raise.
			StartCoroutine ("StopmacS");
			GameObject.Find ("onbtn1").GetComponent<SpriteRenderer> ().sprite = on;
			GameObject.Find ("shower_particl1").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("sh").GetComponent<AudioSource> ().Stop ();  
			StartCoroutine ("MoveHand2");
		}
	}

	//sound after 1 sec
	IEnumerator on_mac1()
	{
		// Matches the 1 second lowering tween, so the shower starts only when the machine has
		// arrived.
		yield return new WaitForSeconds (1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();
		Debug.Log ("fg1=false");
		GameObject.Find ("shower_particl1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sh").GetComponent<AudioSource> ().Play ();  
		// Clearing fg1 starts Update's per-frame fade of d1.
		GameManager.Instance.fg1 = false; 
	}

	//sound after 1 sec
	IEnumerator on_mac2()
	{
		// Same as on_mac1 for machine 2, driving the d2 fade through fg3.
		yield return new WaitForSeconds (1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();
		Debug.Log ("fg3=false");
		GameObject.Find ("shower_particl2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sh").GetComponent<AudioSource> ().Play ();  
		GameManager.Instance.fg3 = false; 
	}
	//sound after 1 sec
	IEnumerator on_mac3()
	{
		// Same as on_mac1 for machine 3, driving the d3 fade through fg4.
		yield return new WaitForSeconds (1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();
		Debug.Log ("fg4=false");
		GameObject.Find ("shower_particl3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sh").GetComponent<AudioSource> ().Play ();  
		GameManager.Instance.fg4 = false; 
	}

	//Second machine on
	public void on_machine2()
	{
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();  
		GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("machineS").GetComponent<AudioSource> ().Play ();  
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		// Mirrors on_machine1 for machine 2, gated by flag3 and handing off to MoveHand3.
		if (GameManager.Instance.flag3 == true) {
			GameObject.Find ("onbtn2").GetComponent<SpriteRenderer> ().sprite = off;
			iTween.MoveTo (GameObject.Find ("machine2"), iTween.Hash ("y", 2.33f, "time", 1, "easetype", iTween.EaseType.linear)); 
			GameManager.Instance.flag3 = false;
			StartCoroutine ("MoveHand3");
			StartCoroutine ("on_mac2");
		} else {
			iTween.MoveTo (GameObject.Find ("machine2"), iTween.Hash ("y", 2.84f, "time", 1, "easetype", iTween.EaseType.linear));
			GameObject.Find("machineS").GetComponent<AudioSource>().Play(); 
			StartCoroutine ("StopmacS");
			GameObject.Find ("onbtn2").GetComponent<SpriteRenderer> ().sprite = on;
			GameObject.Find ("shower_particl2").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("sh").GetComponent<AudioSource> ().Stop ();  
			StartCoroutine ("MoveHand3");
		}
	}

	/// <summary>
	/// Used by the raise branches to stop the machine sound restarted there after 1 second.
	/// </summary>
	IEnumerator StopmacS()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();
	}

	//third machine on
	public void on_machine3()
	{
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();  
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("machineS").GetComponent<AudioSource> ().Play ();  
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		// Lowering machine 3 does not move the hand. The next pointer appears only when Update
		// finishes the d3 fade and starts MoveHand.
		if (GameManager.Instance.flag4 == true) {
			GameObject.Find ("onbtn3").GetComponent<SpriteRenderer> ().sprite = off;
			iTween.MoveTo (GameObject.Find ("machine3"), iTween.Hash ("y", 2.33f, "time", 1, "easetype", iTween.EaseType.linear));
			GameManager.Instance.flag4 = false;
			StartCoroutine ("on_mac3");
		} else {
			iTween.MoveTo (GameObject.Find ("machine3"), iTween.Hash ("y", 2.84f, "time", 1, "easetype", iTween.EaseType.linear));
			GameObject.Find("machineS").GetComponent<AudioSource>().Play(); 
			StartCoroutine ("StopmacS");
			GameObject.Find ("onbtn3").GetComponent<SpriteRenderer> ().sprite = on;
			GameObject.Find ("shower_particl3").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("sh").GetComponent<AudioSource> ().Stop ();  
			// Raising the last machine re-arms the valve. flag is true and fg2 is still false, so
			// the next valve press runs move2 and carries the line out.
			GameManager.Instance.flag = true; 
			GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").transform.localPosition = new Vector3 (2.52f, -1.52f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;
		}
	}

	//second time run belt
	IEnumerator move2()
	{
		// Counts completed rounds before the belt runs out. abc reads this to decide whether to
		// play another round.
		GameManager.Instance.count++;
		GameManager.Instance.ctr = 0;
		yield return new WaitForSeconds (1f);
		// Restores fg2 so the following round begins with move1.
		GameManager.Instance.fg2 = true;
		// Slides the line out to local x 9.23. Neither the valve nor the wheels are reset here.
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x",9.23f, "y", 0.61f, "islocal", true, "time", 2, "easetype",iTween.EaseType.linear));
		for (int i = 0; i < 17; i++) {
			iTween.RotateBy (wheel [i], iTween.Hash ("z", -45.0f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();  //belt move  

		yield return new WaitForSeconds (0.2f);
	}

	/// <summary>
	/// Ends a round. It restores the d sprites to full alpha and the neutral face, then waits 1
	/// second before choosing what comes next.
	/// </summary>
	IEnumerator abc()
	{
		Debug.Log ("Count=" + GameManager.Instance.count);
		GameObject.Find ("d1").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find ("d2").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find ("d3").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);

		GameObject.Find("ex1").GetComponent<SpriteRenderer> ().sprite = exp [0];
		GameObject.Find("ex2").GetComponent<SpriteRenderer> ().sprite = exp [0];
		GameObject.Find("ex3").GetComponent<SpriteRenderer> ().sprite = exp [0];
		yield return new WaitForSeconds (1f);
		// Example: count is 1 after the first move2, so the flags reset and movebelt runs move1
		// for a new round. At count 3 the third round ends the game.
		if (GameManager.Instance.count < 3) {
			GameManager.Instance.flag = true;
			GameManager.Instance.fg2 = true;
			GameManager.Instance.flag2 = true;
			GameManager.Instance.flag3 = true;
			GameManager.Instance.flag4 = true;
			GameManager.Instance.fg1 = true;
			GameManager.Instance.fg3 = true;
			GameManager.Instance.fg4 = true;
			// Every flag is true here, so movebelt takes the opening branch with fg2 true and
			// starts move1 without a valve press.
			movebelt ();
		} else {
			// Final round: plays the effect and sound, halts the wheels, then drops and pulses the
			// next button.
			GameObject.Find ("spi").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();  
			for (int i = 0; i < 17; i++) {
				iTween.Stop(wheel[i]);
			}
			yield return new WaitForSeconds (0.2f);
			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", 1.55f, "islocal", true, "time",1, "easetype",iTween.EaseType.easeOutBounce));

			iTween.ScaleTo (GameObject.Find ("next"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
	}

	IEnumerator changeExp()
	{
		// Each cycle takes 2.4 seconds: a 2 second pause, then ex1, ex2 and ex3 change 0.2 seconds
		// apart, each with the sound at the same index.
		yield return new WaitForSeconds (2f);
		// Integer Random.Range excludes the upper bound, so rnd is 0 to 5.
		int rnd = Random.Range (0, 6);
		GameObject.Find ("ex1").GetComponent<SpriteRenderer> ().sprite = exp [rnd];
		expS [rnd].GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		rnd = Random.Range (0, 6);
		GameObject.Find ("ex2").GetComponent<SpriteRenderer> ().sprite = exp [rnd];
		expS [rnd].GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.2f);
		rnd = Random.Range (0, 6);
		GameObject.Find ("ex3").GetComponent<SpriteRenderer> ().sprite = exp [rnd];
		expS [rnd].GetComponent<AudioSource> ().Play ();
		// Restarts itself by name, so the cycle repeats until the coroutine is stopped or this
		// object is disabled.
		StartCoroutine ("changeExp");
	}

	public void next()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// Sets the static scene number before LoadScene is called.
		LoadingScene.SceneNumber = 5;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadingScene");
	}

	void Update()
	{

		//first machin stop time
		if (GameManager.Instance.fg1 == false) {
			Debug.Log ("1234567");
			// Lowers alpha by 0.002 each frame, so the fade is tied to frame rate. Starting from
			// 1, it drops below 0.1 after 451 frames, about 7.5 seconds at 60 fps.
			GameObject.Find ("d1").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("d1").GetComponent<SpriteRenderer> ().color.a - 0.002f);
			// Setting fg1 back to true stops further fading, leaving d1 just under 0.1 alpha until
			// abc restores it.
			if (GameObject.Find ("d1").GetComponent<SpriteRenderer> ().color.a < 0.1f) {
				GameManager.Instance.fg1 = true;
			}
		}


		//second machin stop time
		if (GameManager.Instance.fg3 == false) {
			Debug.Log ("1234567-abc");
			GameObject.Find ("d2").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("d2").GetComponent<SpriteRenderer> ().color.a - 0.002f);
			if (GameObject.Find ("d2").GetComponent<SpriteRenderer> ().color.a < 0.1f) {
				GameManager.Instance.fg3 = true;

			}
		}


		//third machin stop time
		if (GameManager.Instance.fg4 == false) {
			Debug.Log ("1234567-abc-123");
			GameObject.Find ("d3").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("d3").GetComponent<SpriteRenderer> ().color.a - 0.002f);
			if (GameObject.Find ("d3").GetComponent<SpriteRenderer> ().color.a < 0.1f) {
				GameManager.Instance.fg4 = true;
				// Only the d3 fade advances the game. fg4 is cleared last because machine 3 is
				// lowered last. MoveHand then finds flag2 false and points at machine 1 for the
				// raise sequence.
				StartCoroutine ("MoveHand");
			}
		}

	}

}
