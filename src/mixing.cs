/*
 * Runs a scripted, tap-driven mixing sequence in one scene: a wheel feeds seeds, three machines
 * are switched on and off, a mixer grinds, layered sprites cross-fade, a valve empties the result,
 * and a next button loads the following scene. The steps talk to each other only through boolean
 * flags and a counter on GameManager.Instance, through button enables, and through sprite identity
 * checks on the switch buttons. Each handler disables its own tk2dButton, and a later coroutine or
 * Update branch re-enables the button for the next step. A pulsing "hand" sprite is moved onto
 * whichever control is live. Scene objects are found by name on every use, so renaming one breaks
 * the matching calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class mixing : MonoBehaviour
{
    public GameObject[] seeds;
    /// <summary>
    /// Seed objects indexed by GameManager.Instance.count; at least 15 are needed, because moveS
    /// indexes up to 14 and onMixMac1 deactivates entries 0 to 14.
    /// </summary>
    public GameObject[] seed2;
    /// <summary>
    /// Mixer pieces; onMixMac1 and Update index entries 0 to 59, so the array needs at least 60.
    /// </summary>
    public GameObject[] t_slice;
    /// <summary>
    /// Local target positions for s1 and s2, indexed by count, so it needs an entry for every count
    /// below 15.
    /// </summary>
    public Vector3[] pos;
    /// <summary>
    /// The two sprites that moveS resets and animates on each feed.
    /// </summary>
    public GameObject s1,s2;
    /// <summary>
    /// Random target coordinates for each mixer piece, reused on every pass of the loop.
    /// </summary>
    float p1,p2;
    /// <summary>
    /// on and off are shown on the three machine buttons and are also compared in Update to read
    /// whether a machine is running; on2 and off2 are used for the mixer button on1.
    /// </summary>
    public Sprite on, off,on2,off2;

    void Start()
    {
        DorbeVan.HideAddBanner();
        // The banner drops to y 0.83 over one second, and the second tween, delayed by two
        // seconds, moves it back up to y 4.18.
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1,"delay",2));

        // Arms every one-shot step: each true flag means that control's next press is its "start"
        // branch. fg1, fg3 and fg6 stay true until a fade stage in Update is started by clearing
        // them.
        GameManager.Instance.fg1 = GameManager.Instance.fg2 = GameManager.Instance.flag = GameManager.Instance.flag2 = GameManager.Instance.flag4 = GameManager.Instance.flag3 = GameManager.Instance.fg3 = true;
        // fg4 and fg5 are set later by the pour coroutines and drive the layer fades in Update.
        GameManager.Instance.fg4 = GameManager.Instance.fg5 = false;
        GameManager.Instance.fg6 = GameManager.Instance.fg7 = true;
        Debug.Log("In Start");
        GameManager.Instance.count = 0;
        // The hand is hidden later by disabling its SpriteRenderer and not the GameObject, so
        // GameObject.Find("hand") keeps finding it; Find returns only active objects.
        GameObject.Find("hand").transform.localPosition = new Vector3(-2f, -0.48f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f,"y",1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
    /// <summary>
    /// Handler for the wheel button. The first press (flag true) starts the seed feed. A later
    /// press turns the wheel back and hands control to the first machine button.
    /// </summary>
    public void moveSeeds()
    {
      // The wheel stays locked until moveS reaches its count >= 15 branch, which re-enables it.
      GameObject.Find("wheel").GetComponent<tk2dButton>().enabled = false;

        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        if (GameManager.Instance.flag)
        {
            
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            iTween.RotateTo(GameObject.Find("wheel"), iTween.Hash("z",120f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.flag = false; 
            Debug.Log("In moveSeeds1");
            // The coroutine is started by its name string, so renaming moveS breaks this call.
            StartCoroutine("moveS");
        }
        else
        {  
            Debug.Log("hello move seeds");
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            iTween.RotateTo(GameObject.Find("wheel"), iTween.Hash("z", 0f, "time", 1f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            // MoveHand1 puts the hand over onbtn1 and enables that button after 0.2 s.
            StartCoroutine("MoveHand1");
        } 
    }
    /// <summary>
    /// Runs one feed pass, or the wrap-up once 15 seeds are counted. This coroutine does not change
    /// count itself.
    /// </summary>
    IEnumerator moveS()
    {
        yield return new WaitForSeconds(0.2f);
        // s1 and s2 are snapped back to the wheel every pass before they animate.
        s1.transform.localPosition = new Vector3(-0.66f, 0.03f);
        s2.transform.localPosition = new Vector3(-0.29f, 0f);
        // count below 15 plays one feed. For example, with count 3, seed2[3] gets its collider and
        // both sprites travel to pos[3].
        if (GameManager.Instance.count<15)
        {
            s1.GetComponent<SpriteRenderer>().enabled = true;
            s2.GetComponent<SpriteRenderer>().enabled = true;
            // While count is below 15 the wheel button is not re-enabled here.
            seed2[GameManager.Instance.count].GetComponent<BoxCollider>().enabled = true;
            iTween.MoveTo(s1, iTween.Hash("x", 2.93f, "y", 0.08f,"islocal",true ,"time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(s2, iTween.Hash("x", 2.19f, "y", 0.03f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            // This second move starts after the one-second wait, so the first tween to the fixed x
            // has finished before the sprites head to their per-count target.
            iTween.MoveTo(s1, iTween.Hash("position", pos[GameManager.Instance.count], "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(s2, iTween.Hash("position", pos[GameManager.Instance.count], "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
        }
        else
        {
            // With 15 or more seeds, the feed sprites are removed, and the hand and the wheel
            // button are restored for the wheel's second press.
            GameObject.Find("txt3").GetComponent<AudioSource>().Play();
            Debug.Log("123456");
            s1.SetActive(false);
            s2.SetActive(false);
           
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hand").transform.localPosition = new Vector3(-2f, -0.48f);
            iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("wheel").GetComponent<tk2dButton>().enabled = true;
        }
    }
    /// <summary>
    /// Stops the pipe sound one second after it starts, which matches the one-second pipe tweens
    /// that start it.
    /// </summary>
    IEnumerator stopS()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("pS").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Handler for onbtn1, which switches the almond machine. The first press (flag2 true) lowers
    /// pipe1 and starts pouring. A later press stops every tween, sound and particle that
    /// pouralmond started and raises the pipe.
    /// </summary>
    public void on_almondmac()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        // onbtn1 is re-enabled only by MoveHand1, either from moveSeeds or from Update once
        // blackLayer has faded in.
        GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.flag2)
        {
            GameManager.Instance.flag2 = false;
            GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().sprite = off;
            iTween.MoveTo(GameObject.Find("pipe1"), iTween.Hash("y", -1.53f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pS").GetComponent<AudioSource>().Play();
            StartCoroutine("stopS");
            // The hand moves straight on to onbtn3 so the peanut machine can be switched on while
            // the almond one runs.
            StartCoroutine("MoveHand2");
            StartCoroutine("pouralmond");
        }
        else
        {
            Debug.Log("han na bolo");
            GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            // iTween.Stop ends all tweens on each object, including the looping ones that would
            // otherwise run forever.
            iTween.Stop(GameObject.Find("almond4"));
            GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().sprite = on;
            iTween.Stop(GameObject.Find("wh1"));
            iTween.Stop(GameObject.Find("wh2"));
            iTween.Stop(GameObject.Find("almond1"));
            GameObject.Find("macS").GetComponent<AudioSource>().Stop();
            GameObject.Find("almondpar").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("whS").GetComponent<AudioSource>().Stop();
            GameObject.Find("spay").GetComponent<SpriteRenderer>().enabled = false;
            // -0.88 is the raised position that -1.53 in the start branch lowered from.
            iTween.MoveTo(GameObject.Find("pipe1"), iTween.Hash("y", -0.88f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pS").GetComponent<AudioSource>().Play();
            StartCoroutine("stopS");
        }
    }
    /// <summary>
    /// Drives the pista machine on a fixed timeline: shake and first shower at 1 s, second shower
    /// and sound at 2 s, then water scales up for 10 s from 4 s, then sparkle at 14 s. After 2 more
    /// seconds MoveHand3 re-enables onbtn2, so the pista machine can be switched off only about
    /// 16.2 s after switching it on.
    /// </summary>
    IEnumerator pourpista()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("macS").GetComponent<AudioSource>().Play();
        // A 10000-second shake is in effect endless; on_pistamac's stop branch ends it with
        // iTween.Stop.
        iTween.ShakeRotation(GameObject.Find("pista1"), iTween.Hash("amount", new Vector3(3, 3, 3), "time", 10000f, "islocal",true, "easetype", iTween.EaseType.spring));
        GameObject.Find("shower1").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1f);
        GameObject.Find("shower").GetComponent<ParticleSystem>().Play();
        GameObject.Find("waterS").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("water"), iTween.Hash("x", 1f, "y", 1f, "time", 10f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(10f);
        GameObject.Find("spi").GetComponent<ParticleSystem>().Play();
        GameObject.Find("parS").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        StartCoroutine("MoveHand3");
    }
    /// <summary>
    /// Starts the almond effects in stages. At 3.1 s (1 + 1 + 0.1 + 1) it sets fg4, which makes
    /// Update fade in blackLayer.
    /// </summary>
    IEnumerator pouralmond()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("macS").GetComponent<AudioSource>().Play();
        // The shake runs until on_almondmac's stop branch calls iTween.Stop on almond1.
        iTween.ShakeRotation(GameObject.Find("almond1"), iTween.Hash("amount", new Vector3(5, 5, 5), "time", 10000f, "islocal", true, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(1f);
        GameObject.Find("almond4").GetComponent<SpriteRenderer>().enabled = true;
        // A near-zero time snaps almond4 to full scale before it is looped back down to zero
        // below.
        iTween.ScaleTo(GameObject.Find("almond4"), iTween.Hash("x", 1f, "y", 1f, "time", 0.0001f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.1f);
        iTween.RotateBy(GameObject.Find("wh1"), iTween.Hash("z", 45f, "speed", 80f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(GameObject.Find("wh2"), iTween.Hash("z", -45f, "speed", 80f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        // Loops almond4 from full size to nothing every 2 s.
        iTween.ScaleTo(GameObject.Find("almond4"), iTween.Hash("x", 0f, "y", 0f, "time",2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.ScaleTo(GameObject.Find("spay"), iTween.Hash("x", 0.4f, "y", 0.2f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("almondpar").GetComponent<ParticleSystem>().Play();
        GameObject.Find("whS").GetComponent<AudioSource>().Play();
        GameManager.Instance.fg4 = true;
        yield return new WaitForSeconds(10f);
    }
    /// <summary>
    /// Handler for onbtn3, which switches the peanut machine. It mirrors on_almondmac. The stop
    /// branch also plays txt1 and moves the hand to onbtn2, the pista machine.
    /// </summary>
    public void on_peanutmac()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        // onbtn3 is re-enabled only by MoveHand2, either right after the almond machine starts or
        // from Update after saltLayer has faded in.
        GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.flag4)
        {
            GameManager.Instance.flag4 = false;
            GameObject.Find("Hit5").GetComponent<ParticleSystem>().Play();
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            GameObject.Find("onbtn3").GetComponent<SpriteRenderer>().sprite = off;
            iTween.MoveTo(GameObject.Find("pipe3"), iTween.Hash("y", -1.53f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pS").GetComponent<AudioSource>().Play();
            StartCoroutine("stopS");
            StartCoroutine("pourpeanut");
 
        }
        else
        {
            GameObject.Find("Hit6").GetComponent<ParticleSystem>().Play();
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            iTween.Stop(GameObject.Find("pea4"));
            GameObject.Find("onbtn3").GetComponent<SpriteRenderer>().sprite = on;
            iTween.Stop(GameObject.Find("wh5"));
            iTween.Stop(GameObject.Find("wh6"));
            iTween.Stop(GameObject.Find("pea1"));
            GameObject.Find("macS").GetComponent<AudioSource>().Stop();
            GameObject.Find("peapar").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("whS").GetComponent<AudioSource>().Stop();
            GameObject.Find("spay2").GetComponent<SpriteRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("pipe3"), iTween.Hash("y", -0.88f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pS").GetComponent<AudioSource>().Play();
            StartCoroutine("stopS");
            GameObject.Find("txt1").GetComponent<AudioSource>().Play();
            StartCoroutine("MoveHand3");
        }
    }
    /// <summary>
    /// Same staged timeline as pouralmond, on the peanut objects, but pea4 starts at half scale and
    /// its shrink loop lasts 10 s. At 3.1 s it sets fg5 for the saltLayer fade in Update.
    /// </summary>
    IEnumerator pourpeanut()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("macS").GetComponent<AudioSource>().Play();
        iTween.ShakeRotation(GameObject.Find("pea1"), iTween.Hash("amount", new Vector3(3, 3, 3), "time", 10000f, "islocal",true, "easetype", iTween.EaseType.spring));
        yield return new WaitForSeconds(1f);
        GameObject.Find("pea4").GetComponent<SpriteRenderer>().enabled = true;
        iTween.ScaleTo(GameObject.Find("pea4"), iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.0001f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.1f);
        iTween.RotateBy(GameObject.Find("wh5"), iTween.Hash("z", 45f, "speed", 80f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(GameObject.Find("wh6"), iTween.Hash("z", -45f, "speed", 80f, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("pea4"), iTween.Hash("x", 0f, "y", 0f, "time", 10f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        iTween.ScaleTo(GameObject.Find("spay2"), iTween.Hash("x", 0.4f, "y", 0.3f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("peapar").GetComponent<ParticleSystem>().Play();
        GameObject.Find("whS").GetComponent<AudioSource>().Play();
        GameManager.Instance.fg5 = true;
        yield return new WaitForSeconds(10f);
    }
    /// <summary>
    /// Handler for onbtn2, which switches the pista machine. The first press pours. The second
    /// press stops pouring and starts moveMachine, which brings in the mixer.
    /// </summary>
    public void on_pistamac()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.flag3)
        {
            GameManager.Instance.flag3 = false;
            GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            GameObject.Find("onbtn2").GetComponent<SpriteRenderer>().sprite = off;
            iTween.MoveTo(GameObject.Find("pipe2"), iTween.Hash("y", -1.53f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pS").GetComponent<AudioSource>().Play();
            StartCoroutine("stopS");
            StartCoroutine("pourpista");
            
        }
        else
        {     
            GameObject.Find("Hit4").GetComponent<ParticleSystem>().Play();
            GameObject.Find("click").GetComponent<AudioSource>().Play();
            GameObject.Find("onbtn2").GetComponent<SpriteRenderer>().sprite = on;
            iTween.Stop(GameObject.Find("pista1"));
            GameObject.Find("macS").GetComponent<AudioSource>().Stop();
            GameObject.Find("shower").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("shower1").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("waterS").GetComponent<AudioSource>().Stop();
            // The water's Animator is switched off, but its ScaleTo from pourpista is not stopped
            // here.
            GameObject.Find("water").GetComponent<Animator>().enabled = false;
            iTween.MoveTo(GameObject.Find("pipe2"), iTween.Hash("y",-0.88f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pS").GetComponent<AudioSource>().Play();
            StartCoroutine("stopS");
            StartCoroutine("moveMachine");
        }
    }
    /// <summary>
    /// Slides the three machines out to the right over 4 s, and from 2 s slides mixmac1 in for 4 s.
    /// At 6 s the machine sound stops, on1 is enabled and the hand points at it.
    /// </summary>
    IEnumerator moveMachine()
    {
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("Almondmac"), iTween.Hash("x", 6.66f, "y", 2.1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("pistamac"), iTween.Hash("x", 8.46f, "y", 2.1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("peanutmac"), iTween.Hash("x", 10.21f, "y", 2.1f, "islocal", true, "time", 4f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("mixmac1"), iTween.Hash("x", 0.39f, "y", 2.82f, "islocal", true, "time",4f, "easetype", iTween.EaseType.linear));
        GameObject.Find("macS").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4f);
        GameObject.Find("macS").GetComponent<AudioSource>().Stop();
        GameObject.Find("on1").GetComponent<tk2dButton>().enabled = true;
        // Near-zero time and delay make this rotation effectively instant; MoveHand4 later turns
        // the hand back to 0.
        iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -135f, "time", 0.00001f, "delay", 0.000001f, "easetype", iTween.EaseType.linear));
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(-1.19f, 1.81f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("txt2").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Handler for on1, the mixer switch. The first press (fg2 true) lowers rod1 and runs
    /// onMixMac1. The second press raises the rod, stops the animators and sound, and moves on to
    /// the valve.
    /// </summary>
    public void mixMac1()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        // on1 comes back only when the fg6 stage in Update completes, so the mixer can be stopped
        // only after all three layer fades have finished.
        GameObject.Find("on1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Hit3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        if (GameManager.Instance.fg2)
        {
            GameManager.Instance.fg2 = false;
            GameObject.Find("on1").GetComponent<SpriteRenderer>().sprite = off2;
            iTween.MoveTo(GameObject.Find("rod1"), iTween.Hash("y", -1.17f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pS").GetComponent<AudioSource>().Play();
            StartCoroutine("onMixMac1");
        }
        else
        {
            GameObject.Find("on1").GetComponent<SpriteRenderer>().sprite = on2;
            iTween.MoveTo(GameObject.Find("rod1"), iTween.Hash("y", 1.32f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("grinder").GetComponent<Animator>().enabled = false;

            GameObject.Find("gS").GetComponent<AudioSource>().Stop();
            GameObject.Find("water").GetComponent<Animator>().enabled = false;
            GameObject.Find("t1layer").GetComponent<Animator>().enabled = false;
            GameObject.Find("t2layer").GetComponent<Animator>().enabled = false;
            GameObject.Find("t3layer").GetComponent<Animator>().enabled = false;
            StartCoroutine("MoveHand4");
        }
    }
    /// <summary>
    /// Grinds for a while and then scatters mixer pieces. count is reused here as a countdown of 14
    /// per batch, and the seed feed no longer uses it at this point.
    /// </summary>
    IEnumerator onMixMac1()
    {
        GameManager.Instance.count = 14;
        
        yield return new WaitForSeconds(2f);
        GameObject.Find("pS").GetComponent<AudioSource>().Stop();
        
        GameObject.Find("grinder").GetComponent<Animator>().enabled = true;
        GameObject.Find("water").GetComponent<Animator>().enabled = true;
        GameObject.Find("gS").GetComponent<AudioSource>().Play();
        // Each pass activates t_slice[i] and sends it to a random point, ping-ponging every 10 s,
        // while count is positive. When count reaches zero that index is skipped and count is
        // reset. Starting from 14, indices 0 to 13 activate, 14 is skipped, and so on, so 14, 29,
        // 44 and 59 stay untouched and 56 pieces move.
        for (int i=0;i<60;i++)
        {
            Debug.Log("In Loop12345");
            if(GameManager.Instance.count > 0)
            {
                p1 = UnityEngine.Random.Range(-1.97f, 2.5f);
                p2 = UnityEngine.Random.Range(-2.07f, -0.46f);
                t_slice[i].SetActive(true);
                iTween.MoveTo(t_slice[i], iTween.Hash("x", p1, "y", p2, "time", 10f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                GameManager.Instance.count -= 1;
               
            }
            else
            {
                // This pass only resets the batch; t_slice[i] is neither activated nor moved.
                GameManager.Instance.count = 14;
            }
        }
        // The first 15 seeds are hidden once the pieces have been scattered.
        for (int i = 0; i < 15; i++)
        {
            seed2[i].SetActive(false);
        }
        // Clearing fg1 starts the first fade stage in Update, which chains through fg3 and fg6.
        GameManager.Instance.fg1 = false;
    }
    /// <summary>
    /// Handler for the valve button. The first press (fg7 true) opens it and drains the mixer. The
    /// second press closes it and reveals the next button.
    /// </summary>
    public void KetcupInPipe()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("val").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        if (GameManager.Instance.fg7)
        {
            GameManager.Instance.fg7 = false;
            iTween.RotateTo(GameObject.Find("val"), iTween.Hash("z", 0f, "time", 0.1f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("EmptyBox");
        }
        else
        {
            iTween.RotateTo(GameObject.Find("val"), iTween.Hash("z", 90f, "time", 0.1f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("moveNext");
        }
    }
    /// <summary>
    /// choc1 stretches to three times its height over 2 s, then t3layer flattens to zero height
    /// over 3 s. MoveHand4 then re-enables the valve for its second press, about 5.4 s after the
    /// first.
    /// </summary>
    IEnumerator EmptyBox()
    {
        yield return new WaitForSeconds(0.2f);
        iTween.ScaleTo(GameObject.Find("choc1"), iTween.Hash("x", 1f, "y", 3f, "time", 2f, "easetype", iTween.EaseType.linear));
        GameObject.Find("pS").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("t3layer"), iTween.Hash("x", 1f, "y", 0f, "time", 3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3f);
        GameObject.Find("pS").GetComponent<AudioSource>().Stop();
        StartCoroutine("MoveHand4");
    }
    /// <summary>
    /// Plays the sparkle and sound, and one second later bounces the next button down into view.
    /// </summary>
    IEnumerator moveNext()
    {
        GameObject.Find("parS").GetComponent<AudioSource>().Play();
        GameObject.Find("spi").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(1f);
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 1.27f, "islocal", true, "time",2f, "easetype", iTween.EaseType.easeOutBounce));
    }
    /// <summary>
    /// MoveHand1 to MoveHand4 each wait 0.2 s, show the pulsing hand at a fixed spot and enable one
    /// button. Here that button is onbtn1, the almond machine.
    /// </summary>
    IEnumerator MoveHand1()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(-1.42f, 1.63f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("onbtn1").GetComponent<tk2dButton>().enabled = true;
    }
    /// <summary>
    /// Points at and enables onbtn3, the peanut machine.
    /// </summary>
    IEnumerator MoveHand2()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(2.17f, 1.63f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("onbtn3").GetComponent<tk2dButton>().enabled = true;
    }
    /// <summary>
    /// Points at and enables onbtn2, the pista machine.
    /// </summary>
    IEnumerator MoveHand3()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(0.4f, 1.63f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("onbtn2").GetComponent<tk2dButton>().enabled = true;
    }
    /// <summary>
    /// Resets the hand rotation left from pointing at on1, then points at and enables the valve.
    /// </summary>
    IEnumerator MoveHand4()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", 0f, "time", 0.0001f, "delay", 0.00001f, "easetype", iTween.EaseType.linear));
        GameObject.Find("hand").transform.localPosition = new Vector3(4.26f, -1.52f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("val").GetComponent<tk2dButton>().enabled = true;
    }

    public void next()
    {
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        // The target scene number is stored on LoadingScene before the loading scene itself is
        // loaded.
        LoadingScene.SceneNumber = 7;
        SceneManager.LoadScene("LoadingScene");

    }
    /// <summary>
    /// Runs the frame-by-frame fades. Each branch changes alpha by 0.002 per frame, so a fade
    /// counts frames and not seconds. From 0, alpha passes 0.9 after about 451 frames, which is
    /// about 7.5 s at 60 fps.
    /// </summary>
    void Update()
    {
        if (GameManager.Instance.fg4)
        {
            // blackLayer brightens while fg4 is set. Only the alpha changes; RGB is forced to
            // white.
            GameObject.Find("blackLayer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("blackLayer").GetComponent<SpriteRenderer>().color.a+0.002f);
            // The hand returns to onbtn1 only once the layer is visible and onbtn3 shows off,
            // which means the peanut machine has been switched on. Until then the fade keeps
            // adding alpha every frame.
            if (GameObject.Find("blackLayer").GetComponent<SpriteRenderer>().color.a > 0.9f && GameObject.Find("onbtn3").GetComponent<SpriteRenderer>().sprite == off)
            {
                GameManager.Instance.fg4 = false;
                StartCoroutine("MoveHand1");
            }
        }
        if (GameManager.Instance.fg5)
        {
            GameObject.Find("saltLayer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("saltLayer").GetComponent<SpriteRenderer>().color.a + 0.002f);
            // Waits for onbtn1 to show on again, which means the almond machine has been switched
            // off, before sending the hand to onbtn3 so the peanut machine can be stopped.
            if (GameObject.Find("saltLayer").GetComponent<SpriteRenderer>().color.a > 0.9f &&GameObject.Find("onbtn1").GetComponent<SpriteRenderer>().sprite == on)
            {
                GameManager.Instance.fg5 = false;
                StartCoroutine("MoveHand2");
            }
        }
        // Stage one, started by onMixMac1: t1layer fades in while the water and every mixer piece
        // fade out.
        if (!GameManager.Instance.fg1)
        {
            GameObject.Find("t1layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t1layer").GetComponent<SpriteRenderer>().color.a + 0.002f);
            GameObject.Find("water").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("water").GetComponent<SpriteRenderer>().color.a - 0.002f);
            // All 60 pieces are faded, including the four onMixMac1 never activated.
            for (int i = 0; i < 60; i++)
            {
                t_slice[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, t_slice[i].GetComponent<SpriteRenderer>().color.a - 0.002f);
            }
            // The stage ends only when t1layer is above 0.9 and water has reached 0. Ending it
            // sets fg1 back and clears fg3, which starts stage two.
            if (GameObject.Find("t1layer").GetComponent<SpriteRenderer>().color.a > 0.9f)
            {
                if (GameObject.Find("water").GetComponent<SpriteRenderer>().color.a <= 0.0f)
                {

                    Debug.Log("t1 ......");
                    GameManager.Instance.fg1 = true;
                    GameManager.Instance.fg3 = false;

                }
            }
        }
        // Stage two: the t1 sprites fade out and the t2 sprites fade in. t2layer must reach 1 and
        // t1layer 0 before fg6 is cleared for stage three.
        if (!GameManager.Instance.fg3)
        {
            GameObject.Find("t1layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t1layer").GetComponent<SpriteRenderer>().color.a - 0.002f);
            GameObject.Find("t1front").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t1front").GetComponent<SpriteRenderer>().color.a - 0.002f);
            GameObject.Find("t2layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t2layer").GetComponent<SpriteRenderer>().color.a + 0.002f);
            GameObject.Find("t2front").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t2front").GetComponent<SpriteRenderer>().color.a + 0.002f);
            if (GameObject.Find("t2layer").GetComponent<SpriteRenderer>().color.a >= 1)
            {
                if (GameObject.Find("t1layer").GetComponent<SpriteRenderer>().color.a <= 0.0f)
                {

                    Debug.Log("t2 ......");
                    GameManager.Instance.fg3 = true;
                    GameManager.Instance.fg6 = false;
                }
            }
        }
        // Stage three: the t2 sprites fade out and the t3 sprites fade in. Completing it sets fg6,
        // so this block runs its finish once.
        if (!GameManager.Instance.fg6)
        {
            GameObject.Find("t2layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t2layer").GetComponent<SpriteRenderer>().color.a - 0.002f);
            GameObject.Find("t2front").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t2front").GetComponent<SpriteRenderer>().color.a - 0.002f);
            GameObject.Find("t3layer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t3layer").GetComponent<SpriteRenderer>().color.a + 0.002f);
            GameObject.Find("t3front").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("t3front").GetComponent<SpriteRenderer>().color.a + 0.002f);
            if (GameObject.Find("t3layer").GetComponent<SpriteRenderer>().color.a >= 1)
            {
                if (GameObject.Find("t2layer").GetComponent<SpriteRenderer>().color.a <= 0.0f)
                {

                    Debug.Log("t3 ......");
                    GameManager.Instance.fg6 = true;

                    // Re-enables the mixer switch and points the hand at it, which allows the
                    // second on1 press in mixMac1.
                    GameObject.Find("on1").GetComponent<tk2dButton>().enabled = true;
                    iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -135f, "time", 0.1f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
                    GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
                    GameObject.Find("hand").transform.localPosition = new Vector3(-1.19f, 1.81f);
                    iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

                }
            }
        }
    }
}
