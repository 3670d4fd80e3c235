/*
 * Each particle hit on a fertilizer-tagged object enlarges it, makes its collider a trigger and
 * adds 0.004 to Image; about 213 hits fill an empty bar past the 0.85 that scene_1 watches.
 */
using UnityEngine;
using UnityEngine.UI;
    public class particle_trigger : MonoBehaviour
    {
        public ParticleSystem ps;
        
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
        }
        /// <summary>
        /// The parameter hides the ps field, so inside this method ps is the object that was hit.
        /// </summary>
        void OnParticleCollision(GameObject ps)
                {
                        if (ps.transform.tag == "fertilizer")
                        {
                        iTween.ScaleTo (ps, iTween.Hash ("scale", new Vector3 (1.5f, 1.5f, 0), "time", 0.5f, "easetype", iTween.EaseType.linear));
                        ps.gameObject.GetComponent<BoxCollider> ().isTrigger = true;
                        GameObject.Find("Image").GetComponent<Image>().fillAmount += 0.004f; 
                        }
                }


    }
