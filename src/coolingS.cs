/*
 * Runs a guided valve sequence that fills three containers, steams them, drains them through pipes
 * and then offers a scene change. The handN and MoveHand coroutines move a pointing hand to the
 * next control and enable that control's tk2dButton. Each click handler disables its own button,
 * so a control is clickable from when the hand points at it until it is pressed. Each handler uses
 * a GameManager flag to tell a first press, which opens and starts a coroutine, from a second
 * press, which closes. Start resets those flags, and Update polls flag2 to fade the steam in and
 * then swap the container sprites.
 */
using System.Collections;
using System.Collections.Generic;
using PrivedexLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class coolingS : MonoBehaviour
{
    /// <summary>
    /// OnSteamer puts off on onbtn after the first press and on after the second.
    /// </summary>
    public Sprite off;
    public Sprite on;
    /// <summary>
    /// Update assigns these once the steam has faded in: onion1 to choclate1, chili1 to choclate2
    /// and garlic1 to choclate3.
    /// </summary>
    public Sprite onion1;
    public Sprite garlic1;
    public Sprite chili1;
    // Use this for initialization
    void Start()
    {
        // Requests a top-centre banner ad. The banner object moves down to y 0.83 over 1 s, and a
        // second move back up to y 4.18 is delayed by 2 s.
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.TopCenter);
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        iTween.MoveTo(GameObject.Find("banner"), iTween.Hash("y", 4.18f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));

        // The flags are reset here because they live on the shared GameManager rather than on this
        // component. A true fgN or flag means that control's next press is its opening press, and
        // flag2 false keeps the Update fade idle.
        GameManager.Instance.fg1 = true;
        GameManager.Instance.fg2 = true;
        GameManager.Instance.fg3 = true;
        GameManager.Instance.fg4 = true;
        GameManager.Instance.fg5 = true;
        GameManager.Instance.fg6 = true;
        GameManager.Instance.flag = true;
        GameManager.Instance.flag2 = false;
        // Coroutines are started by name string, so renaming any of these methods without changing
        // the strings stops that step from running.
        StartCoroutine("hand1");
    }
    /// <summary>
    /// hand1, hand2 and hand3 point at val1, val1a and val1b in turn. Each waits 0.5 s, enables
    /// that valve's button, places the hand at a fixed local position and starts an endless
    /// ping-pong pulse to 1.2 scale.
    /// </summary>
    IEnumerator hand1()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("val1").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(-3.73f, 1.81f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

    }
    IEnumerator hand2()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("val1a").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(0.16f, 1.81f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
    IEnumerator hand3()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("val1b").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(3.55f, 1.72f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
    /// <summary>
    /// Points at onbtn and rotates the hand to -135 degrees. None of the handN coroutines here
    /// rotate it back.
    /// </summary>
    IEnumerator MoveHand()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -135f, "time", 0.001f, "delay", 0.001f, "easetype", iTween.EaseType.linear));
        GameObject.Find("hand").transform.localPosition = new Vector3(-3.2f, 2.1f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
    /// <summary>
    /// The first press (fg1 true) turns val1 to z 0 and starts FillBox1. The second press comes
    /// after FillBox3 restarts hand1; it turns val1 back to 90 and stops pour_choc1. Both branches
    /// lead to val1a, so the valves are closed in the order they were opened.
    /// </summary>
    public void openval1()
    {
        GameObject.Find("click2").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("val1").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.fg1)
        {
            GameManager.Instance.fg1 = false;
            iTween.RotateTo(GameObject.Find("val1"), iTween.Hash("z", 0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear)); StartCoroutine("hand2");
            StartCoroutine("FillBox1");
        }
        else
        {
            iTween.RotateTo(GameObject.Find("val1"), iTween.Hash("z", 90f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pour_choc1").GetComponent<ParticleSystem>().Stop();
            StartCoroutine("hand2");
        }
    }
    /// <summary>
    /// Timed by waits: c1 grows at 0.5 s, c1a narrows at 2.5 s, pour_choc1 and liqS start at 3.5 s,
    /// and choclate1 scales up from 5.5 s over 5 s, ending at 10.5 s.
    /// </summary>
    IEnumerator FillBox1()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("c1"), iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("c1a"), iTween.Hash("x", 0.1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("pour_choc1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("liqS").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("choclate1"), iTween.Hash("x", 1f, "y", 1f, "time", 5f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(5f);
    }
    public void openval3()
    {
        GameObject.Find("click2").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("val1a").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.fg2)
        {
            GameManager.Instance.fg2 = false;
            iTween.RotateTo(GameObject.Find("val1a"), iTween.Hash("z", 0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear)); StartCoroutine("hand3");
            StartCoroutine("FillBox2");
        }
        else
        {
            iTween.RotateTo(GameObject.Find("val1a"), iTween.Hash("z", 90f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pour_choc2").GetComponent<ParticleSystem>().Stop();
            StartCoroutine("hand3");
        }
    }
    /// <summary>
    /// Same timing as FillBox1, using c3, c3a, pour_choc2 and choclate2 with different target
    /// widths.
    /// </summary>
    IEnumerator FillBox2()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("c3"), iTween.Hash("x", 1.1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("c3a"), iTween.Hash("x", 0.25f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("pour_choc2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("liqS").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("choclate2"), iTween.Hash("x", 1f, "y", 1f, "time", 5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
    }
    /// <summary>
    /// Unlike the first two valves, the first press moves no hand. The hand returns to val1 only
    /// when FillBox3 finishes, after 0.5 + 2 + 1 + 2 + 5 = 10.5 s. The second press also stops the
    /// shared liqS sound and leads to onbtn through MoveHand.
    /// </summary>
    public void openval5()
    {
        GameObject.Find("click2").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("val1b").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.fg3)
        {
            GameManager.Instance.fg3 = false;
            iTween.RotateTo(GameObject.Find("val1b"), iTween.Hash("z", 0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("FillBox3");
        }
        else
        {
            iTween.RotateTo(GameObject.Find("val1b"), iTween.Hash("z", 90f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("pour_choc3").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("liqS").GetComponent<AudioSource>().Stop();
            StartCoroutine("MoveHand");
        }
    }
    IEnumerator FillBox3()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("c5"), iTween.Hash("x", 1.7f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("c5a"), iTween.Hash("x", 0.35f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject.Find("pour_choc3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("liqS").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(GameObject.Find("choclate3"), iTween.Hash("x", 1f, "y", 1f, "time", 5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
        StartCoroutine("hand1");
    }
    /// <summary>
    /// flag separates the first press, which raises the steamer and starts steam, sound, light and
    /// coolChoc, from the second, which reverses these and sends the hand to val2 through hand4.
    /// onbtn stays disabled between the presses until Update re-enables it after the fade, so the
    /// second press cannot come before the steam is visible.
    /// </summary>
    public void OnSteamer()
    {
        GameObject.Find("click2").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.flag)
        {
            GameManager.Instance.flag = false;
            GameObject.Find("Hit1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("parS").GetComponent<AudioSource>().Play();
            GameObject.Find("onbtn").GetComponent<SpriteRenderer>().sprite = off;
            iTween.MoveTo(GameObject.Find("steamer"), iTween.Hash("x", 0.21f, "y", 2.6f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("Steam").GetComponent<ParticleSystem>().Play();
            GameObject.Find("macS").GetComponent<AudioSource>().Play();
            GameObject.Find("light").GetComponent<SpriteRenderer>().enabled = true;
            StartCoroutine("coolChoc");
        }
        else
        {
            GameObject.Find("Hit2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("parS").GetComponent<AudioSource>().Play();
            GameObject.Find("onbtn").GetComponent<SpriteRenderer>().sprite = on;
            GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("light").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("macS").GetComponent<AudioSource>().Stop();
            iTween.MoveTo(GameObject.Find("steamer"), iTween.Hash("x", 0.41f, "y", 4.88f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("hand4");
        }
    }
    IEnumerator hand4()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("val2").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(-3.84f, -1.88f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

    }
    IEnumerator hand5()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("val2a").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(-0.5f, -2.11f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
    IEnumerator hand6()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("val2b").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand").transform.localPosition = new Vector3(3.14f, -2.07f);
        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
    /// <summary>
    /// Delays the fade by 3 s. Setting flag2 is what makes Update begin raising the steam alpha.
    /// </summary>
    IEnumerator coolChoc()
    {
        yield return new WaitForSeconds(3f);
        GameManager.Instance.flag2 = true;

    }
    /// <summary>
    /// The pipes follow the valve pattern in the order val2, val2a, val2b. The first presses of
    /// openPipe2 and openPipe4 move the hand on. openPipe6's first press waits for EmptyBox3 to
    /// send the hand back to val2 for the closing round. Its second press plays spi and bounces
    /// next down to y 1.13.
    /// </summary>
    public void openPipe6()
    {
        GameObject.Find("click2").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("val2b").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.fg6)
        {
            GameManager.Instance.fg6 = false;
            iTween.RotateTo(GameObject.Find("val2b"), iTween.Hash("z", 0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("FillPipe6");
        }
        else
        {
            iTween.RotateTo(GameObject.Find("val2b"), iTween.Hash("z", 90f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            GameObject.Find("spi").GetComponent<ParticleSystem>().Play();
            GameObject.Find("parS").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 1.13f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.easeOutBounce));
        }
    }
    public void openPipe4()
    {
        GameObject.Find("click2").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("val2a").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.fg5)
        {
            GameManager.Instance.fg5 = false;
            iTween.RotateTo(GameObject.Find("val2a"), iTween.Hash("z", 0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("hand6");
            StartCoroutine("FillPipe4");
        }
        else
        {
            iTween.RotateTo(GameObject.Find("val2a"), iTween.Hash("z", 90f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("hand6");
        }
    }
    /// <summary>
    /// fg4 selects open or close, and both paths send the hand to val2a.
    /// </summary>
    public void openPipe2()
    {
        GameObject.Find("click2").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("val2").GetComponent<tk2dButton>().enabled = false;
        if (GameManager.Instance.fg4)
        {
            GameManager.Instance.fg4 = false;
            iTween.RotateTo(GameObject.Find("val2"), iTween.Hash("z", 0f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("hand5");
            StartCoroutine("FillPipe2");
        }
        else
        {
            iTween.RotateTo(GameObject.Find("val2"), iTween.Hash("z", 90f, "time", 0.2f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
            StartCoroutine("hand5");
        }
    }
    /// <summary>
    /// After 0.5 s c6a narrows over 1 s. c6 then starts its 2 s scale, and EmptyBox3 starts at the
    /// same moment instead of after it.
    /// </summary>
    IEnumerator FillPipe6()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("c6a"), iTween.Hash("x", 0.26f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(GameObject.Find("c6"), iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        StartCoroutine("EmptyBox3");
    }
    /// <summary>
    /// Pipes map to containers this way: FillPipe2 drains choclate1, FillPipe4 drains choclate2 and
    /// FillPipe6 drains choclate3.
    /// </summary>
    IEnumerator FillPipe2()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("c2a"), iTween.Hash("x", 0.46f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(GameObject.Find("c2"), iTween.Hash("x", 2f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        StartCoroutine("EmptyBox1");
    }
    IEnumerator FillPipe4()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("c4a"), iTween.Hash("x", 0.38f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(GameObject.Find("c4"), iTween.Hash("x", 1.2f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        StartCoroutine("EmptyBox2");
    }
    /// <summary>
    /// Flattens the container to y scale 0 over 5 s. Only EmptyBox3 continues afterwards, sending
    /// the hand to val2 to begin the closing round of pipes.
    /// </summary>
    IEnumerator EmptyBox1()
    {
        iTween.ScaleTo(GameObject.Find("choclate1"), iTween.Hash("x", 1f, "y", 0f, "time", 5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
    }
    IEnumerator EmptyBox2()
    {
        iTween.ScaleTo(GameObject.Find("choclate2"), iTween.Hash("x", 1f, "y", 0f, "time", 5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
    }
    IEnumerator EmptyBox3()
    {
        iTween.ScaleTo(GameObject.Find("choclate3"), iTween.Hash("x", 1f, "y", 0f, "time", 5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
        StartCoroutine("hand4");
    }
    public void next()
    {
        GameObject.Find("click").GetComponent<AudioSource>().Play();
        // SceneNumber is written before LoadScene so it is already set when LoadingScene starts.
        LoadingScene.SceneNumber = 9;
        SceneManager.LoadScene("LoadingScene");
    }
    // Update is called once per frame
    void Update()
    {
        // Runs each frame while flag2 is true. Every steam sprite gains 0.002 alpha per frame and
        // has its RGB forced to white. From alpha 0, passing 0.9 takes 451 frames, about 7.5 s at
        // 60 fps, so the fade length depends on frame rate.
        if (GameManager.Instance.flag2==true)
        {
            GameObject.Find("steam1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("steam1").GetComponent<SpriteRenderer>().color.a + 0.002f);
            GameObject.Find("steam2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("steam2").GetComponent<SpriteRenderer>().color.a + 0.002f);
            GameObject.Find("steam3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("steam3").GetComponent<SpriteRenderer>().color.a + 0.002f);
            // All three sprites must pass 0.9. Clearing flag2 inside stops the fade and makes this
            // block run once. It then swaps the sprites and re-enables onbtn with the hand
            // pointing at it for the steamer's second press.
            if (GameObject.Find("steam1").GetComponent<SpriteRenderer>().color.a>0.9f)
            {
                if (GameObject.Find("steam2").GetComponent<SpriteRenderer>().color.a > 0.9f)
                {
                    if (GameObject.Find("steam3").GetComponent<SpriteRenderer>().color.a > 0.9f)
                    {
                        Debug.Log("abcccc");
                        GameManager.Instance.flag2 = false;
                        GameObject.Find("choclate1").GetComponent<SpriteRenderer>().sprite = onion1;
                        GameObject.Find("choclate2").GetComponent<SpriteRenderer>().sprite = chili1;
                        GameObject.Find("choclate3").GetComponent<SpriteRenderer>().sprite = garlic1;
                        GameObject.Find("onbtn").GetComponent<tk2dButton>().enabled = true;
                        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
                        iTween.RotateTo(GameObject.Find("hand"), iTween.Hash("z", -135f, "time", 0.001f, "delay", 0.001f, "easetype", iTween.EaseType.linear));
                        GameObject.Find("hand").transform.localPosition = new Vector3(-3.2f, -0.3f);
                        iTween.ScaleTo(GameObject.Find("hand"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.2f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                    }
                }

            }
        }
    }
}
