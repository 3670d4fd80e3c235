/*
 * Runs one scene of a conveyor and scanner sequence: a valve button drives a belt that carries
 * three seeds in and out, and a scanner button marks one or two of them as raw so the player can
 * replace them. The public handlers movebelt, onScanner and next are wired to buttons. movebelt
 * and onScanner disable their own button, and a coroutine later re-enables the control that comes
 * next while the hand sprite loops toward it. Progress is shared through GameManager.Instance:
 * flag chooses belt start or stop, fg2 chooses belt in or out, fg1 chooses scan or reveal, count
 * tracks finished rounds, and ctr is compared with the raw-seed count y in Update. The fields x
 * and y carry a scan's result from DetectRaw to the second scanner press and to Update.
 */
using UnityEngine;
using System.Collections;

public class divideScr : MonoBehaviour {

	/// <summary>
	/// Belt wheels. Every loop here uses indices 0 to 16, so the array needs at least 17 entries.
	/// </summary>
	public GameObject[] wheel;
	/// <summary>
	/// on and off are the scanner button's two sprites. seed2 and seed3 are the seed sprites for
	/// rounds where count is 1 and 2. cry replaces a face sprite when its seed is raw.
	/// </summary>
	public Sprite on, off,seed2,seed3,cry;
	/// <summary>
	/// light needs at least two sprites: index 1 is placed over raw seeds and index 0 over the
	/// rest. rawseeds is indexed by count. exp needs at least five entries, because faces are drawn
	/// from indices 0 to 4.
	/// </summary>
	public Sprite[] light, rawseeds,exp;
	/// <summary>
	/// Parallel to exp: the sound at the same index plays with each randomly chosen face, so it
	/// also needs at least five entries.
	/// </summary>
	public AudioSource[] expS;

	/// <summary>
	/// y is the number of raw seeds in the current scan (1 or 2, picked in onScanner), and x is the
	/// slot from 1 to 3 picked in DetectRaw. Both stay 0 until the first scan, so Update does
	/// nothing before then.
	/// </summary>
	int x,y;

	/// <summary>
	/// Resets the shared counters and flags so the scene starts at belt-in, scan-first and round
	/// zero. It drops the banner to y 0.83 and raises it back to 4.18 after a 2 s delay.
	/// </summary>
	void Start () {

		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.AdPosBottom);

