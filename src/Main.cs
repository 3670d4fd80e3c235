/*
 * Runs the title scene. A conveyor with 17 wheels carries an item in, a stamper presses it, and a
 * fill bar runs. The title and play button then bounce in. abc hands the fill to Update by setting
 * GameManager.chiliFill; Update grows f1 until it is full and then shuts off the fill effects.
 * next routes the menu buttons by number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Main : MonoBehaviour
{
	/// <summary>
	/// abc indexes wheel 0 to 16, so the array needs at least 17 entries.
	/// </summary>
	public GameObject[] wheel;
	public GameObject closeEyes;
	public Image f1;

	// Use this for initialization
	void Start()
	{
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Botton);

		// With i_timer at 0.2 per second, f1 goes from 0 to 1 in about 5 seconds. chiliFill stays
		// false until abc turns it on.
		GameManager.Instance.i_timer = 0.2f;
		GameManager.Instance.chiliFill = false;
		StartCoroutine("eyesAnim");

		StartCoroutine("abc");

		StartCoroutine("MoveChr");
	}

	IEnumerator eyesAnim()
	{
		yield return new WaitForSeconds(0.5f);
		closeEyes.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		closeEyes.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("eyesAnim");
	}

	/// <summary>
	/// Belt timeline: the line moves in over 2 s with the wheels spinning, then they stop. The
	/// stamper comes down for 2 s, and after a 3-second wait it stamps and rises while the fill
	/// starts. The line leaves 7 s later with the wheels spinning again.
	/// </summary>
	IEnumerator abc()
	{
		GameObject.Find("beltS").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", -0.05f, "y", 0.61f, "islocal", true,
									"time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++)
		{
			iTween.RotateBy(wheel[i],
								iTween.Hash("z", -45f,
												"speed", 200f,
												"looptype", iTween.LoopType.loop,
												"easetype", iTween.EaseType.linear));
		}
		yield return new WaitForSeconds(2f);

		for (int i = 0; i < 17; i++)
		{
			iTween.Stop(wheel[i]);

		}
		GameObject.Find("beltS").GetComponent<AudioSource>().Stop();
		GameObject.Find("ChoclatePar").GetComponent<ParticleSystem>().Play();

		iTween.MoveTo(GameObject.Find("btm1"),
			iTween.Hash("y", 0.5f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));

		iTween.MoveTo(GameObject.Find("stmac1"),
			iTween.Hash("y", 0.92f, "time", 2f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(3f);
		GameObject.Find("stmpS").GetComponent<AudioSource>().Play();
		GameObject.Find("st1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("cap2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("cap1").GetComponent<SpriteRenderer>().enabled = false;

		iTween.MoveTo(GameObject.Find("stmac1"),
							iTween.Hash("x", 2.8, "y", 3.19f, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("btm1"),
			iTween.Hash("x", 0.05, "y", 1.32f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));

		GameManager.Instance.chiliFill = true;
		GameObject.Find("FillS").GetComponent<AudioSource>().Play();
		GameObject.Find("SealS").GetComponent<AudioSource>().Play();
		// The 7-second wait covers the roughly 5-second fill that Update runs, so the line leaves
		// after the fill effects stop.
		yield return new WaitForSeconds(7f);

		iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 9.23f, "y", 0.61f, "islocal", true,
									"time", 2f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 17; i++)
		{
			iTween.RotateBy(wheel[i],
								iTween.Hash("z", -45f,
												"speed", 200f,
												"looptype", iTween.LoopType.loop,
												"easetype", iTween.EaseType.linear));
		}

	}

	IEnumerator MoveChr()
	{
		// k1 pulses at once. k2 appears at 1.5 s, the title drops in at 2.5 s, and the play button
		// arrives at 3.5 s together with the repeating PlayHit burst.
		iTween.ScaleTo(GameObject.Find("k1"), iTween.Hash("x", 1f, "y", 1f, "time", 1.5f,
																	"easetype", iTween.EaseType.linear,
																	"looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(1.5f);

		GameObject.Find("k2").GetComponent<SpriteRenderer>().enabled = true;
		iTween.ScaleTo(GameObject.Find("k2"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		yield return new WaitForSeconds(1);

		iTween.MoveTo(GameObject.Find("Title"), iTween.Hash("x", -1.92f, "y", 1.09f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));

		iTween.ScaleTo(GameObject.Find("Title"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		yield return new WaitForSeconds(1);
		StartCoroutine("PlayHit");
		iTween.MoveTo(GameObject.Find("play"), iTween.Hash("x", -3f, "y", -1.9f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));

		iTween.ScaleTo(GameObject.Find("play"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Plays the Hit_01 burst once a second by restarting itself, with no stop condition.
	/// </summary>
	IEnumerator PlayHit()
	{
		GameObject.Find("Hit_01").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(1f);
		StartCoroutine("PlayHit");
	}
	/// <summary>
	/// x = 1 sets SceneNumber 0 and loads the loading scene; x = 2 and x = 3 open two store pages.
	/// Any other value only plays the click. DorbeVan.ShowUnityAd is called for every x, including
	/// x = 1, because LoadScene does not return early.
	/// </summary>
	public void next(int x)
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();
		if (x == 1)
		{
			LoadingScene.SceneNumber = 0;
			SceneManager.LoadScene("LoadingScene");
		}
		else if (x == 2)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.ketchup.factory");
		}

		else if (x == 3)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		DorbeVan.ShowUnityAd();
	}
	// Update is called once per frame
	void Update()
	{
		// Example at 60 fps: each frame adds 0.2 × 0.0167 ≈ 0.0033, so the bar fills in about 300
		// frames. Image.fillAmount is clamped to 1, so the else branch is reached. It then shows
		// "fill", resets the bar to 0 and stops the particles and sound.
		if (GameManager.Instance.chiliFill)
		{

			if (f1.fillAmount < 1)
			{
				f1.fillAmount += GameManager.Instance.i_timer * Time.deltaTime;
			}

			else if (f1.fillAmount >= 1)
			{
				GameManager.Instance.chiliFill = false;
				GameObject.Find("fill").GetComponent<SpriteRenderer>().enabled = true;

				f1.fillAmount = 0f;
				GameObject.Find("ChoclatePar").GetComponent<ParticleSystem>().Stop();
				GameObject.Find("FillS").GetComponent<AudioSource>().Stop();
			}
		}
	}
}
