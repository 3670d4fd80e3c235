/*
 * Runs a click-through conveyor-and-press scene in which movebelt starts or stops a belt of 17
 * looping wheels, and three machine buttons each take two presses: the first lowers the machine
 * and the second runs a timed press sequence. The step state lives in GameManager.Instance rather
 * than in this class: flag picks whether movebelt starts or stops the belt, fg2 picks which end
 * the line is moved to, and flag2, flag3 and flag4 mark the first or second press of machines 1 to
 * 3. Control passes through coroutines started by name, most of which end by moving the pulsing
 * hand pointer to the next target and enabling that button, so the order runs valve, machine1,
 * machine2, machine3, then the valve again. changeExp loops by itself while a round runs, and once
 * count reaches 3, abc brings in the next button, and next loads the loading scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class crushing : MonoBehaviour
{

	/// <summary>
	/// Belt wheels that are spun and stopped together; every loop indexes 0 to 16, so the array
	/// needs at least 17 entries.
	/// </summary>
	public GameObject[] wheel;
	/// <summary>
	/// Sprites for ex1 to ex3; changeExp draws indices 0 to 5 and abc resets to index 0, so at
	/// least six entries are needed.
	/// </summary>
	public Sprite[] exp;
	/// <summary>
	/// Sounds matched to exp by index: the index changeExp picks sets both the sprite and the
	/// sound, so the two arrays must stay in the same order.
	/// </summary>
	public AudioSource[] expS;


    // Use this for initialization
    void Start()
    {

        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TOP); 
        // The banner tweens down to y 0.83 over 1 s; the 2 s delay on the second tween sends it
        // back up to 4.18 after it has rested.
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", .83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));

        // Every step flag starts true, so the first valve press runs move1 and each machine's
        // first press is its lowering press; count feeds the three-round check in abc.
        GameManager.Instance.flag = true;
		GameManager.Instance.fg2 = true;
		GameManager.Instance.flag2 = true;
		GameManager.Instance.flag3 = true;
        GameManager.Instance.flag4 = true;
        GameManager.Instance.fg1 = true;
		GameManager.Instance.ctr = 0;
		GameManager.Instance.count = 0;

        // The hand is hidden and shown through its SpriteRenderer rather than deactivated, since
        // GameObject.Find returns only active objects and every later lookup of hand relies on it
        // staying active.
        GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.52f, -1.52f);
		// Pulses the pointer toward scale 1.2 and back every 0.2 s, looping until iTween.Stop is
		// called on it.
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

	/// <summary>
	/// Toggles the belt: with flag true it starts the belt and clears flag, and with flag false it
	/// stops the wheels and hands control to machine 1. The valve's tk2dButton is disabled first in
	/// both cases, so presses do nothing until move1 or moveup3 enables it again.
	/// </summary>
	public void movebelt(){
		GameObject.Find ("click").GetComponent<AudioSource>().Play ();

		// Ends the pingPong pulse started in Start, move1 or moveup3 before the pointer is hidden.
		iTween.Stop (GameObject.Find ("hand"));
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;

		if (GameManager.Instance.flag) {
			GameObject.Find ("click").GetComponent<AudioSource>().Play ();
			// A time of 0.01 after a 0.1 s delay makes the valve snap to 50 degrees; the stop
			// branch snaps it to -50.
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", 50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

			GameManager.Instance.flag=false;
			// fg2 alternates the line's target: true runs move1, which clears it, and false runs
			// move2, which sets it back after 1 s.
			if (GameManager.Instance.fg2) {
				StartCoroutine("move1");
				

			} else {
				StartCoroutine("move2");
				
			}
		
	
		} else {
			GameObject.Find ("click").GetComponent<AudioSource>().Play ();
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

			// Stops the looping RotateBy tweens that move1 or move2 started on all 17 wheels.
			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}

			GameObject.Find("beltS").GetComponent<AudioSource>().Stop();
			// flag2 is set true before MoveHand so the pointer goes to machine 1's first, lowering
			// press.
			GameManager.Instance.flag2 = true;

			StartCoroutine("MoveHand");

		}
	}


	/// <summary>
	/// Runs the first belt movement: the line slides to local x -0.05 over 2 s while the wheels
	/// spin. After those 2 s the changeExp loop starts and the pointer and valve button come back,
	/// and because movebelt cleared flag, the next valve press takes its stop branch.
	/// </summary>
	IEnumerator move1(){
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", -0.05f, "y", 0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++) {
			// RotateBy -45 at speed 200 with looptype loop keeps each wheel turning until
			// iTween.Stop is called on it in movebelt or abc.
			iTween.RotateBy (wheel [i], iTween.Hash ("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}

		GameObject.Find("beltS").GetComponent<AudioSource>().Play();

		
		// Cleared before the wait, so the next belt start after a full cycle goes to move2.
		GameManager.Instance.fg2 = false;
		yield return new WaitForSeconds (2f);
		StartCoroutine ("changeExp");

			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=true;
			GameObject.Find ("hand").transform.localPosition = new Vector3 (2.52f, -1.52f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;

	}


	/// <summary>
	/// Pointer step for machine 1, run twice per round: with flag2 true it points straight at the
	/// machine. After on_machine1's first press clears flag2, it waits 1 s, which matches the 1 s
	/// lowering tween to y 2.33, then stops machineS and points at the lower spot.
	/// </summary>
	IEnumerator MoveHand(){


		// Enabled on every run; on_machine1 disables it only on the second press, just before
		// moveup1.
		GameObject.Find ("machine1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=true;
		if (GameManager.Instance.flag2) {

            GameObject.Find ("hand").transform.localPosition = new Vector3 (-1.56f, 2.65f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		} else {
			yield return new WaitForSeconds (1f);
			GameObject.Find ("machineS").GetComponent<AudioSource>().Stop();

            GameObject.Find ("hand").transform.localPosition = new Vector3 (-1.61f, 1.96f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				
		}



	}

	/// <summary>
	/// Same two-stage pointer as MoveHand, keyed on flag3 and machine2; it is started at the end of
	/// moveup1 and by on_machine2's first press.
	/// </summary>
	IEnumerator MoveHand2(){


		GameObject.Find ("machine2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=true;
		if (GameManager.Instance.flag3) {
			
            GameObject.Find ("hand").transform.localPosition = new Vector3 (1.42f, 2.74f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			

		} else {

			yield return new WaitForSeconds (1f);
			GameObject.Find ("machineS").GetComponent<AudioSource>().Stop();

            GameObject.Find ("hand").transform.localPosition = new Vector3 (1.22f, 1.87f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				
		}


	}

		/// <summary>
		/// Same two-stage pointer for machine3, keyed on flag4; it is started at the end of moveup2
		/// and by on_machine3's first press.
		/// </summary>
		IEnumerator MoveHand3(){


		GameObject.Find ("machine3").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=true;
		if (GameManager.Instance.flag4) {
			
            GameObject.Find ("hand").transform.localPosition = new Vector3 (4.04f, 2.68f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			

		} else {

			yield return new WaitForSeconds (1f);
			GameObject.Find ("machineS").GetComponent<AudioSource>().Stop();

            GameObject.Find ("hand").transform.localPosition = new Vector3 (3.87f, 1.86f);
			iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				
		}


	}



	/// <summary>
	/// The first press (flag2 true) lowers machine1 to y 2.33 in 1 s and clears flag2. The second
	/// press disables the button so a repeat press does not start moveup1 a second time.
	/// </summary>
	public void on_machine1(){

		GameObject.Find ("click").GetComponent<AudioSource>().Play ();

		GameObject.Find ("Hit1").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("machineS").GetComponent<AudioSource>().Play ();

		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=false;

		if (GameManager.Instance.flag2) {
			



			iTween.MoveTo (GameObject.Find ("machine1"), iTween.Hash ("y", 2.33f, "time", 1f, "easetype", iTween.EaseType.linear));

			GameManager.Instance.flag2 = false;

			StartCoroutine("MoveHand");
		

		} else {

			GameObject.Find ("machine1").GetComponent<tk2dButton> ().enabled = false;

			StartCoroutine ("moveup1");
		}
	}

	/// <summary>
	/// Press sequence for machine1, with waits adding up to 3.7 s (0.2+0.1+0.5+0.5+0.2+1+0.2+1).
	/// The sides open, the machine rises carrying l1, the sides open again so l1 drops, the machine
	/// lifts to 3.41, l1 is hidden and parked under t1, and MoveHand2 passes control to machine 2.
	/// </summary>
	IEnumerator moveup1(){

		// side1 and side2 snap to 15 and -15 degrees after 0.1 s; later steps snap them to 5 and
		// 0, and finally both to 0.
		iTween.RotateTo (GameObject.Find ("side1"), iTween.Hash ("z", 15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side2"), iTween.Hash ("z", -15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));


		iTween.MoveTo (GameObject.Find ("machine1"), iTween.Hash ("y", 2.4f, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);

		iTween.RotateTo (GameObject.Find ("side1"), iTween.Hash ("z", 5f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side2"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.1f);
		// Parenting l1 to machine1 makes it ride along on the 0.5 s rise to y 2.91.
		GameObject.Find ("l1").transform.parent = GameObject.Find ("machine1").transform;
		iTween.MoveTo (GameObject.Find ("machine1"), iTween.Hash ("y", 2.91f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("click2").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (0.5f);

		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();

		yield return new WaitForSeconds (0.5f);

		iTween.RotateTo (GameObject.Find ("side1"), iTween.Hash ("z", 15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side2"), iTween.Hash ("z", -15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();

		// There is no islocal here, so -6.74 is a world y, and l1 moves to it even though it is
		// still machine1's child.
		iTween.MoveTo (GameObject.Find ("l1"), iTween.Hash ("y", -6.74f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);



		iTween.RotateTo (GameObject.Find ("side1"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side2"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();


		iTween.MoveTo (GameObject.Find ("machine1"), iTween.Hash ("y", 3.41f, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();
		GameObject.Find("l1").GetComponent<SpriteRenderer>().enabled=false;
		// Putting l1 back under t1 matters for abc, whose localPosition reset is relative to the
		// current parent.
		GameObject.Find ("l1").transform.parent = GameObject.Find ("t1").transform;


		StartCoroutine ("MoveHand2");

	}

	/// <summary>
	/// Same two-press logic as on_machine1, using flag3, Hit2, machine2 and moveup2.
	/// </summary>
	public void on_machine2(){


		GameObject.Find ("click").GetComponent<AudioSource>().Play ();

		GameObject.Find ("Hit2").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("machineS").GetComponent<AudioSource>().Play ();

		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=false;

		if (GameManager.Instance.flag3) {
			



			iTween.MoveTo (GameObject.Find ("machine2"), iTween.Hash ("y", 2.33f, "time", 1f, "easetype", iTween.EaseType.linear));

			GameManager.Instance.flag3 = false;

			StartCoroutine("MoveHand2");
				


		} else {

			GameObject.Find ("machine2").GetComponent<tk2dButton> ().enabled = false;

			StartCoroutine ("moveup2");
		}
	}

	/// <summary>
	/// Same sequence as moveup1 with side3, side4, machine2 and l2, ending with l2 under t2 and
	/// chaining to MoveHand3; here machineS also starts once the sides close.
	/// </summary>
	IEnumerator moveup2(){

		iTween.RotateTo (GameObject.Find ("side3"), iTween.Hash ("z", 15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side4"), iTween.Hash ("z", -15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));


		iTween.MoveTo (GameObject.Find ("machine2"), iTween.Hash ("y", 2.4f, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);

		iTween.RotateTo (GameObject.Find ("side3"), iTween.Hash ("z", 5f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side4"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Play();

		GameObject.Find ("l2").transform.parent = GameObject.Find ("machine2").transform;
		iTween.MoveTo (GameObject.Find ("machine2"), iTween.Hash ("y", 2.91f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("click2").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (0.5f);

		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();

		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (GameObject.Find ("side3"), iTween.Hash ("z", 15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side4"), iTween.Hash ("z", -15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();

		iTween.MoveTo (GameObject.Find ("l2"), iTween.Hash ("y", -6.74f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);


		iTween.RotateTo (GameObject.Find ("side3"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side4"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();


		iTween.MoveTo (GameObject.Find ("machine2"), iTween.Hash ("y", 3.41f, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();
		GameObject.Find("l2").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find ("l2").transform.parent = GameObject.Find ("t2").transform;


		StartCoroutine ("MoveHand3");

	}

	/// <summary>
	/// Same two-press logic as on_machine1, using flag4, Hit3, machine3 and moveup3.
	/// </summary>
	public void on_machine3(){


		GameObject.Find ("click").GetComponent<AudioSource>().Play ();

		GameObject.Find ("Hit3").GetComponent<ParticleSystem>().Play ();
		GameObject.Find ("machineS").GetComponent<AudioSource>().Play ();

		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=false;

		if (GameManager.Instance.flag4) {
			



			iTween.MoveTo (GameObject.Find ("machine3"), iTween.Hash ("y", 2.33f, "time", 1f, "easetype", iTween.EaseType.linear));

			GameManager.Instance.flag4 = false;

			StartCoroutine("MoveHand3");
				


		} else {

			GameObject.Find ("machine3").GetComponent<tk2dButton> ().enabled = false;

			StartCoroutine ("moveup3");
		}
	}

	/// <summary>
	/// Same press sequence for machine3 and l3, but instead of chaining to another machine it
	/// closes the round: it stops changeExp, sets flag back to true and returns the pointer and the
	/// valve button.
	/// </summary>
	IEnumerator moveup3(){

		iTween.RotateTo (GameObject.Find ("side5"), iTween.Hash ("z", 15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side6"), iTween.Hash ("z", -15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));


		iTween.MoveTo (GameObject.Find ("machine3"), iTween.Hash ("y", 2.4f, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);

		iTween.RotateTo (GameObject.Find ("side5"), iTween.Hash ("z", 5f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side6"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.1f);

		GameObject.Find ("l3").transform.parent = GameObject.Find ("machine3").transform;
		iTween.MoveTo (GameObject.Find ("machine3"), iTween.Hash ("y", 2.91f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("click2").GetComponent<AudioSource>().Play ();

		yield return new WaitForSeconds (0.5f);

		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();

		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo (GameObject.Find ("side5"), iTween.Hash ("z", 15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side6"), iTween.Hash ("z", -15f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();

		iTween.MoveTo (GameObject.Find ("l3"), iTween.Hash ("y", -6.74f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		


		iTween.RotateTo (GameObject.Find ("side5"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("side6"), iTween.Hash ("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));

		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();


		iTween.MoveTo (GameObject.Find ("machine3"), iTween.Hash ("y", 3.41f, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("machineS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1f);
		GameObject.Find("machineS").GetComponent<AudioSource>().Stop();
		GameObject.Find("l3").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find ("l3").transform.parent = GameObject.Find ("t3").transform;

		// StopCoroutine by name ends the changeExp chain; this works because changeExp is only
		// ever started by its string name.
		StopCoroutine ("changeExp");
		//move to first step
		GameManager.Instance.flag=true;

		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.52f, -1.52f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
				
		// The valve has been disabled since the belt-stopping press in movebelt; with flag true
		// and fg2 false, the next press runs move2.
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;





	
	}



	/// <summary>
	/// Second belt movement, which also counts rounds: count goes from 0 to 1 on the first call,
	/// and three calls bring it to 3. After 1 s, fg2 is set back to true and the line slides to
	/// local x 9.23 over 2 s while the wheels spin.
	/// </summary>
	IEnumerator move2(){
		GameManager.Instance.count++;
		GameManager.Instance.ctr = 0;


		yield return new WaitForSeconds (1f);
		GameManager.Instance.fg2 = true;
		 
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", 9.23f, "y", 0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++) {
			iTween.RotateBy (wheel [i], iTween.Hash ("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.2f);

	}




	/// <summary>
	/// Resets a round: l1 to l3 get their local spots back and are shown, and ex1 to ex3 return to
	/// exp[0]. After 1 s, a count under 3 restores every step flag and calls movebelt, which with
	/// flag and fg2 true runs move1. A count of 3 or more plays the finish effects, stops the
	/// wheels and, 1 s later, drops in the next button.
	/// </summary>
	IEnumerator abc(){
		Debug.Log("Count="+GameManager.Instance.count);

		GameObject.Find("l1").transform.localPosition = new Vector2(-0.04f,0.54f);
		GameObject.Find("l2").transform.localPosition = new Vector2(-0.04f,0.55f);
		GameObject.Find("l3").transform.localPosition = new Vector2(-0.09f,0.53f);

		GameObject.Find("l1").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("l2").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("l3").GetComponent<SpriteRenderer>().enabled=true;

		GameObject.Find("ex1").GetComponent<SpriteRenderer>().sprite=exp[0];
		GameObject.Find("ex2").GetComponent<SpriteRenderer>().sprite=exp[0];
		GameObject.Find("ex3").GetComponent<SpriteRenderer>().sprite=exp[0];


		yield return new WaitForSeconds (1f);
		// For example, count is 1 after the first move2, so 1 < 3 starts another round; after the
		// third move2, 3 < 3 fails and the finish branch runs.
		if(GameManager.Instance.count<3){

			GameManager.Instance.flag = true;
			GameManager.Instance.fg2 = true;
		
			GameManager.Instance.flag2 = true;
			GameManager.Instance.flag3 = true;
        GameManager.Instance.flag4 = true;

			movebelt ();
		}else{

			GameObject.Find("spi").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("parS").GetComponent<AudioSource>().Play();

			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}


			yield return new WaitForSeconds (1f);

			// next slides to local y 1.55 with a bounce, then pulses the same way the hand does.
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("y",1.55f,"islocal",true,"time",1f, "easetype",iTween.EaseType.easeOutBounce));
			iTween.ScaleTo (GameObject.Find ("next"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));


		}
			

	}

	/// <summary>
	/// Loops until stopped: each pass waits 2 s, then gives ex1, ex2 and ex3 a random sprite 0.2 s
	/// apart, playing the sound at the same index, and restarts itself, so one pass takes 2.4 s.
	/// </summary>
	IEnumerator changeExp(){
		yield return new WaitForSeconds (2f);

		// Random.Range with int arguments excludes the upper bound, so ii runs from 0 to 5.
		int ii = Random.Range (0, 6);
		GameObject.Find("ex1").GetComponent<SpriteRenderer>().sprite=exp[ii];
		expS[ii].GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds (0.2f);

		ii = Random.Range (0, 6);
		GameObject.Find("ex2").GetComponent<SpriteRenderer>().sprite=exp[ii];
		expS[ii].GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds (0.2f);

		ii = Random.Range (0, 6);
		GameObject.Find("ex3").GetComponent<SpriteRenderer>().sprite=exp[ii];
		expS[ii].GetComponent<AudioSource>().Play();

		// Started by string so that moveup3's StopCoroutine("changeExp") reaches this new
		// instance.
		StartCoroutine ("changeExp");

	}

	/// <summary>
	/// Started when the bag reaches the pipe: after its 2 s slide onto the pipe, the bag goes on down
	/// the pipe, in the pipe's own space, and drops out of view as l1 to l3 do.
	/// </summary>
	IEnumerator movebeg(){
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("beg"), iTween.Hash ("y", -6.74f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		// The sprite is hidden once the 1 s drop ends; the object keeps its final position.
		GameObject.Find ("beg").GetComponent<SpriteRenderer>().enabled=false;
	}

	/// <summary>
	/// Sets LoadingScene.SceneNumber before LoadScene is called, so the value is already 4 when the
	/// loading scene is loaded.
	/// </summary>
	public void next(){
        GameObject.Find ("click").GetComponent<AudioSource>().Play ();
        LoadingScene.SceneNumber = 4;
        SceneManager.LoadScene("LoadingScene");

	}

	// Update is called once per frame
	void Update () {


	}





}