		GameManager.Instance.ctr = 0;
		GameManager.Instance.count = 0;
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", .83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f));
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1f, "delay", 2f));
		GameManager.Instance.flag = true;
		GameManager.Instance.fg1 = true;
		GameManager.Instance.fg2 = true;

		// This looping tween is stopped by iTween.Stop in movebelt and onScanner. Its endpoint
		// matches the one hand() loops toward before it re-enables the valve.
		iTween.MoveTo (GameObject.Find ("hand"),iTween.Hash("x",1.81f,"y",-1.99,"time",1.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));

	}

	/// <summary>
	/// Valve handler, also called from abc. The valve button is disabled first and is re-enabled
	/// only by move1 or hand(), so a press cannot start a second belt run while one is animating.
	/// flag true means the belt is idle and will start; false means it is running and will stop.
	/// </summary>
	public void movebelt()
	{

		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();

		iTween.Stop (GameObject.Find ("hand"));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;

		if (GameManager.Instance.flag) {
			GameObject.Find ("click2").GetComponent<AudioSource> ().Play ();
			// A near-zero time after a 0.1 s delay makes the valve snap to 50 degrees rather than
			// turn.
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", 50f, "time", .01f, "delay", .1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.flag = false;

			// fg2 true sends the empty line in with move1; false sends the loaded line out with
			// move2. Each coroutine sets fg2 for the following start.
			if(GameManager.Instance.fg2)
				StartCoroutine ("move1");
			else
				StartCoroutine ("move2");

		} else {
			// Stop path: the valve snaps back to -50, the wheels and belt sound stop, and MoveHand
			// passes control to the scanner button. The valve stays disabled until hand()
			// re-enables it.
			GameObject.Find ("click2").GetComponent<AudioSource> ().Play ();
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -50f, "time", .01f, "delay", .1f, "easetype", iTween.EaseType.linear));

			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}

			GameObject.Find ("beltS").GetComponent<AudioSource> ().Stop ();

			StartCoroutine ("MoveHand");
		}
	}

	/// <summary>
	/// Shows the hand and snaps it to its start point with a near-instant tween. After 0.1 s it
	/// loops the hand upward, so the snap completes first. Enabling sc_on here makes the scanner
	/// usable after the belt stops or a scan ends.
	/// </summary>
	IEnumerator MoveHand()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("x", -3.78f, "y", -3.99f, "time", .01f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.1f);
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("y", 1.31f, "time", 1.5f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		GameObject.Find ("sc_on").GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Belt-in run: slides line to its local stop point over 2 s while every wheel spins
	/// continuously. It then starts the face animation and points the hand back at the valve so the
	/// player can stop the belt.
	/// </summary>
	IEnumerator move1()
	{
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x",-.05f,"y",.61f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear));

		for (int i = 0; i < 17; i++) {
			iTween.RotateBy(wheel[i],iTween.Hash("z",-45f,"speed",200f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		}

		GameObject.Find ("beltS").GetComponent<AudioSource> ().Play ();
		// Cleared before the wait, so the next belt start takes the move2 branch.
		GameManager.Instance.fg2 = false;
		yield return new WaitForSeconds (2f);

		// Started by name so that DetectRaw can end the cycle with StopCoroutine("changeExp").
		StartCoroutine ("changeExp");

		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("y", -1.99f, "time", 1.5f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;



	}

	/// <summary>
	/// Each cycle lasts 2.4 s. After 2 s, it gives ex1, ex2 and ex3 a face chosen from exp indices
	/// 0 to 4, 0.2 s apart, each with its matching sound, and then starts itself again. The int
	/// overload of Random.Range excludes 5. The local x hides the field, so these picks never
	/// change the scan slot.
	/// </summary>
	IEnumerator changeExp()
	{
		yield return new WaitForSeconds (2f);
		int x = Random.Range (0, 5);
		GameObject.Find ("ex1").GetComponent<SpriteRenderer> ().sprite = exp [x];
		expS [x].GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (.2f);

		x = Random.Range (0, 5);
		GameObject.Find ("ex2").GetComponent<SpriteRenderer> ().sprite = exp [x];
		expS [x].GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (.2f);

		x = Random.Range (0, 5);
		GameObject.Find ("ex3").GetComponent<SpriteRenderer> ().sprite = exp [x];
		expS [x].GetComponent<AudioSource> ().Play ();

		StartCoroutine ("changeExp");
	}

	/// <summary>
	/// Belt-out run, entered when fg2 is false. It counts the round, parents all three seeds to
	/// line so they ride off with it, and removes their Drag components so they can no longer be
	/// moved.
	/// </summary>
	IEnumerator move2()
	{
		GameManager.Instance.count++;

		GameObject.Find ("seed1").transform.parent = GameObject.Find ("line").transform;
		GameObject.Find ("seed2").transform.parent = GameObject.Find ("line").transform;
		GameObject.Find ("seed3").transform.parent = GameObject.Find ("line").transform;

		Destroy (GameObject.Find ("seed1").GetComponent<Drag> ());
		Destroy (GameObject.Find ("seed2").GetComponent<Drag> ());
		Destroy (GameObject.Find ("seed3").GetComponent<Drag> ());

		yield return new WaitForSeconds (1f);
		// After 1 s, fg2 is reset so the next belt start brings the line in again, and the line
		// slides to local x 9.23 with the wheels turning. The wheels keep turning until the next
		// valve press takes the stop path.
		GameManager.Instance.fg2 = true;
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x",9.23f,"y",.61f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear));

		for (int i = 0; i < 17; i++) {
			iTween.RotateBy (wheel [i], iTween.Hash ("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find ("beltS").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (.2f);
	}

	/// <summary>
	/// Scanner handler with two phases chosen by fg1. The first press starts a scan: machine sound,
	/// off sprite, a random raw count y and the sweeping light5, then DetectRaw. The second press
	/// comes after DetectRaw has cleared fg1; it restores the sprite, hides lights 1 to 3, and
	/// makes the raw seeds pulse and become draggable.
	/// </summary>
	public void onScanner()
	{

		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		iTween.Stop (GameObject.Find ("hand"));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("sc_on").GetComponent<tk2dButton> ().enabled = false;

		if (GameManager.Instance.fg1) {
			GameObject.Find ("machineS").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("sc_on").GetComponent<SpriteRenderer> ().sprite = off;

			// Random.Range(1, 3) on ints yields 1 or 2. The value is also published as
			// GameManager.Instance.ctr1.
			y = Random.Range (1, 3);
			GameManager.Instance.ctr1 = y;

			GameObject.Find ("light5").GetComponent<SpriteRenderer> ().enabled = true;
			iTween.MoveTo (GameObject.Find ("light5"), iTween.Hash ("x", -2.23f, "time", 1.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

			StartCoroutine ("DetectRaw");

		} else {
			GameObject.Find ("sc_on").GetComponent<SpriteRenderer> ().sprite = on;

			GameObject.Find ("light1").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("light2").GetComponent<SpriteRenderer> ().enabled = false;
			GameObject.Find ("light3").GetComponent<SpriteRenderer> ().enabled = false;


			// With y == 1, only the seed in slot x is raw, so only it pulses and gets a Drag.
			// Example: x = 2 makes seed2 ping-pong toward 0.9 scale every 0.2 s.
			if (y == 1) {
				if (x == 1) {
					iTween.ScaleTo (GameObject.Find ("seed1"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					GameObject.Find ("seed1").AddComponent<Drag> ();
				} else if (x == 2) {
					iTween.ScaleTo (GameObject.Find ("seed2"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					GameObject.Find ("seed2").AddComponent<Drag> ();
				} else if (x == 3) {
					iTween.ScaleTo (GameObject.Find ("seed3"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					GameObject.Find ("seed3").AddComponent<Drag> ();
				}
			}

			else if (y == 2) {
				// With y == 2, the raw seeds are the two slots other than x, matching DetectRaw.
				// For x = 1 these are seed2 and seed3.
				if (x == 1) {
					iTween.ScaleTo (GameObject.Find ("seed2"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					iTween.ScaleTo (GameObject.Find ("seed3"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					GameObject.Find ("seed2").AddComponent<Drag> ();
					GameObject.Find ("seed3").AddComponent<Drag> ();
				} else if (x == 2) {
					iTween.ScaleTo (GameObject.Find ("seed1"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					iTween.ScaleTo (GameObject.Find ("seed3"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					GameObject.Find ("seed1").AddComponent<Drag> ();
					GameObject.Find ("seed3").AddComponent<Drag> ();
				} else if (x == 3) {
					iTween.ScaleTo (GameObject.Find ("seed1"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					iTween.ScaleTo (GameObject.Find ("seed2"), iTween.Hash ("x", .9f, "y", .9f, "time", .2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
					GameObject.Find ("seed1").AddComponent<Drag> ();
					GameObject.Find ("seed2").AddComponent<Drag> ();
				}
			}

		}
	}

	/// <summary>
	/// Started from Update when ctr reaches y. It turns the hand, snaps it below the valve, and
	/// after 0.3 s loops it toward the valve and re-enables the valve button, so the next press
	/// sends the line out.
	/// </summary>
	IEnumerator hand()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.RotateTo (GameObject.Find ("hand"), iTween.Hash ("z", -135f, "time", .01f, "delay", .1f, "easetype", iTween.EaseType.linear));

		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.81f, "y", -4.36, "time", .01f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (.3f);
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.81f, "y", -1.99, "time", 1.5f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Resolves a scan after 5 s. It shows lights 1 to 3, enables the collider of raw1, raw3 or
	/// raw5 for count 0, 1 or 2, and picks slot x. It then swaps the raw seeds to this round's raw
	/// sprite, stops the faces and sets cry on the matching ones. Reparenting raw seeds to bg
	/// detaches them from line until move2 attaches all three again.
	/// </summary>
	IEnumerator DetectRaw()
	{
		
		yield return new WaitForSeconds (5f);
		GameObject.Find ("light1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("light2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("light3").GetComponent<SpriteRenderer> ().enabled = true;


		if (y == 1) {
			// A count of 3 or more enables none of these colliders. rawseeds[count] below needs an
			// entry for every count reached here.
			if(GameManager.Instance.count == 0)
			GameObject.Find ("raw1").GetComponent<BoxCollider> ().enabled = true;
			else if(GameManager.Instance.count == 1)
				GameObject.Find ("raw3").GetComponent<BoxCollider> ().enabled = true;
			else if(GameManager.Instance.count == 2)
				GameObject.Find ("raw5").GetComponent<BoxCollider> ().enabled = true;


			// One raw seed: only light3 gets light[1]. In every branch, x positions -2.23, 0.38
			// and 2.76 pair with seed1, seed2 and seed3, so light[1] ends up beside the raw seed.
			// For x = 3, light3 moves to 2.76 while seed3 turns raw.
			GameObject.Find ("light1").GetComponent<SpriteRenderer> ().sprite = light [0];
			GameObject.Find ("light2").GetComponent<SpriteRenderer> ().sprite = light [0];
			GameObject.Find ("light3").GetComponent<SpriteRenderer> ().sprite = light [1];

			// Random.Range(1, 4) on ints gives 1, 2 or 3, the seed slot.
			x = Random.Range (1, 4);

			if (x == 1) {
				iTween.MoveTo (GameObject.Find ("light1"), iTween.Hash ("x", .38f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light2"), iTween.Hash ("x", 2.76f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light3"), iTween.Hash ("x", -2.23f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("seed1").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed1").GetComponent<SpriteRenderer>().sprite = rawseeds[GameManager.Instance.count];


				// The face cycle is stopped before cry is set, so a later cycle step cannot
				// overwrite it.
				StopCoroutine ("changeExp");
				GameObject.Find ("ex1").GetComponent<SpriteRenderer> ().sprite = cry;

				GameObject.Find ("weepS").GetComponent<AudioSource> ().Play ();
			} else if (x == 2) {
				iTween.MoveTo (GameObject.Find ("light1"), iTween.Hash ("x", -2.23f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light2"), iTween.Hash ("x", 2.76f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light3"), iTween.Hash ("x", .38f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("seed2").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed2").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];

				StopCoroutine ("changeExp");
				GameObject.Find ("ex2").GetComponent<SpriteRenderer> ().sprite = cry;

				GameObject.Find ("weepS").GetComponent<AudioSource> ().Play ();
			} else if (x == 3) {
				iTween.MoveTo (GameObject.Find ("light1"), iTween.Hash ("x", -2.23f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light2"), iTween.Hash ("x", .38f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light3"), iTween.Hash ("x", 2.76f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("seed3").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed3").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];

				StopCoroutine ("changeExp");
				GameObject.Find ("ex3").GetComponent<SpriteRenderer> ().sprite = cry;

				GameObject.Find ("weepS").GetComponent<AudioSource> ().Play ();
			}

		} else if (y == 2) {
			if(GameManager.Instance.count == 0)
				GameObject.Find ("raw1").GetComponent<BoxCollider> ().enabled = true;
			else if(GameManager.Instance.count == 1)
				GameObject.Find ("raw3").GetComponent<BoxCollider> ().enabled = true;
			else if(GameManager.Instance.count == 2)
				GameObject.Find ("raw5").GetComponent<BoxCollider> ().enabled = true;

			// Two raw seeds: light2 and light3 get light[1] and light1 marks the remaining seed,
			// so light1 moves to slot x's position. For x = 2, light1 goes to 0.38 by seed2, while
			// seed1 and seed3 turn raw.
			GameObject.Find ("light1").GetComponent<SpriteRenderer> ().sprite = light [0];
			GameObject.Find ("light2").GetComponent<SpriteRenderer> ().sprite = light [1];
			GameObject.Find ("light3").GetComponent<SpriteRenderer> ().sprite = light [1];

			x = Random.Range (1, 4);

			if (x == 1) {
				iTween.MoveTo (GameObject.Find ("light3"), iTween.Hash ("x", .38f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light2"), iTween.Hash ("x", 2.76f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light1"), iTween.Hash ("x", -2.23f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("seed2").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed3").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed2").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];
				GameObject.Find ("seed3").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];

				StopCoroutine ("changeExp");
				GameObject.Find ("ex2").GetComponent<SpriteRenderer> ().sprite = cry;
				GameObject.Find ("ex3").GetComponent<SpriteRenderer> ().sprite = cry;

				GameObject.Find ("weepS").GetComponent<AudioSource> ().Play ();

			} else if (x == 2) {
				iTween.MoveTo (GameObject.Find ("light3"), iTween.Hash ("x", -2.23f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light2"), iTween.Hash ("x", 2.76f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light1"), iTween.Hash ("x", .38f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("seed1").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed3").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed1").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];
				GameObject.Find ("seed3").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];

				StopCoroutine ("changeExp");
				GameObject.Find ("ex1").GetComponent<SpriteRenderer> ().sprite = cry;
				GameObject.Find ("ex3").GetComponent<SpriteRenderer> ().sprite = cry;

				GameObject.Find ("weepS").GetComponent<AudioSource> ().Play ();
			} else if (x == 3) {
				iTween.MoveTo (GameObject.Find ("light3"), iTween.Hash ("x", -2.23f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light2"), iTween.Hash ("x", .38f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				iTween.MoveTo (GameObject.Find ("light1"), iTween.Hash ("x", 2.76f, "time", 1.5f, "easetype", iTween.EaseType.linear));
				GameObject.Find ("seed1").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed2").transform.parent = GameObject.Find ("bg").transform;
				GameObject.Find ("seed1").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];
				GameObject.Find ("seed2").GetComponent<SpriteRenderer> ().sprite = rawseeds [GameManager.Instance.count];

				StopCoroutine ("changeExp");
				GameObject.Find ("ex1").GetComponent<SpriteRenderer> ().sprite = cry;
				GameObject.Find ("ex2").GetComponent<SpriteRenderer> ().sprite = cry;

				GameObject.Find ("weepS").GetComponent<AudioSource> ().Play ();
			}
		}

		Debug.Log ("y=" + y);
		Debug.Log ("x=" + x);

		// Waits out the 1.5 s light slide. It then hides the scan lights, stops the machine sound
		// and clears fg1 so the next scanner press takes the reveal branch. MoveHand then
		// re-enables the scanner button.
		yield return new WaitForSeconds (1.5f);

		GameObject.Find ("light4").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("light5").GetComponent<SpriteRenderer> ().enabled = false;

		GameObject.Find ("machineS").GetComponent<AudioSource> ().Stop ();


		GameManager.Instance.fg1 = false;

		StartCoroutine ("MoveHand");


	}

	/// <summary>
	/// Resets the scene for the next round. It stops the crying sound and gives every seed the
	/// sprite for the current count: count 1 uses seed2, count 2 uses seed3, and other values keep
	/// the current sprite. It then shows seeds, faces, dirt and leaves, re-enables the seed
	/// colliders and sets every face to exp[0].
	/// </summary>
	IEnumerator abc()
	{
		yield return new WaitForSeconds (.1f);

		GameObject.Find ("weepS").GetComponent<AudioSource> ().Stop ();

		Debug.Log ("count=" + GameManager.Instance.count);

		if (GameManager.Instance.count == 1) {
			GameObject.Find ("seed1").GetComponent<SpriteRenderer> ().sprite = seed2;
			GameObject.Find ("seed2").GetComponent<SpriteRenderer> ().sprite = seed2;
			GameObject.Find ("seed3").GetComponent<SpriteRenderer> ().sprite = seed2;
		} else if (GameManager.Instance.count == 2) {
			GameObject.Find ("seed1").GetComponent<SpriteRenderer> ().sprite = seed3;
			GameObject.Find ("seed2").GetComponent<SpriteRenderer> ().sprite = seed3;
			GameObject.Find ("seed3").GetComponent<SpriteRenderer> ().sprite = seed3;
		}

		GameObject.Find ("seed1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("seed2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("seed3").GetComponent<SpriteRenderer> ().enabled = true;

		GameObject.Find ("ex1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("ex2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("ex3").GetComponent<SpriteRenderer> ().enabled = true;

		GameObject.Find ("dirt1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("dirt2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("dirt3").GetComponent<SpriteRenderer> ().enabled = true;

		GameObject.Find ("leaf1").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("leaf2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("leaf3").GetComponent<SpriteRenderer> ().enabled = true;

		GameObject.Find ("seed1").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("seed2").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("seed3").GetComponent<BoxCollider> ().enabled = true;
		
		GameObject.Find ("ex1").GetComponent<SpriteRenderer> ().sprite = exp [0];
		GameObject.Find ("ex2").GetComponent<SpriteRenderer> ().sprite = exp [0];
		GameObject.Find ("ex3").GetComponent<SpriteRenderer> ().sprite = exp [0];


		yield return new WaitForSeconds (1f);

		// After 1 s, a count below three restarts the belt: setting flag and fg2 makes movebelt
		// take the start branch and run move1. At count 3 or more, the particle effect plays, the
		// wheels stop, and after 0.2 s the next button bounces down to local y 1.08.
		if (GameManager.Instance.count < 3) {
			GameManager.Instance.flag = true;
			GameManager.Instance.fg2 = true;
			movebelt ();
		} else {
			GameObject.Find ("spi").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();

			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}
			yield return new WaitForSeconds (.2f);

			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", 1.08f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));

		}

	}

	/// <summary>
	/// Plays the click, stores 3 in the static LoadingScene.SceneNumber before loading the scene
	/// named LoadingScene, then requests an interstitial ad.
	/// </summary>
	public void next()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();


		LoadingScene.SceneNumber = 3;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("LoadingScene");
		DorbeVan.ShowInterstitial ();
	}

	/// <summary>
	/// Polls the shared ctr each frame. Once ctr equals the raw count y, it plays the cheer sound,
	/// resets ctr to 0 so this fires only once, sets fg1 and flag back to true, and starts hand to
	/// point at the valve. Nothing in this class raises ctr; its value arrives through GameManager.
	/// </summary>
	void Update () {

		if (y == 1) {
			if (GameManager.Instance.ctr == 1) {
				GameObject.Find ("amaz").GetComponent<AudioSource> ().Play ();
				GameManager.Instance.ctr = 0;
				GameManager.Instance.fg1 = true;
				GameManager.Instance.flag = true;
				StartCoroutine ("hand");
			}
		} else if (y == 2) {
			if (GameManager.Instance.ctr == 2) {
				GameObject.Find ("amaz").GetComponent<AudioSource> ().Play ();
				GameManager.Instance.ctr = 0;
				GameManager.Instance.fg1 = true;
				GameManager.Instance.flag = true;
				StartCoroutine ("hand");
			}
		}




	}


}
