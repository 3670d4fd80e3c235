/*
 * Runs one Unity scene as a chain of button steps over shared GameManager state. Start resets the
 * flags and counters. Each belt press (beltmovement, beltmovement1, beltmovement2) spins the
 * wheels and slides belt2 further, and delay then rewires the same belt button to stop1. stop1
 * halts the wheels and, while counter and counter1 are below 3, arms three switch buttons whose
 * press lowers a machine, attaches a potato on return and then offers a switch-off action. The
 * switch-off handlers set GameManager.b and c, which gate machineon1btn and machineon2btn, and
 * Update watches true1 to true4 to advance the counters and re-arm the belt. Steps are chained by
 * writing method names into tk2dButton.ActionUp, so those strings must match method names of this
 * class.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class slice : MonoBehaviour
{
	/// <summary>
	/// Indexed from 0 to 11 in every belt handler and in stop1, so it must hold at least 12 entries
	/// or those loops throw IndexOutOfRangeException.
	/// </summary>
	public GameObject[] wheels;
	/// <summary>
	/// Sprite put on onbtn1, onbtn2 or onbtn3 by on1, on2 and on3 after the machine starts back up.
	/// </summary>
	public Sprite off;
	/// <summary>
	/// i and ia are suffixes appended to the p31/p21 and p61/p51 names in machineon1btn; with i = 1
	/// the lookups are p311 and p211, and with i = 10 they would be p3110 and p2110.
	/// </summary>
	private int i = 1;
	/// <summary>
	/// j and ja do the same for the p1 and p41 names in machineon2btn.
	/// </summary>
	private int j = 1;
	/// <summary>
	/// k, l and m pick the potato attached by on1, on2 and on3; each steps by 3, so the first round
	/// uses potato3, potato2 and potato1, and the second uses potato6, potato5 and potato4.
	/// </summary>
	private int k = 3;
	private int l = 2;
	private int m = 1;
	private int ia = 1;
	private int ja = 1;

	/// <summary>
	/// Because Start returns IEnumerator, Unity runs it as a coroutine: everything before the yield
	/// happens on the first frame, and the pp particle system starts one second later.
	/// </summary>
	private IEnumerator Start()
	{
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
		// The banner drops to y 0.83 over one second; the second tween waits two seconds and then
		// takes it to y 4.18.
		iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));
		// hand14 is placed at a fixed local point and bounced between y -2.02 and -1.27 with
		// pingPong looping until a belt handler stops it; Update and delay reuse this pattern.
		GameObject.Find("hand14").transform.localPosition = new Vector2(4.09f, -2.02f);
		iTween.MoveTo(GameObject.Find("hand14"), iTween.Hash("y", -1.27f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		// Resets every GameManager value this class reads, so the scene starts at counter 1 with
		// the true flags, b and c cleared; a value left over in GameManager.Instance would
		// otherwise change which branches run.
		GameManager.Instance.countpiece = 1;
		GameManager.Instance.true1 = false;
		GameManager.Instance.true2 = false;
		GameManager.Instance.true3 = false;
		GameManager.Instance.true4 = false;
		GameManager.Instance.b = false;
		GameManager.Instance.c = false;
		GameManager.Instance.countpiece1 = 1;
		GameManager.Instance.countpiece2 = 1;
		GameManager.Instance.countpiece3 = 1;
		GameManager.Instance.counter = 1;
		GameManager.Instance.counter1 = 1;
		yield return new WaitForSeconds(1f);
		GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Checks every frame for a completed pair of true flags; each block clears its own pair, so it
	/// runs once each time both flags of that pair are set.
	/// </summary>
	private void Update()
	{
		// First pair: moves counter and counter1 to 2, which sends machineon1btn and machineon2btn
		// into their second branches, and re-arms the belt button with beltmovement1.
		if (GameManager.Instance.true1 && GameManager.Instance.true2)
		{
			GameManager.Instance.counter = 2;
			GameManager.Instance.counter1 = 2;
			GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand14").transform.localPosition = new Vector2(4.09f, -2.02f);
			iTween.MoveTo(GameObject.Find("hand14"), iTween.Hash("y", -1.27f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			GameObject.Find("beltbtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("beltbtn").GetComponent<tk2dButton>().ActionUp = "beltmovement1";
			GameManager.Instance.true1 = false;
			GameManager.Instance.true2 = false;
		}
		// Second pair: moves both counters to 3, re-arms the belt with beltmovement2 and slides
		// next to local x 3.72. With both counters at 3, the following stop1 skips the switch
		// buttons and plays the closing effects.
		if (GameManager.Instance.true3 && GameManager.Instance.true4)
		{
			GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand14").transform.localPosition = new Vector2(4.09f, -2.02f);
			iTween.MoveTo(GameObject.Find("hand14"), iTween.Hash("y", -1.27f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			GameObject.Find("beltbtn").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("beltbtn").GetComponent<tk2dButton>().ActionUp = "beltmovement2";
			GameManager.Instance.true3 = false;
			GameManager.Instance.true4 = false;
			GameManager.Instance.counter = 3;
			GameManager.Instance.counter1 = 3;
			iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.72f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce));
		}
	}

	/// <summary>
	/// Plays the hit effect and sound, then starts hello, which waits one second before changing
	/// scene.
	/// </summary>
	public void gotonext()
	{
		GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
		GameObject.Find("bsound").GetComponent<AudioSource>().Play();
		StartCoroutine("hello");
	}

	private IEnumerator hello()
	{
		yield return new WaitForSeconds(1f);
		// SceneManager.LoadScene finishes on the next frame, so ShowInterstitial below still runs
		// in this frame.
		LoadingScene.SceneNumber = 6;
		SceneManager.LoadScene("LoadingScene");
		DorbeVan.ShowInterstitial();
	}

	/// <summary>
	/// First belt step: disables the belt button and turns it to 90 degrees, stops and hides
	/// hand14, starts the wheels and moves belt2 to local (3.1, 0.63) over 2.5 s. delay then
	/// re-enables the button as stop1.
	/// </summary>
	public void beltmovement()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("machinesound").GetComponent<AudioSource>().Play();
		GameObject.Find("beltbtn").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("beltbtn"), iTween.Hash("z", 90f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.Stop(GameObject.Find("hand14"));
		GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = false;
		// The loop's i hides the field i, so the field is untouched here; each wheel rotates back
		// and forth on z until stop1 calls iTween.Stop on it.
		for (int i = 0; i < 12; i++)
		{
			iTween.RotateBy(wheels[i], iTween.Hash("z", 100f, "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
		iTween.MoveTo(GameObject.Find("belt2"), iTween.Hash("x", 3.1f, "y", 0.63f, "time", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		StartCoroutine("delay");
	}

	/// <summary>
	/// Second belt step, armed by Update after true1 and true2. It clears b and c, so both
	/// switch-off actions must be pressed again before machineon1btn or machineon2btn respond, and
	/// it moves belt2 on to x 11.61.
	/// </summary>
	public void beltmovement1()
	{
		GameManager.Instance.b = false;
		GameManager.Instance.c = false;
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("machinesound").GetComponent<AudioSource>().Play();
		GameObject.Find("beltbtn").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("beltbtn"), iTween.Hash("z", 90f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.Stop(GameObject.Find("hand14"));
		GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = false;
		for (int i = 0; i < 12; i++)
		{
			iTween.RotateBy(wheels[i], iTween.Hash("z", 100f, "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
		iTween.MoveTo(GameObject.Find("belt2"), iTween.Hash("x", 11.61f, "y", 0.63f, "time", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		StartCoroutine("delay");
	}

	/// <summary>
	/// Third belt step, armed after true3 and true4. It matches beltmovement except that belt2
	/// travels to x 20; b and c are left as they are.
	/// </summary>
	public void beltmovement2()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("machinesound").GetComponent<AudioSource>().Play();
		GameObject.Find("beltbtn").GetComponent<tk2dButton>().enabled = false;
		iTween.RotateTo(GameObject.Find("beltbtn"), iTween.Hash("z", 90f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.Stop(GameObject.Find("hand14"));
		GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = false;
		for (int i = 0; i < 12; i++)
		{
			iTween.RotateBy(wheels[i], iTween.Hash("z", 100f, "time", 4f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
		iTween.MoveTo(GameObject.Find("belt2"), iTween.Hash("x", 20f, "y", 0.63f, "time", 2.5f, "islocal", true, "easetype", iTween.EaseType.linear));
		StartCoroutine("delay");
	}

	/// <summary>
	/// Runs 1.5 s after any belt step, before belt2's 2.5 s move finishes. It turns the belt button
	/// into a stop control and bounces hand14 between y -1.11 and -1.93.
	/// </summary>
	private IEnumerator delay()
	{
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("beltbtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("beltbtn").GetComponent<tk2dButton>().ActionUp = "stop1";
		GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand14").transform.localPosition = new Vector2(4.09f, -1.11f);
		iTween.MoveTo(GameObject.Find("hand14"), iTween.Hash("y", -1.93f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Stops the machine sound and the wheels, plays the sp, sp1 and sp2 particles, turns the belt
	/// button back to 0 degrees, and parks hand14 at (-1.47, 2.39) turned by -90 degrees.
	/// </summary>
	public void stop1()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("machinesound").GetComponent<AudioSource>().Stop();
		GameObject.Find("sp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sp1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("sp2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("beltbtn").GetComponent<tk2dButton>().enabled = false;
		iTween.Stop(GameObject.Find("hand14"));
		GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = true;
		iTween.RotateTo(GameObject.Find("hand14"), iTween.Hash("z", -90f, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find("hand14").transform.localPosition = new Vector2(-1.47f, 2.39f);
		iTween.RotateTo(GameObject.Find("beltbtn"), iTween.Hash("z", 0f, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 12; i++)
		{
			iTween.Stop(wheels[i]);
		}
		// Start and Update always set counter and counter1 to the same value, so this block runs
		// at counter 1 or 2. It re-arms all three switch buttons, and at 2 it also re-enables on1
		// and on2.
		if (GameManager.Instance.counter != 3 && GameManager.Instance.counter1 != 3)
		{
			GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("onbtn1").GetComponent<tk2dButton>().ActionUp = "switchonbtn1";
			GameObject.Find("onbtn2").GetComponent<tk2dButton>().ActionUp = "switchonbtn2";
			GameObject.Find("onbtn3").GetComponent<tk2dButton>().ActionUp = "switchonbtn3";
			if (GameManager.Instance.counter == 2 && GameManager.Instance.counter1 == 2)
			{
				GameObject.Find("on1").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("on2").GetComponent<tk2dButton>().enabled = true;
			}
		}
		// At counter 3 the switch buttons stay disabled; instead star3, hit and fire play and
		// hand14 is hidden.
		if (GameManager.Instance.counter == 3 && GameManager.Instance.counter1 == 3)
		{
			GameObject.Find("star3").GetComponent<ParticleSystem>().Play();
			GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
			GameObject.Find("fire").GetComponent<ParticleSystem>().Play();
		}
	}

	/// <summary>
	/// Named as the OnComplete callback of the tween in switchonbtn1. After a one-second pause it
	/// parents the current potato to machine1, so the potato rides with machine1 back up to y 3.82.
	/// </summary>
	private IEnumerator on1()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("potato" + k).transform.parent = GameObject.Find("machine1").transform;
		iTween.MoveTo(GameObject.Find("machine1"), iTween.Hash("y", 3.82f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().sprite = off;
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = true;
		// The switch now fires switchoffbtn1, and k moves on by 3 for the next round.
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().ActionUp = "switchoffbtn1";
		k += 3;
	}

	/// <summary>
	/// Same sequence as on1, for machine2, potato l and switchoffbtn2.
	/// </summary>
	private IEnumerator on2()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("potato" + l).transform.parent = GameObject.Find("machine2").transform;
		iTween.MoveTo(GameObject.Find("machine2"), iTween.Hash("y", 3.82f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find("onbtn2").GetComponent<SpriteRenderer>().sprite = off;
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().ActionUp = "switchoffbtn2";
		l += 3;
	}

	/// <summary>
	/// Same sequence as on1, for machine3, potato m and switchoffbtn3.
	/// </summary>
	private IEnumerator on3()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("potato" + m).transform.parent = GameObject.Find("machine3").transform;
		iTween.MoveTo(GameObject.Find("machine3"), iTween.Hash("y", 3.82f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find("onbtn3").GetComponent<SpriteRenderer>().sprite = off;
		GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("onbtn3").GetComponent<tk2dButton>().ActionUp = "switchoffbtn3";
		m += 3;
	}

	/// <summary>
	/// Disables onbtn1 and lowers machine1 to local y 1.6 over one second, naming on1 on this
	/// object as the completion callback.
	/// </summary>
	public void switchonbtn1()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("msound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine1"), iTween.Hash("y", 1.6f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "OnComplete", "on1", "OnCompleteTarget", gameObject));
		GameObject.Find("hand14").transform.localPosition = new Vector2(0.22f, 2.39f);
	}

	public void switchonbtn2()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
		// Each switch button is disabled at the start of the press, so a second tap cannot start
		// another tween before on1/on2/on3 re-arm it.
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("msound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine2"), iTween.Hash("y", 1.6f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "OnComplete", "on2", "OnCompleteTarget", gameObject));
		GameObject.Find("hand14").transform.localPosition = new Vector2(1.83f, 2.39f);
	}

	/// <summary>
	/// Same as switchonbtn1, for machine3 with on3 as the callback.
	/// </summary>
	public void switchonbtn3()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("msound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine3"), iTween.Hash("y", 1.6f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "OnComplete", "on3", "OnCompleteTarget", gameObject));
		GameObject.Find("hand14").transform.localPosition = new Vector2(-1.47f, 2.64f);
	}

	/// <summary>
	/// Slides machine1b to (-5.49, 2.04), enables on1 and sets GameManager.b, one of the two flags
	/// that machineon1btn and machineon2btn both require.
	/// </summary>
	public void switchoffbtn1()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -5.49f, "y", 2.04f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find("on1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand14").transform.localPosition = new Vector2(0.13f, 2.64f);
		GameManager.Instance.b = true;
		Debug.Log(GameManager.Instance.b);
	}

	/// <summary>
	/// Sets GameManager.c and moves hand14; unlike the other switch-off handlers, it moves no
	/// machine and enables no button.
	/// </summary>
	public void switchoffbtn2()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = false;
		GameManager.Instance.c = true;
		Debug.Log(GameManager.Instance.c);
		GameObject.Find("hand14").transform.localPosition = new Vector2(1.74f, 2.64f);
	}

	/// <summary>
	/// Slides machine2b to (5.51, 2.33), enables on2 and shows hand14; b and c are left unchanged.
	/// </summary>
	public void switchoffbtn3()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		GameObject.Find("hit3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("msound").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 5.51f, "y", 2.33f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
		GameObject.Find("on2").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("hand14").transform.localPosition = new Vector2(-4.01f, 1.12f);
		GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = true;
	}

	/// <summary>
	/// Does nothing beyond the sound unless both b and c are set. counter1 picks the round, and
	/// countpiece1 (round 1) or countpiece3 (round 2) picks where machine2b moves.
	/// </summary>
	public void machineon2btn()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		if (GameManager.Instance.b && GameManager.Instance.c && GameManager.Instance.counter1 == 1)
		{
			Debug.Log("counter1 = 1");
			// Values 1 to 6 each map to a fixed target; any other value moves nothing, yet j still
			// advances. Only value 1 hides hand14.
			if (GameManager.Instance.countpiece1 == 1)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.4f, "y", 2.1f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				// With j = 1 this enables the collider on p11; if no object has that name, Find
				// returns null and this line throws NullReferenceException.
				GameObject.Find("p1" + j).GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = false;
			}
			if (GameManager.Instance.countpiece1 == 2)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.4f, "y", 2.16f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p1" + j).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece1 == 3)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.93f, "y", 2.36f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p1" + j).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece1 == 4)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.95f, "y", 2.41f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p1" + j).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece1 == 5)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.95f, "y", 2.6f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p1" + j).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece1 == 6)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.95f, "y", 2.8f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p1" + j).GetComponent<BoxCollider>().enabled = true;
			}
			// j advances on every accepted press, so the next press addresses p12.
			j++;
		}
		// The second round mirrors the first with countpiece3, ja and the p41 names, so ja = 1
		// gives p411.
		if (GameManager.Instance.b && GameManager.Instance.c && GameManager.Instance.counter1 == 2)
		{
			Debug.Log("counter1 = 2");
			if (GameManager.Instance.countpiece3 == 1)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.4f, "y", 2.1f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p41" + ja).GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("hand14").GetComponent<SpriteRenderer>().enabled = false;
			}
			if (GameManager.Instance.countpiece3 == 2)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.4f, "y", 2.16f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p41" + ja).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece3 == 3)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.93f, "y", 2.36f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p41" + ja).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece3 == 4)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.95f, "y", 2.41f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p41" + ja).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece3 == 5)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.95f, "y", 2.6f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p41" + ja).GetComponent<BoxCollider>().enabled = true;
			}
			if (GameManager.Instance.countpiece3 == 6)
			{
				iTween.MoveTo(GameObject.Find("machine2b"), iTween.Hash("x", 3.95f, "y", 2.8f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
				GameObject.Find("p41" + ja).GetComponent<BoxCollider>().enabled = true;
			}
			ja++;
		}
	}

	/// <summary>
	/// Does nothing beyond the sound and log unless both b and c are set, and then also re-enables
	/// on1. countpiece and countpiece2 choose where machine1b moves; this class only resets them in
	/// Start and never changes them otherwise.
	/// </summary>
	public void machineon1btn()
	{
		GameObject.Find("btnsound").GetComponent<AudioSource>().Play();
		Debug.Log("bbbb");
		if (GameManager.Instance.b && GameManager.Instance.c)
		{
			Debug.Log("cccc");
			GameObject.Find("on1").GetComponent<tk2dButton>().enabled = true;
			if (GameManager.Instance.counter == 1)
			{
				Debug.Log("counter = 1");
				// Each branch enables two colliders with the same suffix, so i = 1 gives p311 and
				// p211; only countpiece 1 also moves hand14 to (4.62, 1.46).
				if (GameManager.Instance.countpiece == 1)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.58f, "y", 2.04f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p31" + i).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p21" + i).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("hand14").transform.localPosition = new Vector2(4.62f, 1.46f);
				}
				if (GameManager.Instance.countpiece == 2)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.58f, "y", 2.08f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p31" + i).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p21" + i).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece == 3)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.58f, "y", 2.17f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p31" + i).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p21" + i).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece == 4)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.51f, "y", 2.26f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p31" + i).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p21" + i).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece == 5)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.6f, "y", 2.41f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p31" + i).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p21" + i).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece == 6)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.55f, "y", 2.66f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p31" + i).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p21" + i).GetComponent<BoxCollider>().enabled = true;
				}
				// i advances whenever counter is 1, even if countpiece matched no branch.
				i++;
			}
			// The block above does not change counter, so at most one of these two blocks runs per
			// press.
			if (GameManager.Instance.counter == 2)
			{
				Debug.Log("counter = 2");
				if (GameManager.Instance.countpiece2 == 1)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.58f, "y", 2.04f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p61" + ia).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p51" + ia).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("hand14").transform.localPosition = new Vector2(4.62f, 1.46f);
				}
				if (GameManager.Instance.countpiece2 == 2)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.58f, "y", 2.08f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p61" + ia).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p51" + ia).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece2 == 3)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.58f, "y", 2.17f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p61" + ia).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p51" + ia).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece2 == 4)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.51f, "y", 2.26f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p61" + ia).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p51" + ia).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece2 == 5)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.6f, "y", 2.41f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p61" + ia).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p51" + ia).GetComponent<BoxCollider>().enabled = true;
				}
				if (GameManager.Instance.countpiece2 == 6)
				{
					iTween.MoveTo(GameObject.Find("machine1b"), iTween.Hash("x", -2.55f, "y", 2.66f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
					GameObject.Find("p61" + ia).GetComponent<BoxCollider>().enabled = true;
					GameObject.Find("p51" + ia).GetComponent<BoxCollider>().enabled = true;
				}
				// ia advances the same way for the second round.
				ia++;
			}
		}
	}
}
