/*
 * Runs a tap-by-tap sequence in one scene through three groups of buttons: val1 to val3, then
 * onbtn1 to onbtn3, then on1 to on3, and finally val4 to val6. A pulsing sprite named hand shows
 * which button to press next. Each public handler hides the hint, disables its own tk2dButton,
 * plays or reverses one step, and starts a coroutine that moves the hint and enables the next
 * button. Progress is kept in boolean flags on GameManager.Instance: a handler takes its first
 * branch while its flag is true, clears the flag, and takes the other branch on every later press.
 * Update fades the sprites in arr1 to arr3 while fg4 to fg9 are set. Some of those fades start the
 * next hint only once a given button shows a given sprite, so the on, off, on2 and off2 sprites
 * also act as state. Coroutines are started by string name, so the compiler does not catch a
 * renamed coroutine, and scene objects other than the inspector fields are looked up with
 * GameObject.Find on every use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;


public class Flavoring : MonoBehaviour {
	/// <summary>
	/// These are compared by reference in Update as well as assigned as button faces. off is set
	/// when an onbtn is first pressed and on when it is pressed again; off2 and on2 play the same
	/// roles for on1 to on3.
	/// </summary>
	public Sprite on,off,off2,on2;
	/// <summary>
	/// Update indexes each array from 0 to 10, so each must hold at least 11 objects, each with a
	/// SpriteRenderer. The fades change only alpha, and every frame they reset the tint to white.
	/// </summary>
	public GameObject[] arr1;
	public GameObject[] arr2;
	public GameObject[] arr3;
	/// <summary>
	/// Resets every flag this script reads before the first hint appears. That way the sequence
	/// always begins in the same state, whatever GameManager.Instance held before.
	/// </summary>
	void Start(){
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion._TopOfScreen);
		// The two MoveTo calls on the banner object run one after the other: it bounces to y 0.83
		// over 1 s, and the second tween, delayed by 2 s, bounces it to y 4.18.
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
		iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay",2));
		// fg1 to fg3, flag2 to flag4, fg10 to fg12 and the three Fill flags start true, which
		// selects the first branch of each handler. fg4 to fg9 start false, so Update fades
		// nothing until the coroutines set them.
		GameManager.Instance.fg1 = true;
		GameManager.Instance.fg2 = true;
		GameManager.Instance.fg3 = true;
		GameManager.Instance.fg4 = false;
		GameManager.Instance.fg5 = false;
		GameManager.Instance.fg6 = false;
		GameManager.Instance.fg7 = false;
		GameManager.Instance.fg8 = false;
		GameManager.Instance.fg9 = false;
		GameManager.Instance.flag2 = true;
		GameManager.Instance.flag3 = true;
		GameManager.Instance.flag4 = true;
		GameManager.Instance.fg10 = true;
		GameManager.Instance.fg11 = true;
		GameManager.Instance.fg12 = true;
		GameManager.Instance.chiliFill = true;
		GameManager.Instance.garlicfill = true;
		GameManager.Instance.onionFill = true;
		// The sequence starts at val3, not val1: hand3 enables val3, openval3 leads to val2, and
		// openval2 leads to val1.
		StartCoroutine ("hand3");
	}

	/// <summary>
	/// On the first press this handler starts the whole filling run. On the second press it stops
	/// the pour and its sound, shows k1a, k2a and k3a, and hands control to onbtn1.
	/// </summary>
	public void openval1()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("val1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		// fg1 is cleared here and never set true again in this class, so every press after the
		// first takes the closing branch.
		if (GameManager.Instance.fg1) 
		{
			// The RotateTo time of 0.01 s with a 0.1 s delay turns the object almost instantly to
			// 90 degrees after a short pause. The closing branch turns it back to 0 the same way.
			iTween.RotateTo(GameObject.Find ("val1"), iTween.Hash("z", 90f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			GameManager.Instance.fg1 = false;
			StartCoroutine ("FillBoxes");
		}
		else
		{
			iTween.RotateTo(GameObject.Find ("val1"), iTween.Hash("z", 0f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			GameObject.Find ("pour_ketchup").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("liqS").GetComponent<AudioSource> ().Stop ();
			// Disabling the Animator freezes k1 in whatever pose its animation had reached.
			GameObject.Find ("k1").GetComponent<Animator> ().enabled = false;
			GameObject.Find ("k1a").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("k2a").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("k3a").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
			// The same position and pulse are used again by MoveHand1, so both paths place the
			// hint over onbtn1 in the same spot.
			GameObject.Find ("hand").transform.localPosition=new Vector3(-2.61f,1.57f);
			iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = true;
		}
	}
	/// <summary>
	/// The first press only moves the hint on to val1. The second press stops the second pour and
	/// starts FillBox1, which enables val1 again once k1 has refilled.
	/// </summary>
	public void openval2()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("val2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		if (GameManager.Instance.fg2) 
		{
			GameManager.Instance.fg2 = false;
			iTween.RotateTo(GameObject.Find ("val2"), iTween.Hash("z", 90f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			StartCoroutine ("hand1");
		}
		else
		{
			iTween.RotateTo(GameObject.Find ("val2"), iTween.Hash("z", 0f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			GameObject.Find ("pour_ketchup2").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("k2").GetComponent<Animator> ().enabled = false;
			// FillBox1 restores k1 to y scale 1 over 3 s and then enables val1 for its closing
			// press.
			StartCoroutine ("FillBox1");
		}
	}
	/// <summary>
	/// The first press is the opening step of the scene and moves the hint to val2. The second
	/// press happens only after FillBoxes has re-enabled val3; it stops the third pour and starts
	/// FillBox2.
	/// </summary>
	public void openval3()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("val3").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		if (GameManager.Instance.fg3) 
		{
			GameManager.Instance.fg3 = false;
			iTween.RotateTo(GameObject.Find ("val3"), iTween.Hash("z", 90f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			StartCoroutine ("hand2");
		}
		else
		{
			iTween.RotateTo(GameObject.Find ("val3"), iTween.Hash("z", 0f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			GameObject.Find ("pour_ketchup3").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("k3").GetComponent<Animator> ().enabled = false;
			StartCoroutine ("FillBox2");
		}
	}
	/// <summary>
	/// hand1 to hand3 differ only in the button they re-enable and the hint position. Each waits
	/// 0.1 s, the same as the valve rotation delay in the handlers, so the hint reappears as the
	/// turn starts.
	/// </summary>
	IEnumerator hand1()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("val1").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(-3.52f,-0.45f);
		// With a pingPong loop the hint keeps scaling between its current size and 1.2 every 0.2 s
		// until another scale tween replaces it.
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

	}
	IEnumerator hand2()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("val2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(-0.38f,-0.37f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

	}
	IEnumerator hand3()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("val3").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(2.68f,-0.37f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));

	}
	/// <summary>
	/// Runs for about 16.9 s in all: 0.5 + 2 + 1 + 2.2 + 1 + 1 + 2.2 + 1 + 1 + 5 s. Only then does
	/// hand3 enable val3, so none of the val buttons can be pressed during the run.
	/// </summary>
	IEnumerator FillBoxes()
	{
		
		yield return new WaitForSeconds (0.5f);
		iTween.ScaleTo(GameObject.Find ("kt1"), iTween.Hash("x",1f,"y",1f,"time",2f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);
		GameObject.Find ("pour_ketchup").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1f);
		// This 3 s shrink starts at 3.5 s and ends at 6.5 s, so it still overlaps the kt2 scale
		// that begins at 5.7 s.
		iTween.ScaleTo(GameObject.Find ("k1"), iTween.Hash("x",1f,"y",0.5f,"time",3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (2.2f);
		iTween.ScaleTo(GameObject.Find ("kt2"), iTween.Hash("x",0.9f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pour_ketchup2").GetComponent<ParticleSystem> ().Play ();
		// liqS is started again for each of the three pours without being stopped in between. It
		// is stopped only in the closing branch of openval1.
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo(GameObject.Find ("k2"), iTween.Hash("x",1f,"y",0.5f,"time",3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (2.2f);
		iTween.ScaleTo(GameObject.Find ("kt3"), iTween.Hash("x",0.8f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pour_ketchup3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("liqS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (1f);
		// k3 grows to y scale 1 over 5 s, while k1 and k2 were left at 0.5. The 5 s wait matches
		// that, so val3 is enabled only after k3 has finished.
		iTween.ScaleTo(GameObject.Find ("k3"), iTween.Hash("x",1f,"y",1f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (5f);
		StartCoroutine ("hand3");
	}
	/// <summary>
	/// Called from the second press of val3. It scales k2 back to full height over 3 s, then hand2
	/// enables val2 for its closing press.
	/// </summary>
	IEnumerator FillBox2(){
		iTween.ScaleTo(GameObject.Find ("k2"), iTween.Hash("x",1f,"y",1f,"time",3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (3f);
		StartCoroutine ("hand2");
	}
	IEnumerator FillBox1(){
		iTween.ScaleTo(GameObject.Find ("k1"), iTween.Hash("x",1f,"y",1f,"time",3f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (3f);
		StartCoroutine ("hand1");
	}
	/// <summary>
	/// Every path that plays pS starts one stopS, so the sound lasts 1.5 s. If two of these start
	/// within 1.5 s, the first one to finish also stops the newer sound.
	/// </summary>
	IEnumerator stopS()
	{
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("pS").GetComponent<AudioSource> ().Stop ();
	}
	/// <summary>
	/// The first press lowers pipe1 to local y -1.53, starts pouralmond and moves the hint to
	/// onbtn2. A second press, allowed only after Update has run MoveHand1, stops every tween and
	/// effect pouralmond started and raises the pipe to -0.88.
	/// </summary>
	public void on_almondmac()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = false;
		// flag2 is cleared here and never set again in this class, so this test chooses between
		// the first and the second press.
		if (GameManager.Instance.flag2)
		{
			GameManager.Instance.flag2 = false;
			GameObject.Find ("Hit1").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn1").GetComponent<SpriteRenderer> ().sprite = off;
			iTween.MoveTo (GameObject.Find ("pipe1"), iTween.Hash ("y", -1.53f,"islocal",true, "time", 1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			StartCoroutine ("pouralmond");
			GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").transform.localPosition=new Vector3(0.65f,1.53f);
			iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			// onbtn2 is enabled right away rather than after pouralmond ends, so the three
			// machines can be started while the earlier ones are still starting up.
			GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = true;
		}
		else
		{
			Debug.Log ("han na bolo");
			GameObject.Find ("Hit2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			// iTween.Stop on an object halts all of that object's tweens. This ends the 10000 s
			// shakes and the looping rotations and scaling started in pouralmond.
			iTween.Stop (GameObject.Find ("almond4"));
			GameObject.Find ("onbtn1").GetComponent<SpriteRenderer> ().sprite = on;
			iTween.Stop (GameObject.Find ("wh1"));
			iTween.Stop (GameObject.Find ("wh2"));
			iTween.Stop (GameObject.Find ("almond1"));
			iTween.Stop (GameObject.Find ("almond2"));
			iTween.Stop (GameObject.Find ("almond3"));
			GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("almondpar").GetComponent<ParticleSystem>().Stop();
			GameObject.Find ("whS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("spay").GetComponent<SpriteRenderer> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("pipe1"), iTween.Hash ("y", -0.88f,"islocal",true, "time", 1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			// MoveHand2 enables onbtn2 for its second press, so the machines are stopped in the
			// order 1, 2, 3.
			StartCoroutine ("MoveHand2");
		}
	}
	/// <summary>
	/// Same two-press pattern as on_almondmac for pipe2 and pourpista. The first press hands on to
	/// onbtn3, and the second hands on to onbtn3 again through MoveHand3.
	/// </summary>
	public void on_pistamac()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = false;
		if (GameManager.Instance.flag3) 
		{
			GameManager.Instance.flag3 = false;
			GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn2").GetComponent<SpriteRenderer> ().sprite = off;
			iTween.MoveTo (GameObject.Find ("pipe2"), iTween.Hash ("y", -1.53f,"islocal",true, "time", 1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			StartCoroutine ("pourpista");
			GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").transform.localPosition=new Vector3(3.55f,1.61f);
			iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
			GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = true;
		}
		else
		{
			GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			iTween.Stop (GameObject.Find ("pista4"));
			GameObject.Find ("onbtn2").GetComponent<SpriteRenderer> ().sprite = on;
			iTween.Stop (GameObject.Find ("wh3"));
			iTween.Stop (GameObject.Find ("wh4"));
			iTween.Stop (GameObject.Find ("pista1"));
			iTween.Stop (GameObject.Find ("pista2"));
			GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("pistapar").GetComponent<ParticleSystem>().Stop();
			GameObject.Find ("whS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("spay1").GetComponent<SpriteRenderer> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("pipe2"), iTween.Hash ("y", -0.88f,"islocal",true, "time", 1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			StartCoroutine ("MoveHand3");
		}
	}
	/// <summary>
	/// Unlike the other two, the first press here enables no button. The next hint comes from
	/// Update once the arr1 fade passes 0.9, and that check also needs onbtn3 to show off, which is
	/// set on the next line but one.
	/// </summary>
	public void on_peanutmac()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = false;
		if (GameManager.Instance.flag4) 
		{
			GameManager.Instance.flag4 = false;
			GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("onbtn3").GetComponent<SpriteRenderer> ().sprite = off;
			iTween.MoveTo (GameObject.Find ("pipe3"), iTween.Hash ("y", -1.53f,"islocal",true, "time", 1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			// pourpeanut sets fg6 after about 3.1 s. The onbtn1 hint, however, depends only on fg4
			// from pouralmond together with onbtn3's sprite.
			StartCoroutine ("pourpeanut");
		}
		else
		{
			GameObject.Find ("Hit6").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
			iTween.Stop (GameObject.Find ("pea4"));
			GameObject.Find ("onbtn3").GetComponent<SpriteRenderer> ().sprite = on;
			iTween.Stop (GameObject.Find ("wh5"));
			iTween.Stop (GameObject.Find ("wh6"));
			iTween.Stop (GameObject.Find ("pea1"));
			iTween.Stop (GameObject.Find ("pea2"));
			GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("peapar").GetComponent<ParticleSystem>().Stop();
			GameObject.Find ("whS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("spay2").GetComponent<SpriteRenderer> ().enabled = false;
			iTween.MoveTo (GameObject.Find ("pipe3"), iTween.Hash ("y", -0.88f,"islocal",true, "time", 1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			// The third machine's second press moves all three machines off and brings in mixmac1
			// to mixmac3. After about 10 s, the on1 button is enabled.
			StartCoroutine ("MoveMachines");

		}
	}
	/// <summary>
	/// Starts the effects for the first machine in stages: sound and shakes after 1 s, almond4
	/// shown at 2 s, wheels and looping shrink at 2.1 s, then particles, the second sound and fg4
	/// at 3.1 s.
	/// </summary>
	IEnumerator pouralmond()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Play ();
		// A time of 10000 s keeps the shake going for the rest of the scene unless on_almondmac's
		// second press calls iTween.Stop on these objects.
		iTween.ShakeRotation(GameObject.Find ("almond1"),iTween.Hash("amount",new Vector3(5,5,5),"time",10000f,"islocal",true,"easetype",iTween.EaseType.spring));
		iTween.ShakeRotation(GameObject.Find ("almond2"),iTween.Hash("amount",new Vector3(5,3,3),"time",10000f,"islocal",true,"easetype",iTween.EaseType.spring));
		iTween.ShakeRotation(GameObject.Find ("almond3"),iTween.Hash("amount",new Vector3(5,5,5),"time",10000f,"islocal",true,"easetype",iTween.EaseType.spring));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("almond4").GetComponent<SpriteRenderer> ().enabled = true;
		// A 0.0001 s ScaleTo snaps almond4 to full size, so the looping shrink that follows always
		// starts from scale 1.
		iTween.ScaleTo(GameObject.Find ("almond4"), iTween.Hash("x",1f,"y",1f,"time",0.0001f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.1f);
		iTween.RotateBy(GameObject.Find ("wh1"), iTween.Hash("z",45f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(GameObject.Find ("wh2"), iTween.Hash("z",-45f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		// With LoopType.loop the shrink from 1 to 0 restarts from the original scale every 2 s.
		// pourpista and pourpeanut use 10 s for their copies.
		iTween.ScaleTo(GameObject.Find ("almond4"), iTween.Hash("x",0f,"y",0f,"time",2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.ScaleTo(GameObject.Find ("spay"), iTween.Hash("x",0.4f,"y",0.2f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("almondpar").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("whS").GetComponent<AudioSource> ().Play ();
		// Update starts fading arr1 in from the next frame.
		GameManager.Instance.fg4 = true;
		yield return new WaitForSeconds (10f);
	}
	IEnumerator pourpista()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Play ();
		iTween.ShakeRotation(GameObject.Find ("pista1"),iTween.Hash("amount",new Vector3(3,3,3),"time",10000f,"islocal",true,"easetype",iTween.EaseType.spring));
		iTween.ShakeRotation(GameObject.Find ("pista2"),iTween.Hash("amount",new Vector3(3,3,3),"time",10000f,"islocal",true,"easetype",iTween.EaseType.spring));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pista4").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.ScaleTo(GameObject.Find ("pista4"), iTween.Hash("x",1f,"y",1f,"time",0.0001f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.1f);
		iTween.RotateBy(GameObject.Find ("wh3"), iTween.Hash("z",45f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(GameObject.Find ("wh4"), iTween.Hash("z",-45f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find ("pista4"), iTween.Hash("x",0f,"y",0f,"time",10f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.ScaleTo(GameObject.Find ("spay1"), iTween.Hash("x",0.5f,"y",0.4f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pistapar").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("whS").GetComponent<AudioSource> ().Play ();
		// In Update fg5 only fades arr2 in and clears itself. It starts no hint.
		GameManager.Instance.fg5 = true;
		yield return new WaitForSeconds (10f);

	}
	IEnumerator pourpeanut()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Play ();
		iTween.ShakeRotation(GameObject.Find ("pea1"),iTween.Hash("amount",new Vector3(3,3,3),"time",10000f,"islocal",true,"easetype",iTween.EaseType.spring));
		iTween.ShakeRotation(GameObject.Find ("pea2"),iTween.Hash("amount",new Vector3(3,3,3),"time",10000f,"islocal",true,"easetype",iTween.EaseType.spring));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pea4").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.ScaleTo(GameObject.Find ("pea4"), iTween.Hash("x",1f,"y",1f,"time",0.0001f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.1f);
		iTween.RotateBy(GameObject.Find ("wh5"), iTween.Hash("z",45f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(GameObject.Find ("wh6"), iTween.Hash("z",-45f,"speed",80f,"looptype",iTween.LoopType.loop,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find ("pea4"), iTween.Hash("x",0f,"y",0f,"time",10f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.ScaleTo(GameObject.Find ("spay2"), iTween.Hash("x",0.4f,"y",0.3f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("peapar").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("whS").GetComponent<AudioSource> ().Play ();
		// As with fg5, the fade this flag starts in Update for arr3 starts no hint.
		GameManager.Instance.fg6 = true;
		yield return new WaitForSeconds (10f);


	}
	/// <summary>
	/// MoveHand1 to MoveHand3 each wait 0.2 s, put the hint over one onbtn, and enable it.
	/// MoveHand1 is reached only from Update's fg4 block.
	/// </summary>
	IEnumerator MoveHand1()
	{
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(-2.61f,1.57f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("onbtn1").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator MoveHand2()
	{
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(0.65f,1.53f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("onbtn2").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator MoveHand3()
	{
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(3.55f,1.61f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("onbtn3").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// Timeline: at 2 s the three machines move off over 5 s; at 5 s mixmac1 to mixmac3 slide in
	/// over 5 s, overlapping the first move; at 10 s the sound stops and mixhand1 follows 0.2 s
	/// later.
	/// </summary>
	IEnumerator MoveMachines()
	{
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("Almondmac"), iTween.Hash ("x", 6.67f,"islocal",true, "time", 5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("peanutmac"), iTween.Hash ("x", 12.89f,"islocal",true, "time", 5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pistamac"), iTween.Hash ("x", 9.98f,"islocal",true, "time", 5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("macS").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (3f);
		iTween.MoveTo (GameObject.Find ("mixmac1"), iTween.Hash ("x", -2.79f,"islocal",true, "time", 5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("mixmac2"), iTween.Hash ("x", 0.41f,"islocal",true, "time", 5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("mixmac3"), iTween.Hash ("x", 3.51f,"islocal",true, "time", 5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (5f);
		GameObject.Find ("macS").GetComponent<AudioSource> ().Stop ();
		StartCoroutine ("mixhand1");
	}
	/// <summary>
	/// mixhand1 to mixhand3 first turn the hint to -135 degrees almost instantly, then place it
	/// over on1, on2 or on3. val4Hand to val6Hand set the rotation back to 0.
	/// </summary>
	IEnumerator mixhand1(){
		yield return new WaitForSeconds (0.2f);
		iTween.RotateTo(GameObject.Find ("hand"), iTween.Hash("z", -135f,"time",0.00001f,"delay",0.001f,"easetype",iTween.EaseType.linear));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(-3.9f,1.9f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("on1").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator mixhand2(){
		yield return new WaitForSeconds (0.2f);
		iTween.RotateTo(GameObject.Find ("hand"), iTween.Hash("z", -135f,"time",0.00001f,"delay",0.001f,"easetype",iTween.EaseType.linear));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(-0.67f,1.9f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("on2").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator mixhand3(){
		yield return new WaitForSeconds (0.2f);
		iTween.RotateTo(GameObject.Find ("hand"), iTween.Hash("z", -135f,"time",0.00001f,"delay",0.001f,"easetype",iTween.EaseType.linear));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(2.42f,1.9f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("on3").GetComponent<tk2dButton> ().enabled = true;
	}
	/// <summary>
	/// The first press lowers rod1 over 2 s, starts onMixMac1 and hands on to on2. The second press
	/// raises rod1, sets the face to on2 and stops the grinder and k1 animators, which lets
	/// Update's fg8 check start mixhand2.
	/// </summary>
	public void mixMac1()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("on1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Hit3").GetComponent<ParticleSystem> ().Play ();
		// chiliFill, garlicfill and onionFill are cleared on the first press and never set again
		// in this class, so they split first and second presses just like the other flags.
		if (GameManager.Instance.chiliFill)
		{
			GameManager.Instance.chiliFill = false;
			GameObject.Find ("on1").GetComponent<SpriteRenderer> ().sprite = off2;
			iTween.MoveTo (GameObject.Find ("rod1"), iTween.Hash ("y", -1.17f,"islocal",true, "time", 2f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			StartCoroutine ("mixhand2");
			StartCoroutine ("onMixMac1");
		}
		else
		{
			// The on2 face set here is the condition Update's fg8 block waits for before it
			// enables on2 again.
			GameObject.Find ("on1").GetComponent<SpriteRenderer> ().sprite = on2;
			iTween.MoveTo (GameObject.Find ("rod1"), iTween.Hash ("y", 1.32f,"islocal",true, "time", 2f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			GameObject.Find ("grinder").GetComponent<Animator> ().enabled = false;

			GameObject.Find ("k1").GetComponent<Animator> ().enabled = false;
		}
	}
	/// <summary>
	/// The 2 s wait matches the 2 s rod1 descent in mixMac1, so the animations and mixerS start
	/// once the rod has arrived.
	/// </summary>
	IEnumerator onMixMac1()
	{
		yield return new WaitForSeconds (2f);
		GameObject.Find ("grinder").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("mixerS").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("k1").GetComponent<Animator> ().enabled = true;
		// From the next frame Update fades arr1 down and, once on3 shows off2, starts mixhand1 for
		// the second press of on1.
		GameManager.Instance.fg7 = true;


	}
	/// <summary>
	/// Same pattern as mixMac1 for rod2, grinder2 and k2. The first press hands on to on3. The
	/// second sets the face to on2, which Update's fg9 block needs before it can start mixhand3.
	/// </summary>
	public void mixMac2()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("on2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Hit4").GetComponent<ParticleSystem> ().Play ();
		if (GameManager.Instance.garlicfill)
		{
			GameManager.Instance.garlicfill = false;
			GameObject.Find ("on2").GetComponent<SpriteRenderer> ().sprite = off2;
			iTween.MoveTo (GameObject.Find ("rod2"), iTween.Hash ("y", -1.17f,"islocal",true, "time", 2f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			StartCoroutine ("mixhand3");
			StartCoroutine ("onMixMac2");
		}
		else
		{
			GameObject.Find ("on2").GetComponent<SpriteRenderer> ().sprite = on2;
			iTween.MoveTo (GameObject.Find ("rod2"), iTween.Hash ("y", 1.32f,"islocal",true, "time", 2f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			GameObject.Find ("grinder2").GetComponent<Animator> ().enabled = false;

			GameObject.Find ("k2").GetComponent<Animator> ().enabled = false;
		}
	}
	IEnumerator onMixMac2()
	{
		yield return new WaitForSeconds (2f);
		GameObject.Find ("grinder2").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("mixerS").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("k2").GetComponent<Animator> ().enabled = true;
		GameManager.Instance.fg8 = true;
	}
	/// <summary>
	/// The first press enables no button. The hint returns to on1 through Update's fg7 block, which
	/// waits for the off2 face set on the next line but one. The second press stops mixerS and
	/// hands on to val4.
	/// </summary>
	public void mixMac3()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("on3").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Hit5").GetComponent<ParticleSystem> ().Play ();
		if (GameManager.Instance.onionFill)
		{
			GameManager.Instance.onionFill = false;
			GameObject.Find ("on3").GetComponent<SpriteRenderer> ().sprite = off2;
			iTween.MoveTo (GameObject.Find ("rod3"), iTween.Hash ("y", -1.17f,"islocal",true, "time", 2f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			StartCoroutine ("onMixMac3");
		}
		else
		{
			GameObject.Find ("on3").GetComponent<SpriteRenderer> ().sprite = on2;
			iTween.MoveTo (GameObject.Find ("rod3"), iTween.Hash ("y", 1.32f,"islocal",true, "time", 2f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("pS").GetComponent<AudioSource> ().Play ();
			StartCoroutine ("stopS");
			GameObject.Find ("grinder3").GetComponent<Animator> ().enabled = false;
			GameObject.Find ("mixerS").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("k3").GetComponent<Animator> ().enabled = false;
			StartCoroutine ("val4Hand");
		}
	}
	IEnumerator onMixMac3()
	{
		yield return new WaitForSeconds (2f);
		GameObject.Find ("grinder3").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("mixerS").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("k3").GetComponent<Animator> ().enabled = true;
		// In Update, fg9 fades the odd-indexed sprites of arr3 down.
		GameManager.Instance.fg9 = true;
	}
	/// <summary>
	/// val4Hand to val6Hand put the hint upright over val4, val5 or val6 and enable that button.
	/// val4Hand runs both after the third mixer stops and at the end of fillpipe6, which begins the
	/// second round of val presses.
	/// </summary>
	IEnumerator val4Hand()
	{
		yield return new WaitForSeconds (0.2f);
		iTween.RotateTo(GameObject.Find ("hand"), iTween.Hash("z", 0f,"time",0.00001f,"delay",0.001f,"easetype",iTween.EaseType.linear));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(-2.24f,-1.3f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("val4").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator val5Hand()
	{
		yield return new WaitForSeconds (0.2f);
		iTween.RotateTo(GameObject.Find ("hand"), iTween.Hash("z", 0f,"time",0.00001f,"delay",0.001f,"easetype",iTween.EaseType.linear));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(0.9f,-1.3f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("val5").GetComponent<tk2dButton> ().enabled = true;
	}
	IEnumerator val6Hand()
	{
		yield return new WaitForSeconds (0.2f);
		iTween.RotateTo(GameObject.Find ("hand"), iTween.Hash("z", 0f,"time",0.00001f,"delay",0.001f,"easetype",iTween.EaseType.linear));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("hand").transform.localPosition=new Vector3(3.88f,-1.3f);
		iTween.ScaleTo(GameObject.Find ("hand"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.2f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		GameObject.Find ("val6").GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Both branches hand on to val5. The first press also turns val4 to 90 degrees and runs
	/// fillpipe4; the second only turns it back to 0.
	/// </summary>
	public void openval4()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("val4").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		if (GameManager.Instance.fg10) 
		{
			GameManager.Instance.fg10 = false;
			iTween.RotateTo(GameObject.Find ("val4"), iTween.Hash("z", 90f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			StartCoroutine ("val5Hand");
			StartCoroutine ("fillpipe4");
		}
		else
		{
			iTween.RotateTo(GameObject.Find ("val4"), iTween.Hash("z", 0f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			StartCoroutine ("val5Hand");
		}
	}
	/// <summary>
	/// Scales kt4 over 1 s and kt4a over the next second, then hides k1a and shrinks k1 to y scale
	/// 0 over 5 s. The closing wait delays nothing, because no step follows it.
	/// </summary>
	IEnumerator fillpipe4()
	{
		iTween.ScaleTo(GameObject.Find ("kt4"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
		GameObject.Find("pS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo(GameObject.Find ("kt4a"),iTween.Hash("x",2f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pS").GetComponent<AudioSource>().Stop();
		GameObject.Find ("k1a").GetComponent<SpriteRenderer>().enabled=false;
		iTween.ScaleTo(GameObject.Find ("k1"), iTween.Hash("x",1f,"y",0f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (5f);
	}

	/// <summary>
	/// Same pattern as openval4: both branches hand on to val6, and only the first press runs
	/// fillpipe5.
	/// </summary>
	public void openval5()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("val5").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		if (GameManager.Instance.fg11) 
		{
			GameManager.Instance.fg11 = false;
			iTween.RotateTo(GameObject.Find ("val5"), iTween.Hash("z", 90f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			StartCoroutine ("val6Hand");
			StartCoroutine ("fillpipe5");

		}
		else
		{
			iTween.RotateTo(GameObject.Find ("val5"), iTween.Hash("z", 0f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			StartCoroutine ("val6Hand");
		}
	}
	/// <summary>
	/// Same timing as fillpipe4, using kt5, kt5a, k2a and k2. kt5 is scaled to 1.3 by 1.2 rather
	/// than 1 by 1.
	/// </summary>
	IEnumerator fillpipe5()
	{
		iTween.ScaleTo(GameObject.Find ("kt5"),iTween.Hash("x",1.3f,"y",1.2f,"time",1f,"easetype",iTween.EaseType.linear));
		GameObject.Find("pS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo(GameObject.Find ("kt5a"),iTween.Hash("x",2f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pS").GetComponent<AudioSource>().Stop();
		GameObject.Find ("k2a").GetComponent<SpriteRenderer>().enabled=false;
		iTween.ScaleTo(GameObject.Find ("k2"), iTween.Hash("x",1f,"y",0f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (5f);
	}
	/// <summary>
	/// The first press runs fillpipe6, which enables val4 again after about 7 s. The second press,
	/// the last of the sequence, plays the spi particles and parS, and slides the next button in to
	/// local y 1.28.
	/// </summary>
	public void openval6()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("val6").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		if (GameManager.Instance.fg12) 
		{
			GameManager.Instance.fg12 = false;
			iTween.RotateTo(GameObject.Find ("val6"), iTween.Hash("z", 90f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			StartCoroutine ("fillpipe6");
		}
		else
		{
			iTween.RotateTo(GameObject.Find ("val6"), iTween.Hash("z", 0f,"time",0.01f,"delay",0.1f,"easetype",iTween.EaseType.linear));
			GameObject.Find ("spi").GetComponent<ParticleSystem>().Play();
			GameObject.Find("parS").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("y",1.28f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeOutBounce));
		}
	}
	/// <summary>
	/// The only fillpipe coroutine that starts a hint. At 7 s val4Hand begins the closing round of
	/// val4, val5 and val6.
	/// </summary>
	IEnumerator fillpipe6()
	{
		iTween.ScaleTo(GameObject.Find ("kt6"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
		GameObject.Find("pS").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo(GameObject.Find ("k6a"),iTween.Hash("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pS").GetComponent<AudioSource>().Stop();
		GameObject.Find ("k3a").GetComponent<SpriteRenderer>().enabled=false;
		iTween.ScaleTo(GameObject.Find ("k3"), iTween.Hash("x",1f,"y",0f,"time",5f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (5f);
		StartCoroutine ("val4Hand");
	}
	/// <summary>
	/// LoadingScene.SceneNumber is set before the load, so LoadingScene can read 8 as its target
	/// once it starts.
	/// </summary>
	public void next()
	{
		GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		LoadingScene.SceneNumber = 8;
		SceneManager.LoadScene ("LoadingScene");
	}

	/// <summary>
	/// Each block changes alpha by a fixed 0.002 per frame, not scaled by Time.deltaTime, so fade
	/// times depend on frame rate. For example, 0 to above 0.9 takes 451 frames, about 7.5 s at 60
	/// frames per second.
	/// </summary>
	void Update()
	{
	if (GameManager.Instance.fg4) 
		{
			// The bound of 11 is fixed, so an array shorter than 11 throws
			// IndexOutOfRangeException here on the first frame fg4 is set.
			for (int a = 0; a < 11; a++) {
				arr1 [a].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, arr1 [a].GetComponent<SpriteRenderer>().color.a + 0.002f);
				// Any one sprite past 0.9 clears fg4 once the third grinder's switch shows off, so
				// the hand goes back to the first switch only when all three run. The loop still
				// runs to the end for this frame. If several sprites are past 0.9 in the same
				// frame, MoveHand1 is started more than once.
				if (arr1 [a].GetComponent<SpriteRenderer> ().color.a > 0.9f && GameObject.Find("onbtn3").GetComponent<SpriteRenderer>().sprite==off) {
					Debug.Log ("abcccc");
					GameManager.Instance.fg4 = false;
					StartCoroutine ("MoveHand1");
				}
			}
		}
		// As soon as any sprite in arr2 passes 0.9, fg5 is cleared, so the sprites that started
		// lower stay at whatever alpha they had reached.
		if (GameManager.Instance.fg5) 
		{
			for (int g = 0; g < 11; g++) {
				arr2 [g].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, arr2 [g].GetComponent<SpriteRenderer>().color.a + 0.002f);
				if (arr2 [g].GetComponent<SpriteRenderer> ().color.a > 0.9f) {
					Debug.Log ("abcccc");
					GameManager.Instance.fg5 = false;

				}
			}
		}
		if (GameManager.Instance.fg6) 
		{
			for (int j = 0; j < 11; j++) {
				arr3 [j].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, arr3 [j].GetComponent<SpriteRenderer>().color.a + 0.002f);
				if (arr3 [j].GetComponent<SpriteRenderer> ().color.a > 0.9f) {
					Debug.Log ("abcccc");
					GameManager.Instance.fg6 = false;

				}
			}
		}
		// fg7 can overlap with the end of fg4's fade, since each block is controlled only by its
		// own flag. Falling from 1 to below 0.5 takes 251 frames.
		if (GameManager.Instance.fg7) 
		{
			for (int m = 0; m < 11; m++) {
				arr1 [m].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, arr1 [m].GetComponent<SpriteRenderer>().color.a - 0.002f);
				// This threshold is reached well before alpha gets near zero, so the almond
				// sprites stay half visible after mixing, unless the third mixer's switch is
				// pressed late: the hand waits until that switch shows off2.
				if (arr1 [m].GetComponent<SpriteRenderer> ().color.a < 0.5f && GameObject.Find("on3").GetComponent<SpriteRenderer>().sprite==off2) {
					GameManager.Instance.fg7 = false;
					StartCoroutine ("mixhand1");
				}
			}
		}
		// Only indices 0, 2, 4, 6, 8 and 10 are faded here, six sprites in all. The odd ones keep
		// their alpha.
		if (GameManager.Instance.fg8) 
		{
			for (int w = 0; w < 11; w++) {
				if (w % 2 == 0) {
					arr2 [w].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, arr2 [w].GetComponent<SpriteRenderer>().color.a - 0.002f);
					// Below 0.1 means at least 451 frames from an alpha of 1. The hint for on2
					// also waits for on1 to show on2, which only on1's second press sets.
					if (arr2 [w].GetComponent<SpriteRenderer> ().color.a < 0.1f && GameObject.Find("on1").GetComponent<SpriteRenderer>().sprite==on2)
					{
						GameManager.Instance.fg8=false;
						StartCoroutine ("mixhand2");
					}
				}
			}
		}
		// Only the odd indices 1, 3, 5, 7 and 9 are faded here, five sprites in all, the opposite
		// half from the fg8 block.
		if (GameManager.Instance.fg9) 
		{
			for (int z = 0; z < 11; z++) {
				if (z % 2 != 0) {
					arr3 [z].GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, arr3 [z].GetComponent<SpriteRenderer>().color.a - 0.002f);
					// Waits for on2's second press, which sets its face to on2, before mixhand3
					// enables on3 for the final mixer press.
					if (arr3 [z].GetComponent<SpriteRenderer> ().color.a < 0.1f && GameObject.Find("on2").GetComponent<SpriteRenderer>().sprite==on2)
					{
						GameManager.Instance.fg9=false;
						StartCoroutine ("mixhand3");
					}
				}
			}
		}
	}
}
