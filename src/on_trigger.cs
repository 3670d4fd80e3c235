/*
 * Drives one mini-game scene's tool interactions from trigger contacts and two shared counters on
 * GameManager.Instance. OnTriggerEnter picks a branch by this object's name, then by the other
 * collider's tag or name, and runs timed sequences of tweens, sounds and particles as a coroutine.
 * Brushes raise wash_count and basket drops raise corn_count, while Update watches both counters
 * and brings in the next-step button. Several branches hand the next tool to the player by adding
 * a Drag component or enabling another object's collider, so the steps must be done in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class on_trigger : MonoBehaviour
{
  
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Incrementing wash_count to 12 inside this block makes the effects run once; at 11
		// everything plays, the count becomes 12, and the check fails on every later frame.
		if(GameManager.Instance.wash_count == 11)
		{
            GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
            GameObject.Find ("effectsPartical").GetComponent<ParticleSystem> ().Play ();
            GameObject.Find ("Having A Shower-SoundBible.com-1134591463-1 (1)").GetComponent<AudioSource> ().Stop ();
            GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();

            GameManager.Instance.wash_count++;
            // Moves the next-step button on screen and hides the skip button once the washing is
            // finished.
            iTween.MoveTo(GameObject.Find("nxt_btn"),iTween.Hash("x",4f,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
            GameObject.Find("skip_btn").gameObject.SetActive(false);
            
		}
        // Resetting corn_count to 0 lets the button tween be issued once when the sixth corn
        // lands, instead of on every frame.
        if (GameManager.Instance.corn_count == 6) 
		{
            GameManager.Instance.corn_count=0;
            iTween.MoveTo(GameObject.Find("nxt_btn"),iTween.Hash("x",4,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
		}

	}
	/// <summary>
	/// Unity runs an IEnumerator trigger message as a coroutine, so the waits below delay later
	/// steps without blocking the frame.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col)
	{
		if (transform.gameObject.transform.name == "tool_1") {
			if (col.gameObject.transform.tag == "fertilizer") {
				GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Play ();
				// Only the alpha is carried over, lowered by 0.1 for each entry, and RGB is forced
				// to white; a piece at alpha 1 reads 0.9 after one pass.
				col.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1f, col.gameObject.GetComponent<SpriteRenderer> ().color.a - 0.1f);
                // Each contact drains Image_1 by 0.00035; scene_1 ends this phase once the bar
                // drops below 0.15.
                GameObject.Find("Image_1").GetComponent<Image>().fillAmount -= 0.00035f; 

				
			}
            
		} else if (transform.gameObject.transform.name == "scissor") {
			if (col.gameObject.transform.name == "fertilizerpiece") {
				// Removing Drag and the collider stops the player from moving the scissor and
				// stops further triggers while the cut plays.
				Destroy (gameObject.GetComponent<Drag> ());
				Destroy (gameObject.GetComponent<BoxCollider> ());
				gameObject.GetComponent<Animator> ().enabled = true;
                GameObject.Find("Scissors (1)").GetComponent<AudioSource>().Play(); 
				// The two tweens are timed apart: the first starts after 0.5 s, and the second
				// starts after 1 s and runs for 3 s.
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-0.134f, 1.018f, 0), "easetype", iTween.EaseType.linear, "delay", 0.5f, "islocal", true));
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.28f, 1.630f, 0), "easetype", iTween.EaseType.linear, "time", 3, "islocal", true, "delay", 1));
				// Waits past most of the cut, then hides the cut piece and freezes the scissor
				// animation.
				yield return new WaitForSeconds (2.5f);
				col.gameObject.SetActive (false);
				gameObject.GetComponent<Animator> ().enabled = false;
                GameObject.Find("Scissors (1)").GetComponent<AudioSource>().Stop(); 
				yield return new WaitForSeconds (1f); 
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-8.429f, 0.76f, 0), "easetype", iTween.EaseType.linear));
				// The fertilizer bag only becomes draggable after this cut, which sets the order
				// of the steps.
				GameObject.Find ("fertilizerbag1").gameObject.AddComponent<Drag> ();     
			} else if (col.gameObject.transform.name == "seed_packet_1") {
				Destroy (gameObject.GetComponent<Drag> ());
				Destroy (gameObject.GetComponent<BoxCollider> ());
				gameObject.GetComponent<Animator> ().enabled = true;
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-0.134f, 1.018f, 0), "easetype", iTween.EaseType.linear, "delay", 0.5f, "islocal", true));
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (0.28f, 1.630f, 0), "easetype", iTween.EaseType.linear, "time", 3, "islocal", true, "delay", 1));
				yield return new WaitForSeconds (2.5f);
				col.gameObject.SetActive (false);
				gameObject.GetComponent<Animator> ().enabled = false;
				yield return new WaitForSeconds (1f); 
				iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3 (-8.429f, 0.76f, 0), "easetype", iTween.EaseType.linear)); 
				GameObject.Find ("seed_packet").gameObject.AddComponent<Drag> (); 
                // The packet gets Drag and a trigger collider, so its own seed_packet branch and
                // OnTriggerExit can now fire.
                GameObject.Find("seed_packet").GetComponent<BoxCollider>().isTrigger=true; 
			}
		} else if (transform.gameObject.transform.name == "seed_packet") {
			// While the packet overlaps a seed spot it tilts 45 degrees and sprays; OnTriggerExit
			// undoes this and marks the spot as done.
			if (col.gameObject.transform.tag == "seed_collider") {
                 GameObject.Find("click_3 (1)").GetComponent<AudioSource>().Play();
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
                iTween.RotateTo(GameObject.Find("seed_packet"), iTween.Hash("z", 45, "easetype", iTween.EaseType.linear, "time", 1));
                
			}
		}
		else if(transform.gameObject.transform.name=="truck")
		{
			// Each crate hidden here shows its loaded sprite and enables the next crate's collider
			// and animator, so crate_1, crade_2 and crade_3 can only be loaded in that order.
			if (col.gameObject.transform.name == "crade_1") {
                GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                col.gameObject.SetActive(false);
                GameObject.Find("crade_11").GetComponent<SpriteRenderer> ().enabled=true;
                GameObject.Find("crade_2").GetComponent<BoxCollider>().enabled=true;
                GameObject.Find("crade_2").GetComponent<Animator>().enabled=true;
			}
			else if (col.gameObject.transform.name == "crade_2") {
                            GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                col.gameObject.SetActive(false);
                GameObject.Find("crade_22").GetComponent<SpriteRenderer> ().enabled=true;
                GameObject.Find("crade_3").GetComponent<BoxCollider>().enabled=true;
                GameObject.Find("crade_3").GetComponent<Animator>().enabled=true;
			}
			else if (col.gameObject.transform.name == "crade_3") {
                            GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
                col.gameObject.SetActive(false);
                GameObject.Find("crade_33").GetComponent<SpriteRenderer> ().enabled=true;
                // The third crate lifts truck_front and slides Button in, which ends the chain.
                iTween.MoveTo(GameObject.Find("truck_front"),iTween.Hash("y",0.5f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
                iTween.MoveTo(GameObject.Find("Button"),iTween.Hash("x",4f,"time",1,"easetype",iTween.EaseType.easeInOutBounce));
			}
 		}
		else if(transform.gameObject.transform.name=="brush_1")
		{
			// Each entry fades the dirt by 0.1; from alpha 1 the tenth entry leaves it near 0,
			// which is below 0.05, while the ninth leaves 0.1.
			if (col.gameObject.transform.tag == "dirt") {
				col.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1f, col.gameObject.GetComponent<SpriteRenderer> ().color.a - 0.1f);
				if (col.gameObject.GetComponent<SpriteRenderer> ().color.a < 0.05f) {
					// The dirt takes no more rubs, so this arm is counted once.
					col.enabled = false;
					// Stops this brush's own tweens before the arm is rotated away and slid off to
					// x 9.2.
					iTween.Stop (gameObject);
                                        
                    GameObject.Find("shovel digging (1)").GetComponent<AudioSource>().Stop(); 
					GameObject.Find ("rub_brush_arm_1").GetComponent<Animator> ().enabled = false;
					yield return new WaitForSeconds (0.1f);
					iTween.RotateTo (GameObject.Find ("rub_brush_arm_1"), iTween.Hash ("z", -40, "easetype", iTween.EaseType.linear, "time", 2));
					yield return new WaitForSeconds (2f);
					iTween.MoveTo (GameObject.Find ("rub_arm_1"), iTween.Hash ("x", 9.2f, "easetype", iTween.EaseType.linear, "time", 2));
					yield return new WaitForSeconds (1f);
                    // Enabling the button and making its image fully opaque marks arm 1 as ready.
                    GameObject.Find("arm1_on").GetComponent<Button>().enabled=true;
                    GameObject.Find("arm1_on").GetComponent<Image>().color=new Color(1,1,1,1);
					col.gameObject.SetActive (false);
                    // One of the increments that Update compares with 11.
                    GameManager.Instance.wash_count = GameManager.Instance.wash_count+1; 
                    
				}
			}
		}
		else if(transform.gameObject.transform.name=="brush_2")
		{
			// Same fade and finish as brush_1, but arm 2 slides out to x -9.2 and the counter
			// rises before the dirt is hidden.
			if (col.gameObject.transform.tag == "dirt") {
				col.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1f, col.gameObject.GetComponent<SpriteRenderer> ().color.a - 0.1f);
				if (col.gameObject.GetComponent<SpriteRenderer> ().color.a < 0.05f) {
					// Disabling the trigger stops later rubs from restarting this finishing
					// sequence.
					col.enabled = false;
					iTween.Stop (gameObject);   
                    GameObject.Find("shovel digging (1)").GetComponent<AudioSource>().Stop(); 
					GameObject.Find ("rub_brush_arm_2").GetComponent<Animator> ().enabled = false;
					yield return new WaitForSeconds (0.1f);
					iTween.RotateTo (GameObject.Find ("rub_brush_arm_2"), iTween.Hash ("z", -40, "easetype", iTween.EaseType.linear, "time", 2));
					yield return new WaitForSeconds (2f);
					iTween.MoveTo (GameObject.Find ("rub_arm_2"), iTween.Hash ("x", -9.2f, "easetype", iTween.EaseType.linear, "time", 2));
					yield return new WaitForSeconds (1f);
                    GameObject.Find("arm2_on").GetComponent<Button>().enabled=true;
                    GameObject.Find("arm2_on").GetComponent<Image>().color=new Color(1,1,1,1);
                    GameManager.Instance.wash_count+=1;
					col.gameObject.SetActive (false);
				}
			}
		}
		else if(transform.gameObject.transform.name=="brush_3")
		{
			// Same as brush_1, except arm 3 rotates to +50 degrees and slides out upward to y 8.2.
			if (col.gameObject.transform.tag == "dirt") {
				col.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1f, col.gameObject.GetComponent<SpriteRenderer> ().color.a - 0.1f);
				if (col.gameObject.GetComponent<SpriteRenderer> ().color.a < 0.05f) {
					col.enabled = false;
                    GameObject.Find("shovel digging (1)").GetComponent<AudioSource>().Stop(); 
					iTween.Stop (gameObject); 
					GameObject.Find ("rub_brush_arm_3").GetComponent<Animator> ().enabled = false;
					yield return new WaitForSeconds (0.1f);
					iTween.RotateTo (GameObject.Find ("rub_brush_arm_3"), iTween.Hash ("z", 50, "easetype", iTween.EaseType.linear, "time", 2));
					yield return new WaitForSeconds (2f);
					iTween.MoveTo (GameObject.Find ("rub_arm_3"), iTween.Hash ("y", 8.2f, "easetype", iTween.EaseType.linear, "time", 2));
					yield return new WaitForSeconds (1f);
					GameObject.Find("arm3_on").GetComponent<Button>().enabled=true;
                    GameObject.Find("arm3_on").GetComponent<Image>().color=new Color(1,1,1,1);
					col.gameObject.SetActive (false);
                    GameManager.Instance.wash_count = GameManager.Instance.wash_count+1;
				}
			}
		}
		else if(transform.gameObject.transform.name=="basket1")
		{
			// Removing Drag and the collider means each corn is counted only once; after it is
			// parented to basket, the tweens below use positions local to the basket.
			if (col.gameObject.transform.tag == "corns") {
				Destroy (col.gameObject.GetComponent<Drag> ());
				Destroy (col.gameObject.GetComponent<BoxCollider> ());
				col.gameObject.GetComponent<Animator> ().enabled = false;
				col.gameObject.transform.parent=GameObject.Find ("basket").transform;
                GameObject.Find("Gud111").GetComponent<ParticleSystem>().Play();
                GameObject.Find("click").GetComponent<AudioSource>().Play();
                GameManager.Instance.corn_count++;
                // The new count picks the corn's slot; for example the third corn goes to local
                // position (0.08, 0.04). Counts above 6 pick no slot.
                if (GameManager.Instance.corn_count == 1)
									{
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.41f, "y", 0.03f, "islocal", true,"time", 0.1f, "easetype", iTween.EaseType.linear));
									}
                else if(GameManager.Instance.corn_count == 2)
                {
                         iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.14f, "y", -0.06f, "islocal", true,"time", 0.1f, "easetype", iTween.EaseType.linear));
                }
                else if(GameManager.Instance.corn_count == 3)
                {
                         iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.08f, "y", 0.04f,"islocal", true, "time", 0.1f, "easetype", iTween.EaseType.linear));
                }
                else if(GameManager.Instance.corn_count == 4)
                {
                         iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.4f, "y", 0.01f,"islocal", true,"time", 0.1f, "easetype", iTween.EaseType.linear));
                }
                else if(GameManager.Instance.corn_count == 5)
                {
                         iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.21f, "y", -0.06f,"islocal", true, "time", 0.1f, "easetype", iTween.EaseType.linear));
                }
                else if(GameManager.Instance.corn_count == 6)
                {
                         iTween.MoveTo(col.gameObject, iTween.Hash("x", -0.58f, "y", -0.03f, "islocal", true,"time", 0.1f, "easetype", iTween.EaseType.linear));
                }
            }
		}
	}
	/// <summary>
	/// Steam stops whenever any fertilizer-tagged collider leaves, whatever this object's name is.
	/// </summary>
	void OnTriggerExit (Collider coll)
		{
          if (coll.gameObject.transform.tag == "fertilizer") 
           {
             GameObject.Find ("Steam").GetComponent<ParticleSystem> ().Stop();
           }
        if (transform.gameObject.transform.name == "seed_packet")
        {
            if (coll.gameObject.transform.tag == "seed_collider")
            {
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
                // Untagging the spot stops it from matching the seed branch again, and scene_1
                // waits for all six seed_collider_ spots to be Untagged.
                coll.gameObject.tag = "Untagged";
                // Rotates the packet back upright at a high speed instead of over a fixed time.
                iTween.RotateTo(GameObject.Find("seed_packet"), iTween.Hash("z", 0, "easetype", iTween.EaseType.linear, "speed", 1000));
                GameObject.Find("click_3 (1)").GetComponent<AudioSource>().Stop();
            }

        }
		}
}
