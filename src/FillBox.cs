/*
 * Runs a tap-driven conveyor sequence in which each valve tap starts or stops a belt.
 * GameManager.Instance.flag picks start or stop, and fg2 picks whether the belt brings the "line"
 * object in (move1) or carries it out (move2). Starting tweens the line and spins the wheel
 * objects; stopping sprays for one second, then makes the six pNfront pieces draggable by adding
 * Drag components. GameManager.Instance.count tracks rounds: move2 raises it, and abc swaps the
 * pieces' sprites and, at 4, ends the sequence and reveals the "next" button. Objects are found by
 * name on each call, so every named object must exist in the scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FillBox : MonoBehaviour
{
	private void Start()
	{
		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BottomCenter);
		// The second tween has a 2 s delay, so the banner drops to y 0.83 over 1 s, stays about 1
		// s, then bounces to y 4.18.
		iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));
		// Resets shared state: flag and fg2 true make the first valve tap go through move1, and
		// count 1 means the first move2 raises it to 2.
		GameManager.Instance.flag = true;
		GameManager.Instance.fg1 = true;
		GameManager.Instance.flag2 = true;
		GameManager.Instance.flag3 = true;
		GameManager.Instance.fg2 = true;
		GameManager.Instance.count = 1;
		GameManager.Instance.ctr = 0;
		// The hand hint pulses between its scale and 1.2 every 0.2 s; move1 and MoveNext restore
		// this same position and pulse.
		GameObject.Find("hand").transform.localPosition = new Vector3(2.47f, -0.7f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Valve tap handler: with flag true it swings the valve to 50 and starts the belt, otherwise
	/// it swings it to -50, halts the belt and starts the spray.
	/// </summary>
	public void movebelt()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		// The valve stays disabled until move1 or MoveNext turns it back on, so taps are ignored
		// while a step runs.
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = false;
		if (GameManager.Instance.flag)
		{
			iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", 50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			// Clearing flag before starting the coroutine makes the next tap take the stop branch.
			GameManager.Instance.flag = false;
			if (GameManager.Instance.fg2)
			{
				StartCoroutine("move1");
				return;
			}
			StartCoroutine("move2");
		}
		else
		{
			iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", -50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			// Indexes 0 to 16, so wheel must hold at least 17 objects.
			for (int i = 0; i < 17; i++)
			{
				iTween.Stop(wheel[i]);
			}
			GameObject.Find("beltS").GetComponent<AudioSource>().Stop();
			StartCoroutine("AttachDrag");
		}
	}

	/// <summary>
	/// Sprays and plays the wind sound for one second, then lets the player drag the six pieces,
	/// which pulse to 1.1 scale as a hint.
	/// </summary>
	private IEnumerator AttachDrag()
	{
		GameObject.Find("spray").GetComponent<ParticleSystem>().Play();
		GameObject.Find("windS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);
		GameObject.Find("windS").GetComponent<AudioSource>().Stop();
		GameObject.Find("spray").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("p1front").AddComponent<Drag>();
		GameObject.Find("p2front").AddComponent<Drag>();
		GameObject.Find("p3front").AddComponent<Drag>();
		GameObject.Find("p4front").AddComponent<Drag>();
		GameObject.Find("p5front").AddComponent<Drag>();
		GameObject.Find("p6front").AddComponent<Drag>();
		iTween.ScaleTo(GameObject.Find("p1front"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("p2front"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("p3front"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("p4front"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("p5front"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("p6front"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Moves the line to local x -0.05 over 2 s with the wheels spinning, then shows the hand and
	/// re-enables the valve for the stop tap.
	/// </summary>
	private IEnumerator move1()
	{
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", -0.05f, "y", 0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++)
		{
			iTween.RotateBy(wheel[i], iTween.Hash("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();
		// Clearing fg2 here makes the following start tap run move2 instead of move1.
		GameManager.Instance.fg2 = false;
		yield return new WaitForSeconds(2f);
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.localPosition = new Vector3(2.47f, -0.7f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Ends a round: removes the Drag components, sends the line to local x 9.23 and spins the
	/// wheels.
	/// </summary>
	private IEnumerator move2()
	{
		// Round counter read by abc: one move2 turns the initial 1 into 2.
		GameManager.Instance.count++;
		Destroy(GameObject.Find("p1front").GetComponent<Drag>());
		Destroy(GameObject.Find("p2front").GetComponent<Drag>());
		Destroy(GameObject.Find("p3front").GetComponent<Drag>());
		Destroy(GameObject.Find("p4front").GetComponent<Drag>());
		Destroy(GameObject.Find("p5front").GetComponent<Drag>());
		Destroy(GameObject.Find("p6front").GetComponent<Drag>());
		// Setting fg2 back to true means the next start tap brings a new line in through move1.
		GameManager.Instance.fg2 = true;
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 9.23f, "y", 0.61f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++)
		{
			iTween.RotateBy(wheel[i], iTween.Hash("z", -45f, "speed", 200f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.2f);
	}

	/// <summary>
	/// After 0.2 s, rearms the start tap by setting flag true, resets ctr, and restores the hand
	/// hint and the valve.
	/// </summary>
	private IEnumerator MoveNext()
	{
		yield return new WaitForSeconds(0.2f);
		GameManager.Instance.ctr = 0;
		GameManager.Instance.flag = true;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.localPosition = new Vector3(2.47f, -0.7f);
		iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("valve").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Refreshes the pieces for the current round, then either starts the next round or finishes.
	/// </summary>
	private IEnumerator abc()
	{
		yield return new WaitForSeconds(0.1f);
		// Count 2 shows s1 and count 3 shows s2; any other count keeps the current sprite.
		if (GameManager.Instance.count == 2)
		{
			GameObject.Find("p1front").GetComponent<SpriteRenderer>().sprite = s1;
			GameObject.Find("p2front").GetComponent<SpriteRenderer>().sprite = s1;
			GameObject.Find("p3front").GetComponent<SpriteRenderer>().sprite = s1;
			GameObject.Find("p4front").GetComponent<SpriteRenderer>().sprite = s1;
			GameObject.Find("p5front").GetComponent<SpriteRenderer>().sprite = s1;
			GameObject.Find("p6front").GetComponent<SpriteRenderer>().sprite = s1;
		}
		else if (GameManager.Instance.count == 3)
		{
			GameObject.Find("p1front").GetComponent<SpriteRenderer>().sprite = s2;
			GameObject.Find("p2front").GetComponent<SpriteRenderer>().sprite = s2;
			GameObject.Find("p3front").GetComponent<SpriteRenderer>().sprite = s2;
			GameObject.Find("p4front").GetComponent<SpriteRenderer>().sprite = s2;
			GameObject.Find("p5front").GetComponent<SpriteRenderer>().sprite = s2;
			GameObject.Find("p6front").GetComponent<SpriteRenderer>().sprite = s2;
		}
		// Renderers and colliders are turned on so the pieces are visible and can be hit again.
		GameObject.Find("p1front").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("p2front").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("p3front").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("p4front").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("p5front").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("p6front").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("p1front").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("p2front").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("p3front").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("p4front").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("p5front").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("p6front").GetComponent<BoxCollider>().enabled = true;
		yield return new WaitForSeconds(1f);
		// With count 2 or 3, flag and fg2 are set true before movebelt, so it takes the move1 path
		// at once; at 4 the else branch runs instead.
		if (GameManager.Instance.count < 4)
		{
			GameManager.Instance.flag = true;
			GameManager.Instance.fg2 = true;
			movebelt();
		}
		else
		{
			// Final state: particles and sound play, the valve swings back, the wheels and belt
			// sound stop, and one second later "next" bounces to local y 1.08.
			GameObject.Find("spi").GetComponent<ParticleSystem>().Play();
			GameObject.Find("parS").GetComponent<AudioSource>().Play();
			iTween.RotateTo(GameObject.Find("valve"), iTween.Hash("z", -50f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
			for (int i = 0; i < 17; i++)
			{
				iTween.Stop(wheel[i]);
			}
			GameObject.Find("beltS").GetComponent<AudioSource>().Stop();
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 1.08f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
		}
	}

	/// <summary>
	/// Handler for the "next" button: sets LoadingScene.SceneNumber to 13 before loading
	/// "LoadingScene", then shows an interstitial ad.
	/// </summary>
	public void next()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		LoadingScene.SceneNumber = 13;
		SceneManager.LoadScene("LoadingScene");
		TeldetixAli.ShowInterstitial();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Wheel objects spun during belt moves and stopped when it halts; every loop over it reads the
	/// first 17 entries.
	/// </summary>
	public GameObject[] wheel;

	/// <summary>
	/// Sprite given to all six pieces when abc runs with count 2; s2 is used with count 3.
	/// </summary>
	public Sprite s1;

	public Sprite s2;
}
