/*
 * Runs an intro scene in which a truck arrives, a character walks back and forth on repeated
 * trips, and a door tap sends the truck away and reveals a button to the next scene. Start resets
 * the shared GameManager flags (fg1, flag, fg2, ctr) and launches the looping eye blink and the
 * truck arrival. t_door chooses between the kidwalk path and the movenext path using fg2. kidwalk
 * and walkBack drive the walk animations through moveKid1 and moveKid2, which keep restarting
 * themselves while fg1 or flag stays true. All scene objects are looked up by name with
 * GameObject.Find, so renaming one breaks its animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Load1 : MonoBehaviour
{
	/// <summary>
	/// Sprites swapped onto "bas" in walkBack at index ctr - 2, so ctr values 2, 3 and 4 use b[0],
	/// b[1] and b[2]. The array needs at least three entries.
	/// </summary>
	public Sprite[] b;
	/// <summary>
	/// Closed-eyes overlay that eyesAnim shows and hides.
	/// </summary>
	public GameObject seyes;
	public TrailRenderer trail1;

	// Use this for initialization
	void Start()
	{
		// Puts the trail on the "bg" sorting layer at order 6 before any animation starts.
		trail1.sortingLayerName = "bg";
		trail1.sortingOrder = 6;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BansShow);
		// The two birds drift at different speeds (15 s and 17 s per pass), so they do not move in
		// step. LoopType.loop snaps each one back to its start after every pass.
		iTween.MoveTo(GameObject.Find("bird"),
						iTween.Hash("x", -6.2f, "y", 2.24, "time", 15f,
										"easetype", iTween.EaseType.linear,
										"looptype", iTween.LoopType.loop));

		iTween.MoveTo(GameObject.Find("bird2"),
						iTween.Hash("x", -9.4f, "y", 1.97, "time", 17f,
										"easetype", iTween.EaseType.linear,
										"looptype", iTween.LoopType.loop));

		iTween.MoveTo(GameObject.Find("banner"),
						iTween.Hash("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		// The 2-second delay lets the 1-second drop finish before this tween lifts the banner back
		// off screen.
		iTween.MoveTo(GameObject.Find("banner"),
						iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1,
												"delay", 2));

		// Resets the shared state on every scene load. fg2 = true makes the first door tap take
		// the opening branch, and ctr starts at 1.
		GameManager.Instance.fg1 = true;
		GameManager.Instance.flag = true;
		GameManager.Instance.fg2 = true;
		GameManager.Instance.ctr = 1;

		StartCoroutine("eyesAnim");

		StartCoroutine("moveTruck");
	}

	/// <summary>
	/// One blink cycle lasts 1.5 s: shown 0.5 s after the wait, then hidden, then paused. It then
	/// starts a new copy of itself by name, so the blink runs for the life of the object.
	/// </summary>
	IEnumerator eyesAnim()
	{
		yield return new WaitForSeconds(0.5f);
		seyes.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		seyes.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("eyesAnim");
	}

	/// <summary>
	/// The truck drives in over 3 s while both wheels spin. The 3-second wait matches that drive
	/// time, and the wheels and engine sound are stopped when it ends.
	/// </summary>
	IEnumerator moveTruck()
	{
		iTween.MoveTo(GameObject.Find("Truckback"), iTween.Hash("x", 1.2f, "y", -0.32, "time", 3f, "easetype", iTween.EaseType.linear));

		// RotateBy with a loop spins the wheel without end; only the iTween.Stop calls below or
		// elsewhere halt it.
		iTween.RotateBy(GameObject.Find("w1"),
							iTween.Hash("z", -45f,
											"speed", 200f,
											"looptype", iTween.LoopType.loop,
											"easetype", iTween.EaseType.linear));

		iTween.RotateBy(GameObject.Find("w2"),
										iTween.Hash("z", -45f,
														"speed", 200f,
														"looptype", iTween.LoopType.loop,
														"easetype", iTween.EaseType.linear));
		GameObject.Find("truckS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3f);

		iTween.Stop(GameObject.Find("w1"));
		iTween.Stop(GameObject.Find("w2"));
		GameObject.Find("truckS").GetComponent<AudioSource>().Stop();

		// Bobs the hand hint toward y -0.7 every 1.5 s until t_door stops it.
		iTween.MoveTo(GameObject.Find("hand"),
									iTween.Hash("y", -0.7, "time", 1.5f,
														"easetype", iTween.EaseType.linear,
														"looptype", iTween.LoopType.loop));

	}

	/// <summary>
	/// Tap handler for the truck door. It turns off the door button and hides the hand first, so a
	/// second tap cannot arrive mid-animation. Only the ctr &gt;= 5 branch of walkBack turns the
	/// button back on. The first tap (fg2 true) drops the door and starts kidwalk. A later tap
	/// lifts the door to local y 0.56 and starts movenext.
	/// </summary>
	public void t_door()
	{
		GameObject.Find("Hit_05").GetComponent<ParticleSystem>().Play();
		iTween.Stop(GameObject.Find("hand"));
		GameObject.Find("t_front").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
		if (GameManager.Instance.fg2)
		{
			iTween.MoveTo(GameObject.Find("t_front"),
							iTween.Hash("y", -1, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));

			GameObject.Find("doorS").GetComponent<AudioSource>().Play();
			// Clearing fg2 routes the next tap to the else branch.
			GameManager.Instance.fg2 = false;
			StartCoroutine("kidwalk");
		}

		else
		{
			iTween.MoveTo(GameObject.Find("t_front"),
							iTween.Hash("y", 0.56, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
			GameObject.Find("doorS").GetComponent<AudioSource>().Play();
			StartCoroutine("movenext");
		}
	}

	/// <summary>
	/// After 2 s the background scrolls left for 3 s with the wheels spinning. The truck then
	/// leaves to x 9.21 over 2 s. After that the "next" button bounces into view at local y 1.
	/// </summary>
	IEnumerator movenext()
	{
		yield return new WaitForSeconds(2f);
		iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -4.79f, "y", 0, "time", 3f, "easetype", iTween.EaseType.linear));

		iTween.RotateBy(GameObject.Find("w1"),
										iTween.Hash("z", -45f,
														"speed", 200f,
														"looptype", iTween.LoopType.loop,
														"easetype", iTween.EaseType.linear));

		iTween.RotateBy(GameObject.Find("w2"),
										iTween.Hash("z", -45f,
														"speed", 200f,
														"looptype", iTween.LoopType.loop,
														"easetype", iTween.EaseType.linear));
		GameObject.Find("truckS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3f);
		iTween.MoveTo(GameObject.Find("Truckback"), iTween.Hash("x", 9.21f, "y", -0.32, "time", 2f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(2f);
		GameObject.Find("truckS").GetComponent<AudioSource>().Stop();
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 1f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// fg1 is set before moveKid1 starts so its self-restart keeps going during the 3-second walk
	/// to x -3.94.
	/// </summary>
	IEnumerator kidwalk()
	{
		yield return new WaitForSeconds(1f);
		GameManager.Instance.fg1 = true;

		iTween.MoveTo(GameObject.Find("cr"),
			iTween.Hash("x", -3.94f, "y", -0.86, "time", 3f, "easetype", iTween.EaseType.linear));

		GameObject.Find("walk").GetComponent<AudioSource>().Play();

		StartCoroutine("moveKid1");
		yield return new WaitForSeconds(3f);
		// Clearing fg1 and then waiting 0.2 s, the same as moveKid1's own wait, lets the running
		// pass see false and ease the legs back to 0 before StopCoroutine ends any copy still
		// left.
		GameManager.Instance.fg1 = false;
		yield return new WaitForSeconds(0.2f);
		StopCoroutine("moveKid1");
		GameObject.Find("walk").GetComponent<AudioSource>().Stop();
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		// The 0.01-second tweens snap the hand to rotation 0 at (-2.46, 0.51). It then ping-pongs
		// toward (0.62, 1.08) every second.
		iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", 0f, "time", 0.01f, "delay", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("x", -2.46f, "y", 0.51, "time", 0.01f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(GameObject.Find("hand"),
			iTween.Hash("x", 0.62f, "y", 1.08, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("bas").GetComponent<TrailRenderer>().enabled = true;
		GameObject.Find("bas").GetComponent<BoxCollider>().enabled = true;

	}

	IEnumerator walkBack()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(GameObject.Find("h1"),
				iTween.Hash("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("h2"),
			iTween.Hash("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(0.2f);
		// An x scale of -0.4 mirrors the character to face left for the return walk. The ctr < 5
		// branch below restores it to +0.4.
		iTween.ScaleTo(GameObject.Find("cr"),
			iTween.Hash("x", -0.4f, "y", 0.4f, "time", 0.01f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(0.1f);
		iTween.RotateTo(GameObject.Find("h1"),
			iTween.Hash("z", 27f, "time", 0.2f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("h2"),
			iTween.Hash("z", -23f, "time", 0.2f, "easetype", iTween.EaseType.linear));

		iTween.RotateTo(GameObject.Find("l1"),
			iTween.Hash("z", 15f, "time", 0.2f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("l2"),
			iTween.Hash("z", -11f, "time", 0.2f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(0.5f);
		// flag keeps moveKid2 swinging arms and legs during the 2-second walk to x -6.8. Clearing
		// it at the end lets the last pass reset the limbs.
		GameManager.Instance.flag = true;

		iTween.MoveTo(GameObject.Find("cr"),
			iTween.Hash("x", -6.8f, "y", -0.86, "time", 2f, "easetype", iTween.EaseType.linear));

		GameObject.Find("walk").GetComponent<AudioSource>().Play();

		StartCoroutine("moveKid2");
		yield return new WaitForSeconds(2f);
		GameManager.Instance.flag = false;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("walk").GetComponent<AudioSource>().Stop();
		StopCoroutine("moveKid2");
		yield return new WaitForSeconds(0.2f);

		// Example: ctr 3 enables bas3's collider and gives "bas" sprite b[1]. A ctr of 1, or of 5
		// and above, changes nothing here.
		if (GameManager.Instance.ctr == 2)
		{
			GameObject.Find("bas2").GetComponent<BoxCollider>().enabled = true;

			GameObject.Find("bas").GetComponent<SpriteRenderer>().sprite = b[0];
		}
		else if (GameManager.Instance.ctr == 3)
		{
			GameObject.Find("bas3").GetComponent<BoxCollider>().enabled = true;

			GameObject.Find("bas").GetComponent<SpriteRenderer>().sprite = b[1];
		}
		else if (GameManager.Instance.ctr == 4)
		{
			GameObject.Find("bas4").GetComponent<BoxCollider>().enabled = true;

			GameObject.Find("bas").GetComponent<SpriteRenderer>().sprite = b[2];
		}

		// While ctr is below 5 the character turns back to face right, raises both arms to 90,
		// shows "bas" and starts another kidwalk trip. Otherwise the door button is enabled again,
		// so the next tap takes t_door's movenext branch.
		if (GameManager.Instance.ctr < 5)
		{
			iTween.ScaleTo(GameObject.Find("cr"),
				iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.01f, "easetype", iTween.EaseType.linear));

			iTween.RotateTo(GameObject.Find("h1"),
				iTween.Hash("z", 90f, "time", 0.1f, "easetype", iTween.EaseType.linear));

			iTween.RotateTo(GameObject.Find("h2"),
				iTween.Hash("z", 90f, "time", 0.1f, "easetype", iTween.EaseType.linear));

			iTween.RotateTo(GameObject.Find("l1"),
					iTween.Hash("z", 15f, "time", 0.1f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("l2"),
				iTween.Hash("z", -11f, "time", 0.1f, "easetype", iTween.EaseType.linear));

			GameObject.Find("bas").GetComponent<SpriteRenderer>().enabled = true;
			yield return new WaitForSeconds(0.5f);

			StartCoroutine("kidwalk");
		}

		else
		{
			GameObject.Find("fanS").GetComponent<AudioSource>().Play();
			GameObject.Find("t_front").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;

			// The 0.001-second tweens snap the hand to (0, -4.82) and -135 degrees. Half a second
			// later it starts looping toward y -2.
			iTween.MoveTo(GameObject.Find("hand"),
								 iTween.Hash("x", 0f, "y", -4.82, "time", 0.001f,
												 "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("hand"),
								 iTween.Hash("z", -135f, "time", 0.001f,
												 "easetype", iTween.EaseType.linear));

			yield return new WaitForSeconds(0.5f);
			iTween.MoveTo(GameObject.Find("hand"),
													iTween.Hash("y", -2, "time", 1.5f,
																		"easetype", iTween.EaseType.linear,
																		"looptype", iTween.LoopType.loop));

		}
	}

	/// <summary>
	/// Each pass waits 0.2 s and restarts the ping-pong leg swings (-15 and 11 degrees). It then
	/// either starts a fresh copy of itself, while fg1 is true, or eases both legs back to 0.
	/// </summary>
	IEnumerator moveKid1()
	{
		yield return new WaitForSeconds(0.2f);
		Debug.Log("In flag true");

		iTween.RotateTo(GameObject.Find("l1"),
			iTween.Hash("z", -15f, "time", 0.4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		iTween.RotateTo(GameObject.Find("l2"),
			iTween.Hash("z", 11f, "time", 0.4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		if (GameManager.Instance.fg1)
			StartCoroutine("moveKid1");
		else
		{
			iTween.RotateTo(GameObject.Find("l1"), iTween.Hash("z", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("l2"), iTween.Hash("z", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
		}


	}

	/// <summary>
	/// Same self-restarting pattern as moveKid1, but it also swings the arms (h1 -27, h2 23) and is
	/// controlled by flag.
	/// </summary>
	IEnumerator moveKid2()
	{
		yield return new WaitForSeconds(0.2f);
		Debug.Log("In flag2 true");

		iTween.RotateTo(GameObject.Find("l1"),
			iTween.Hash("z", -15f, "time", 0.4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("l2"),
			iTween.Hash("z", 11f, "time", 0.4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("h2"),
			iTween.Hash("z", 23f, "time", 0.4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("h1"),
			iTween.Hash("z", -27f, "time", 0.4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		if (GameManager.Instance.flag)
			StartCoroutine("moveKid2");

		else
		{
			iTween.RotateTo(GameObject.Find("l1"), iTween.Hash("z", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("l2"), iTween.Hash("z", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("h1"), iTween.Hash("z", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("h2"), iTween.Hash("z", 0f, "time", 0.4f, "easetype", iTween.EaseType.linear));
		}
	}
	/// <summary>
	/// LoadingScene.SceneNumber is set to 2 before the loading scene is loaded.
	/// </summary>
	public void next()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		LoadingScene.SceneNumber = 2;
		SceneManager.LoadScene("LoadingScene");
	}
	// Update is called once per frame
	void Update()
	{
	}
}
