/*
 * Runs a belt and three-machine sequence in which a pulsing hand sprite guides the player to one
 * enabled tk2dButton at a time. Shared GameManager.Instance booleans record progress. flag chooses
 * between starting and stopping the belt at the valve, and fg2 chooses which way line travels.
 * fg1, flag2 and flag3 choose whether each machine button lowers or raises its part. Each handler
 * disables its own button and hides the hand, and a coroutine later enables the next button and
 * re-places the hand, so the buttons must be pressed in that order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class stamp1 : MonoBehaviour {
	public GameObject[] wheel;
	public GameObject  san3, san4;
	public Sprite on, off;
	// Use this for initialization
	void Start () {
		
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM);
		// The banner drops to y 0.83 over 1s; the second tween waits 2s, after the first has
		// finished, and lifts it back to 4.18.
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", .83f, "easetype", iTween.EaseType.easeInOutBounce,"time",1f));
		iTween.MoveTo(GameObject.Find ("banner"),iTween.Hash("y",4.18f,"easetype",iTween.EaseType.easeInOutBounce,"time",1f,"delay",2f));
		// All flags start true and count starts at 0, so the first valve press starts the belt
		// through move1, and each machine button's first press takes its first branch.
		GameManager.Instance.flag = true;
		GameManager.Instance.fg1 = true;
		GameManager.Instance.flag2 = true;
		GameManager.Instance.flag3 = true;
		GameManager.Instance.fg2 = true;
		GameManager.Instance.count = 0;
		// The hand starts over the valve and pulses between its scale and 1.2 every 0.2s; each
		// later step re-places it with the same pair of calls.
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.18f, -1.89f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	/// <summary>
	/// The valve button is disabled first, which blocks repeat presses until a coroutine enables it
	/// again. With flag set, the valve turns to 50 degrees, flag is cleared, and fg2 picks move1 or
	/// move2. Otherwise the valve turns to -50, the tweens of all 17 wheels and the belt sound
	/// stop, and MoveHand1 passes control to onbtn1.
	/// </summary>
	public void movebelt()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = false;
		if (GameManager.Instance.flag) {
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", 50.0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			GameManager.Instance.flag = false;
			if (GameManager.Instance.fg2) {  
				// Coroutines here are started by name, so renaming one means changing its string
				// too.
				StartCoroutine ("move1");
			} else {
				StartCoroutine ("move2");
			}
		} else {
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -50.0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			// The loop indexes 0 to 16, so wheel must hold at least 17 entries or this throws
			// IndexOutOfRangeException.
			for (int i = 0; i < 17; i++) 
			{
				iTween.Stop (wheel [i]);
			}
			GameObject.Find ("beltS").GetComponent<AudioSource> ().Stop ();
			StartCoroutine ("MoveHand1");

		}
	}

	/// <summary>
	/// Sends line to local x -0.05 over 2s while every wheel spins by -45 degrees per loop at speed
	/// 200. It then clears fg2, so the next start uses move2. After 2s it shows the hand at the
	/// valve again and enables the valve; flag is now false, so that next press stops the belt.
	/// </summary>
	IEnumerator move1()
	{
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", -.05f, "y",.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++) 
		{
			iTween.RotateBy (wheel[i],iTween.Hash("z",-45.0f,"speed",200f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		}
		GameObject.Find ("beltS").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.fg2 = false;
		yield return new WaitForSeconds (2f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.18f, -1.89f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Increments count and sets fg2 again, so starts alternate move1, move2, move1. It sends line
	/// the other way, to local x 9.23, with the same wheel spin. Unlike move1, it re-enables
	/// neither the valve nor the hand.
	/// </summary>
	IEnumerator move2()
	{
		GameManager.Instance.count++;
		GameManager.Instance.fg2 = true;
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", 9.23f, "y",.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++) 
		{
			iTween.RotateBy (wheel[i],iTween.Hash("z",-45.0f,"speed",200f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		}
		GameObject.Find ("beltS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (.2f);
	}

	/// <summary>
	/// After 1s, enables onbtn1 and points the hand at it. The near-zero-time RotateTo sets the
	/// hand to -100 degrees about z almost at once, after a 0.1s delay.
	/// </summary>
	IEnumerator MoveHand1()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.RotateTo (GameObject.Find ("hand"), iTween.Hash ("z", -100f, "time", 0.0001f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("hand").transform.localPosition = new Vector3 (-1.68f, 1.93f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	/// <summary>
	/// Same steps as MoveHand1, for onbtn2 at its own position.
	/// </summary>
	IEnumerator MoveHand2()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.RotateTo (GameObject.Find ("hand"), iTween.Hash ("z", -100f, "time", 0.0001f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("hand").transform.localPosition = new Vector3 (.97f, 2.03f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	/// <summary>
	/// Same steps as MoveHand1, for onbtn3 at its own position.
	/// </summary>
	IEnumerator MoveHand3()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.RotateTo (GameObject.Find ("hand"), iTween.Hash ("z", -100f, "time", 0.0001f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("hand").transform.localPosition = new Vector3 (3.19f, 1.98f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}

	/// <summary>
	/// A first press (fg1 true) clears fg1, plays Hit1, shows the off sprite and leads to onbtn2
	/// through MoveHand2. A later press with fg1 false plays Hit2, restores the on sprite and runs
	/// StopMac1. The button is disabled on entry either way, so only the coroutine that follows
	/// lets the sequence go on.
	/// </summary>
	public void StartMac1()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = false;
		if (GameManager.Instance.fg1) 
		{
			GameManager.Instance.fg1 = false;
			GameObject.Find ("Hit1").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn1").GetComponent<SpriteRenderer>().sprite = off;
			StartCoroutine ("MoveHand2");
		}
		else 
		{
			GameObject.Find ("Hit2").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn1").GetComponent<SpriteRenderer>().sprite = on;
			StartCoroutine ("StopMac1");
		}
	}
	/// <summary>
	/// Same two-branch pattern as StartMac1, keyed on flag2 with Hit3 and Hit4; its first branch
	/// leads to onbtn3.
	/// </summary>
	public void StartMac2()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = false;
		if (GameManager.Instance.flag2) 
		{
			GameManager.Instance.flag2 = false;
			GameObject.Find ("Hit3").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn2").GetComponent<SpriteRenderer>().sprite = off;
			StartCoroutine ("MoveHand3");
		}
		else 
		{
			GameObject.Find ("Hit4").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn2").GetComponent<SpriteRenderer>().sprite = on;
			StartCoroutine ("StopMac2");
		}
	}
	/// <summary>
	/// Keyed on flag3; the first branch runs startStamp instead of a hand move, and the second runs
	/// StopMac3.
	/// </summary>
	public void StartMac3()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = false;
		if (GameManager.Instance.flag3) 
		{
			GameManager.Instance.flag3 = false;
			GameObject.Find ("Hit5").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn3").GetComponent<SpriteRenderer>().sprite = off;
			StartCoroutine ("startStamp");
		}
		else 
		{
			GameObject.Find ("Hit6").GetComponent<ParticleSystem>().Play();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn3").GetComponent<SpriteRenderer>().sprite = on;
			StartCoroutine ("StopMac3");
		}
	}

	/// <summary>
	/// Timeline from the start: at 1s stmac1 to stmac3 lower to local y 1.07 over 2s with macS
	/// playing. At 3s st1 to st3 grow to full size over 1s. At 3.5s the machines rise to 2.64 and
	/// stmpS plays. At 4.7s macS stops and spray with windS runs for 1s. At 5.7s onbtn1 reopens.
	/// </summary>
	IEnumerator startStamp()
	{
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("stmac1"), iTween.Hash ("y", 1.07f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("stmac2"), iTween.Hash ("y", 1.07f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("stmac3"), iTween.Hash ("y", 1.07f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("macS").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds(2f);
		iTween.ScaleTo(GameObject.Find ("st1"), iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("st2"), iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("st3"), iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
		// The 0.5s wait lets st1 to st3 begin growing while the machines are still at the bottom,
		// before they lift.
		yield return new WaitForSeconds(.5f);
		iTween.MoveTo (GameObject.Find ("stmac1"), iTween.Hash ("y", 2.64f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("stmac2"), iTween.Hash ("y", 2.64f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("stmac3"), iTween.Hash ("y", 2.64f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("stmpS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1.2f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("spray").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("windS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("spray").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("windS").GetComponent<AudioSource> ().Stop ();
		// fg1 is now false, so the next onbtn1 press takes the StopMac1 branch.
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (-1.64f, 1.26f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}


	/// <summary>
	/// Lifts stmac1 from the 2.64 that startStamp left it at to 3.34 over 1s with macS. It then
	/// opens onbtn2, where flag2 is false, so that press runs StopMac2.
	/// </summary>
	IEnumerator StopMac1()
	{
		yield return new WaitForSeconds (.2f);
		iTween.MoveTo (GameObject.Find ("stmac1"), iTween.Hash ("y", 3.34f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("macS").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (.9f, 1.25f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	/// <summary>
	/// Same as StopMac1 for stmac2; it then opens onbtn3, where flag3 is false, so that press runs
	/// StopMac3.
	/// </summary>
	IEnumerator StopMac2()
	{
		yield return new WaitForSeconds (.2f);
		iTween.MoveTo (GameObject.Find ("stmac2"), iTween.Hash ("y", 3.34f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("macS").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (3.21f, 1.2f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
	/// <summary>
	/// After stmac3 lifts, plays sp, sp1, sp2 and parS, then after 1s reopens the valve and sets
	/// flag. move1 has cleared fg2, so that valve press runs move2. fg1, flag2 and flag3 stay false
	/// here, so the machine buttons keep their second branches.
	/// </summary>
	IEnumerator StopMac3()
	{
		yield return new WaitForSeconds (.2f);
		iTween.MoveTo (GameObject.Find ("stmac3"), iTween.Hash ("y", 3.34f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("macS").GetComponent<AudioSource>().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("sp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sp1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("sp2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1f);
		GameObject.Find ("valve").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition = new Vector3 (2.18f, -1.89f);
		iTween.ScaleTo (GameObject.Find ("hand"), iTween.Hash ("x", 1.2f, "y", 1.2f,"time",.2f, "easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameManager.Instance.flag = true;
	}

	/// <summary>
	/// Flattens st1 to st3 to zero height almost at once, then after 1s checks count, which move2
	/// increments. Below 3, it sets every flag true as Start does and calls movebelt, which then
	/// starts move1. At 3 or more, it plays spi and parS, turns the valve back, stops the wheels
	/// and belt sound, and after 1s bounces next down to local y 1.08.
	/// </summary>
	IEnumerator abc()
	{
		yield return new WaitForSeconds (.1f);
		iTween.ScaleTo(GameObject.Find ("st1"), iTween.Hash ("x", 1f, "y", 0f, "time", .001f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("st2"), iTween.Hash ("x", 1f, "y", 0f, "time", .001f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("st3"), iTween.Hash ("x", 1f, "y", 0f, "time", .001f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		if (GameManager.Instance.count < 3) 
		{
			GameManager.Instance.flag = true;
			GameManager.Instance.fg2 = true;
			GameManager.Instance.fg1 = true;
			GameManager.Instance.flag2 = true;
			GameManager.Instance.flag3 = true;
			movebelt ();
		}
		else {  
			GameObject.Find ("spi").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("parS").GetComponent<AudioSource> ().Play ();
			iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", -50.0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			for (int i = 0; i < 17; i++) {
				iTween.Stop (wheel [i]);
			}
			GameObject.Find ("beltS").GetComponent<AudioSource> ().Stop ();
			yield return new WaitForSeconds (1f);
			iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", 1.08f, "islocal", true, "time", 1f, "easetype",iTween.EaseType.easeOutBounce));
		}
	}

	public void next()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// The scene number is stored before the scene named LoadingScene is loaded.
		LoadingScene.SceneNumber = 12;
		SceneManager.LoadScene ("LoadingScene");
	}


	void Update () {
		
	}
}
