/*
 * Places boxes on a truck when they collide with an object tagged "empty", keeping the count in
 * the shared GameManager singleton. Each accepted box is locked, parented to the truck and
 * positioned from pos by that count, and while inc is between 1 and 4 another box is unlocked.
 * After five placements with inc at 0, it plays effects, drives the truck off and brings in the
 * next object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class box_collider : MonoBehaviour
{
    /// <summary>
    /// Truck-local slots indexed by GameManager.Instance.countl1. Boxes are placed at counts 0
    /// through 4, so pos needs at least five entries or the lookup throws.
    /// </summary>
    public Vector3[] pos;
    void Start()
    {
    }

    void Update()
    {
       
    }
    /// <summary>
    /// Unity runs this collision message as a coroutine because it returns IEnumerator. The waits
    /// pause only this call, and each collision starts its own instance on the same shared
    /// counters.
    /// </summary>
    IEnumerator OnCollisionEnter(Collision col)
    {


        if (gameObject.transform.tag == "empty" && col.transform.tag == "box")
        {
            Debug.Log("c: " + GameManager.Instance.inc);
            if (GameManager.Instance.countl1 <= 4)
            {

                GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
                GameObject.Find("click").GetComponent<AudioSource>().Play();
                col.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;
                iTween.ScaleTo(col.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.01f, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.Stop(GameObject.Find("hand13"));
                GameObject.Find("hand13").GetComponent<SpriteRenderer>().enabled = false;
                // Disabling the collider and removing Drag keep the placed box from being dragged
                // again or raising further collisions.
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.transform.parent = GameObject.Find("truck").transform;
                col.gameObject.transform.localPosition = pos[GameManager.Instance.countl1];
                GameManager.Instance.countl1++;
                Debug.Log("d: " + GameManager.Instance.countl1);
                // inc counts down the boxes still to unlock. For example, if inc is 4 when the
                // first box lands, box4 is enabled and pulsed and inc becomes 3. After four
                // placements inc is 0, so the fifth unlocks nothing and lets the ending run.
                if (GameManager.Instance.inc >= 1 && GameManager.Instance.inc <= 4)
                {
                    GameObject.Find("box" + GameManager.Instance.inc).GetComponent<BoxCollider>().enabled = true;
                    iTween.ScaleTo(GameObject.Find("box" + GameManager.Instance.inc), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                    GameManager.Instance.inc--;
                    yield return new WaitForSeconds(1f);
                }
            }
            // The check runs after the placement in the same call, so the collision that brings
            // countl1 to 5 also starts the ending.
            if (GameManager.Instance.countl1 == 5 && GameManager.Instance.inc == 0)
            {

                Debug.Log("lets go");
                GameObject.Find("sp").GetComponent<ParticleSystem>().Play();
                GameObject.Find("parS").GetComponent<AudioSource>().Play();
                yield return new WaitForSeconds(1.5f);
                iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x", 11.38f, "y", -0.28f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.RotateBy(GameObject.Find("truck2"), iTween.Hash("z", 100f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                iTween.RotateBy(GameObject.Find("truck3"), iTween.Hash("z", 100f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                iTween.RotateBy(GameObject.Find("truck4"), iTween.Hash("z", 100f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                iTween.RotateBy(GameObject.Find("truck5"), iTween.Hash("z", 100f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                GameObject.Find("truckS").GetComponent<AudioSource>().Play();
                yield return new WaitForSeconds(1.5f);
                GameObject.Find("truckS").GetComponent<AudioSource>().Stop();
                iTween.MoveTo(GameObject.Find("next"), iTween.Hash("y", 1.49f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
            }
        }


    }
}
