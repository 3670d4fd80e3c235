/*
 * Runs a guided three-station sealing sequence on a conveyor scene, driven by taps on a valve and
 * three buttons. Each public handler disables its own button and hides the pointing hand, flips a
 * GameManager.Instance flag, and starts a coroutine. The coroutine animates with iTween, plays
 * sounds, then enables the next button and moves the hand to it. The flags flag, fg1, flag2, flag3
 * and fg2 are shared state that choose, per press, between the first and second behaviour of each
 * control, and count tallies belt advances. A cycle goes valve to start, valve to stop, buttons 1
 * to 3 to seal, buttons 1 to 3 to release, then valve again; abc either restarts the cycle while
 * count is below 3 or stops the belt and reveals the next control.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class seal1 : MonoBehaviour
{
	/// <summary>
	/// Belt wheels that are spun and stopped together. Every loop indexes 0 to 16, so the array
	/// needs at least 17 entries or an IndexOutOfRangeException is thrown.
	/// </summary>
	public GameObject[] wheel;

	public GameObject san3;

	public GameObject san4;

	/// <summary>
	/// Put on a button at its second press, the one that releases its machine; off is put on at the
	/// first press.
	/// </summary>
	public Sprite on;

	public Sprite off;

	/// <summary>
	/// Sets every shared flag to true and count to 0, so the first valve press starts the belt and
	/// each button's first press takes its starting branch.
	/// </summary>
	private void Start()
	{
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);
		GameManager.Instance.flag = true;
		GameManager.Instance.fg1 = true;
		GameManager.Instance.flag2 = true;
		GameManager.Instance.flag3 = true;
		GameManager.Instance.fg2 = true;
		GameManager.Instance.count = 0;
		// The valve spot; move1 and StopMac3 put the hand back here whenever the valve is the next
		// control. The ScaleTo pulses the hand up to 1.2 and back every 0.2 s in a ping-pong loop.
		GameObject.Find("hand").transform.localPosition = new Vector3(2.18f, -1.89f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Valve handler. With flag true it turns the valve to 50 degrees and starts the belt, using
	/// move1 when fg2 is true and move2 otherwise. With flag false it turns the valve to -50, stops
	/// the wheel tweens and the belt sound, and sends the hand to button 1. Coroutines are started
	/// by name string, so renaming those methods breaks these calls without a compile error.
	/// </summary>
	public void movebelt()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		// Disabled for the duration of the press so it cannot be retriggered mid-animation; within
		// this class only move1 and StopMac3 enable it again.
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;
		if (GameManager.Instance.flag)
		{
			iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", 50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			// Cleared before the branch, so the next press takes the stop path.
			GameManager.Instance.flag = false;
			if (GameManager.Instance.fg2)
			{
				StartCoroutine("move1");
			}
			else
			{
				StartCoroutine("move2");
			}
		}
		else
		{
			iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", -50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			for (int i = 0; i < 17; i++)
			{
				// Ends the looping RotateBy tweens started in move1 or move2.
				iTween.Stop(wheel[i]);
			}
			GameObject.Find("beltS").GetComponent<AudioSource>().Stop();
			StartCoroutine("MoveHand1");
		}
	}

	/// <summary>
	/// First belt run of a cycle. Moves the line to local x -0.05 over 2 s while all 17 wheels
	/// rotate continuously, then after the same 2 s gives the valve back so the belt can be
	/// stopped. Clearing fg2 makes the next belt start use move2.
	/// </summary>
	private IEnumerator move1()
	{
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", -0.05f, "y", 0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int j = 0; j < 17; j++)
		{
			iTween.RotateBy(wheel[j], iTween.Hash("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();
		GameManager.Instance.fg2 = false;
		yield return new WaitForSeconds(2f);
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.localPosition = new Vector3(2.18f, -1.89f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Second belt run of a cycle. Counts the run, sets fg2 back so the following start uses move1,
	/// and carries the line on to local x 9.23. Unlike move1, it re-enables neither the valve nor
	/// the hand.
	/// </summary>
	private IEnumerator move2()
	{
		// Rises once per move2 and is compared with 3 in abc. For example, count goes 0 to 1, 2
		// and 3 over three move2 runs; the first two keep abc looping, and the third makes abc end
		// the level.
		GameManager.Instance.count++;
		GameManager.Instance.fg2 = true;
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 9.23f, "y", 0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int j = 0; j < 17; j++)
		{
			iTween.RotateBy(wheel[j], iTween.Hash("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.2f);
	}

	/// <summary>
	/// MoveHand1 to MoveHand3 share one pattern: wait 1 s, enable the given button, show the hand,
	/// turn it to -100 degrees, and park it pulsing over that button.
	/// </summary>
	private IEnumerator MoveHand1()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -100f, "time", 0.0001f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("hand").transform.localPosition = new Vector3(-1.99f, 2.11f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	private IEnumerator MoveHand2()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -100f, "time", 0.0001f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("hand").transform.localPosition = new Vector3(-0.01f, 2.16f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	private IEnumerator MoveHand3()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -100f, "time", 0.0001f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("hand").transform.localPosition = new Vector3(1.97f, 2.11f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// The first press (fg1 true) marks button 1 as used and hands over to button 2. A later press,
	/// once startSeal has enabled button 1 again, stops the seal sound and runs StopMac1. fg1 is
	/// set true again only by Start and abc.
	/// </summary>
	public void StartMac1()
	{
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = false;
		if (GameManager.Instance.fg1)
		{
			GameManager.Instance.fg1 = false;
			GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().sprite = off;
			StartCoroutine("MoveHand2");
		}
		else
		{
			GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().sprite = on;
			GameObject.Find("sealS").GetComponent<AudioSource>().Stop();
			StartCoroutine("StopMac1");
		}
	}

	/// <summary>
	/// Same two-branch pattern as StartMac1, keyed on flag2. The first press leads to button 3, and
	/// the second press runs StopMac2.
	/// </summary>
	public void StartMac2()
	{
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = false;
		if (GameManager.Instance.flag2)
		{
			GameManager.Instance.flag2 = false;
			GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			GameObject.Find("onbtn2").GetComponent<SpriteRenderer>().sprite = off;
			StartCoroutine("MoveHand3");
		}
		else
		{
			GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			GameObject.Find("onbtn2").GetComponent<SpriteRenderer>().sprite = on;
			GameObject.Find("sealS").GetComponent<AudioSource>().Stop();
			StartCoroutine("StopMac2");
		}
	}

	/// <summary>
	/// Keyed on flag3. The first press launches startSeal for all three machines at once, and the
	/// second press runs StopMac3.
	/// </summary>
	public void StartMac3()
	{
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = false;
		if (GameManager.Instance.flag3)
		{
			GameManager.Instance.flag3 = false;
			GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			GameObject.Find("onbtn3").GetComponent<SpriteRenderer>().sprite = off;
			StartCoroutine("startSeal");
		}
		else
		{
			GameObject.Find("Hit6").GetComponent<ParticleSystem>().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			GameObject.Find("onbtn3").GetComponent<SpriteRenderer>().sprite = on;
			GameObject.Find("sealS").GetComponent<AudioSource>().Stop();
			StartCoroutine("StopMac3");
		}
	}

	/// <summary>
	/// Timeline: a 1 s pause, then all three sealmac objects are lowered to local y 2.23 over 2 s.
	/// Next btm1 to btm3 move to 0.68, 0.61 and 0.55 over 1 s, then the cap sprites are swapped for
	/// the upper sprites. Each sound stops after the wait matching its tween, so the hand returns
	/// to button 1 about 1 + 2 + 1 + 1.2 = 5.2 s after the press.
	/// </summary>
	private IEnumerator startSeal()
	{
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("sealmac1"), iTween.Hash("y", 2.23f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("sealmac2"), iTween.Hash("y", 2.23f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("sealmac3"), iTween.Hash("y", 2.23f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		GameObject.Find("macS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);
		GameObject.Find("macS").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("btm1"), iTween.Hash("y", 0.68f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("btm2"), iTween.Hash("y", 0.61f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("btm3"), iTween.Hash("y", 0.55f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("pS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("pS").GetComponent<AudioSource>().Stop();
		GameObject.Find("upper1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("upper2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("upper3").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("cap1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("cap2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("cap3").GetComponent<SpriteRenderer>().enabled = false;
		// Keeps playing until the second-press branch of StartMac1, 2 or 3 stops it.
		GameObject.Find("sealS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.2f);
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.localPosition = new Vector3(-1.93f, 1.5f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Release for machine 1: btm1 goes back to local y 1.32, then sealmac1 rises to 2.77, each
	/// over 1 s with its own sound, before button 2 is enabled. StopMac2 and StopMac3 repeat this
	/// with their own objects and heights.
	/// </summary>
	private IEnumerator StopMac1()
	{
		iTween.MoveTo(GameObject.Find("btm1"), iTween.Hash("y", 1.32f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("pS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("pS").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("sealmac1"), iTween.Hash("y", 2.77f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("macS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("macS").GetComponent<AudioSource>().Stop();
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.localPosition = new Vector3(0.07f, 1.55f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	private IEnumerator StopMac2()
	{
		iTween.MoveTo(GameObject.Find("btm2"), iTween.Hash("y", 0.99f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("pS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("pS").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("sealmac2"), iTween.Hash("y", 2.77f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("macS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("macS").GetComponent<AudioSource>().Stop();
		GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.localPosition = new Vector3(2.02f, 1.55f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// The last release also plays three particle bursts and a sound. After 1 s it returns the
	/// valve to the player and sets flag true. fg2 is still false from move1, so that valve press
	/// runs move2.
	/// </summary>
	private IEnumerator StopMac3()
	{
		iTween.MoveTo(GameObject.Find("btm3"), iTween.Hash("y", 1.13f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("pS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("pS").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("sealmac3"), iTween.Hash("y", 2.77f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("macS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("macS").GetComponent<AudioSource>().Stop();
		GameObject.Find("sp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sp1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sp2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("parS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.localPosition = new Vector3(2.18f, -1.89f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameManager.Instance.flag = true;
	}

	/// <summary>
	/// Restores the cap sprites that startSeal hid, then after 1 s either starts another cycle or
	/// ends the level. Below 3, it sets all flags true and calls movebelt directly; with flag and
	/// fg2 true, that plays the click and runs move1 as if the valve had been pressed. At 3 or
	/// more, it plays the finish effect, stops the belt, and bounces the next object down to local
	/// y 1.08.
	/// </summary>
	private IEnumerator abc()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("upper1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("upper2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("upper3").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("cap1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("cap2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("cap3").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(1f);
		if (GameManager.Instance.count < 3)
		{
			GameManager.Instance.flag = true;
			GameManager.Instance.fg2 = true;
			GameManager.Instance.fg1 = true;
			GameManager.Instance.flag2 = true;
			GameManager.Instance.flag3 = true;
			movebelt();
		}
		else
		{
			GameObject.Find("spi").GetComponent<ParticleSystem>().Play();
			GameObject.Find("parS").GetComponent<AudioSource>().Play();
			// Turns the valve back here, since this branch does not go through movebelt.
			iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", -50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			for (int i = 0; i < 17; i++)
			{
				iTween.Stop(wheel[i]);
			}
			GameObject.Find("beltS").GetComponent<AudioSource>().Stop();
			// The short wait lets the stop settle before the next object starts its bounce.
			yield return new WaitForSeconds(0.2f);
			iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 1.08f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
		}
	}

	/// <summary>
	/// Plays the click, stores 11 in the static LoadingScene.SceneNumber, then loads the scene
	/// named LoadingScene. The static is assigned before LoadScene so the value is already set when
	/// the switch happens.
	/// </summary>
	public void next()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		LoadingScene.SceneNumber = 11;
		SceneManager.LoadScene("LoadingScene");
	}

	private void Update()
	{
	}
}
