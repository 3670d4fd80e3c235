/*
 * Runs one scene as a chain of phases switched by boolean flags and by the fill levels of two UI
 * bars, Image and Image_1. Start hides every later tool and sets the flags, then Update polls the
 * bars, tags and flags each frame and starts a coroutine once a phase ends. Each finished phase
 * sets its own flag, which stops Update from starting that phase's end sequence again. The
 * next-scene button records a scene number in LoadingScene and then loads that scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class scene_1 : MonoBehaviour
{
		/// <summary>
		/// The coroutines index entries 0 to 231, so this array must hold at least 232 objects.
		/// </summary>
		public GameObject[] arr;
		public GameObject bugs;
		public GameObject tool_mud_1, tool_mud_2, tool_mud_3, tool_mud_4, tool_mud_5, tool_mud_6;
		public GameObject tool_3, tool_4, tool_5, tool_6, tool_7;
		public GameObject filling_tool_2, filling_tool_3, filling_tool_4, filling_tool_5, filling_tool_6;
		/// <summary>
		/// Cursor that Update moves through the objects named "fertilizer (0)" up to "fertilizer
		/// (230)", one object per frame.
		/// </summary>
		private int i;
        private float temp;
		  /// <summary>
		  /// flag is true during the tool_1 phase and flag1 is set once Image_1 has drained.
		  /// image_bool is set once pouring ends and image_bool_1 once Image is full. seed_collider
		  /// is set once all seeds are planted.
		  /// </summary>
		  public bool flag, flag1, image_bool, image_bool_1, seed_collider, spray_collider;
        public Image outer_p1,outer_p2,outer_p3,outer_p4,outer_p5,outer_p6;
			
				
    void Start ()
    {

        // Forces a 1.5 width-to-height ratio on the main camera.
        Camera.main.aspect = (1.5f);
        iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 0.83f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
        // The second tween waits 2 s, so the banner drops in and then leaves again.
        iTween.MoveTo (GameObject.Find ("banner"), iTween.Hash ("y", 4.180f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1, "delay", 2));
        GameObject.Find ("tool_2").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("tool_3").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("tool_4").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("tool_5").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("tool_6").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("tool_7").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("filling_tool_1").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("filling_tool_2").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("filling_tool_3").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("filling_tool_4").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("filling_tool_5").GetComponent<Animator> ().speed = 2f;
        GameObject.Find ("filling_tool_6").GetComponent<Animator> ().speed = 2f;
		outer_p1.gameObject.SetActive (false);
		outer_p2.gameObject.SetActive (false);
		outer_p3.gameObject.SetActive (false);
		outer_p4.gameObject.SetActive (false);
		outer_p5.gameObject.SetActive (false);
		outer_p6.gameObject.SetActive (false);
		flag=true;
		flag1 = false;
		image_bool=false;
		image_bool_1=false;
        iTween.MoveTo (GameObject.Find ("fertilizerbag1"), iTween.Hash ("x", 2.16f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
        iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("position", new Vector3 (-3.16f, 1.46f, 0), "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
        tool_mud_1.SetActive (false);
		tool_mud_2.SetActive (false);
		tool_mud_3.SetActive (false);
		tool_mud_4.SetActive (false);
		tool_mud_5.SetActive (false);
		tool_mud_6.SetActive (false);
		tool_3.SetActive (false);
		tool_4.SetActive (false);
		tool_5.SetActive (false);
		tool_6.SetActive (false);  
		tool_7.SetActive (false);
		filling_tool_2.SetActive (false);
		filling_tool_3.SetActive (false);
		filling_tool_4.SetActive (false);
		filling_tool_5.SetActive (false);
		filling_tool_6.SetActive (false);




    }
	
    void Update ()
    {
		// StartCoroutine runs tool_disappear_1 up to its first yield, so image_bool becomes true
		// before this call returns and the block fires only once.
		if(image_bool==false && GameObject.Find("Image").GetComponent<Image>().fillAmount > 0.85f)
          {
            GameObject.Find ("fertilizer_particle").GetComponent<ParticleSystem> ().Stop ();
            iTween.RotateTo(GameObject.Find("fertilizerbag1"),iTween.Hash("z",0,"easetype",iTween.EaseType.linear,"time",1));
            GameObject.Find ("click (1)").GetComponent<AudioSource> ().Stop ();
			StartCoroutine ("tool_disappear_1");
          }
		if (image_bool == true & image_bool_1 == false) 
        {    
            // Tops Image up by 0.00099 per frame; from 0.86 it takes about 71 frames to pass 0.93,
            // then it snaps to 1 and tool_1 enters.
            GameObject.Find("Image").GetComponent<Image>().fillAmount += 0.00099f;
			if (GameObject.Find ("Image").GetComponent <Image> ().fillAmount > 0.93f) 
              {    
                image_bool_1 = true;
                GameObject.Find ("Image").GetComponent <Image> ().fillAmount = 1f;
               iTween.MoveTo (GameObject.Find ("tool_1"), iTween.Hash ("y", 2.480f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));  
			  }   
		  }
		if (flag==true) 
        {
          // Retagging a piece stops it from matching the "fertilizer" tag checks in on_trigger.
          if (GameObject.Find("fertilizer ("+i+")").GetComponent<SpriteRenderer>().color.a < 0.0f) 
           {     
            GameObject.Find ("fertilizer ("+i+")").tag = "hello";
           }
				i=i+1;    
				if (i > 230) {
					
                        i=0;}
                                
		// tool_disappear clears flag at once, so this whole block stops running after the first
		// start.
		if (GameObject.Find ("Image_1").GetComponent <Image> ().fillAmount <0.15f) {
            StartCoroutine ("tool_disappear");

	     }
      }
        if (flag == false && flag1==false) {
            // Drains Image_1 by 0.00999 per frame; from 0.149 six frames bring it to about 0.089,
            // which is below 0.09.
            GameObject.Find ("Image_1").GetComponent <Image> ().fillAmount -= 0.00999f;
            if (GameObject.Find ("Image_1").GetComponent <Image> ().fillAmount < 0.09f) {    
            flag1 = true;    
            GameObject.Find("spray (1)").GetComponent<AudioSource>().Stop(); 
                Debug.Log("dfdfd");
                GameObject.Find ("Image_1").GetComponent <Image> ().fillAmount =0.0f;
            }
        }
        // The six spots are untagged by on_trigger's OnTriggerExit, and seed_collider makes the
        // packet exit and the filling tool entry happen only once.
        if(GameObject.Find("seed_collider_1").tag=="Untagged" && GameObject.Find("seed_collider_2").tag=="Untagged" && GameObject.Find("seed_collider_3").tag=="Untagged" && GameObject.Find("seed_collider_4").tag=="Untagged" && GameObject.Find("seed_collider_5").tag=="Untagged" && GameObject.Find("seed_collider_6").tag=="Untagged" && seed_collider==false)
          {
            seed_collider=true;
            iTween.MoveTo(GameObject.Find("seed_packet"),iTween.Hash("x",10,"easetype",iTween.EaseType.linear,"time",1)); 
            Destroy(GameObject.Find("seed_packet").GetComponent<Drag>());
            iTween.MoveTo(GameObject.Find("filling_tool_1"),iTween.Hash("x",2.5f,"easetype",iTween.EaseType.easeInOutBounce,"time",2));
          }
    }

		IEnumerator tool_disappear ()
		{
				flag = false;
				for (int a = 0; a < 232; a++) {
						// Disables each piece's collider and makes it fully transparent, so the
						// tool can no longer interact with it.
						arr [a].GetComponent <BoxCollider> ().enabled = false;
						arr [a].GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 0);
				}

                Destroy(GameObject.Find("tool_1").GetComponent<Drag>());
				yield return new WaitForSeconds (2.0f);
			  // The tool leaves 2 s after its Drag is removed, and tool_2 drops in 1 s after that.
			  iTween.MoveTo (GameObject.Find ("tool_1"), iTween.Hash ("position", new Vector3 (-5.18f, 5.000f, 0), "easetype", iTween.EaseType.linear));
			  yield return new WaitForSeconds (1.0f);
			  iTween.MoveTo (GameObject.Find ("tool_2"), iTween.Hash ("y", -0.65, "easetype", iTween.EaseType.easeInOutBounce, "time", 2)); 
		}
	IEnumerator tool_disappear_1 ()
	{
			image_bool = true;
        for (int a = 0; a < 232; a++) 
		   {
            // Enlarges every piece and turns its collider into a trigger, matching what
            // particle_trigger does for each piece that is hit.
            iTween.ScaleTo (arr [a], iTween.Hash ("scale", new Vector3 (1.5f, 1.5f, 1.5f), "easetype", iTween.EaseType.linear, "speed", 1000));
            arr [a].GetComponent <BoxCollider> ().isTrigger = true;
		   }
        Destroy(GameObject.Find("fertilizerbag1").GetComponent<Drag>());
        yield return new WaitForSeconds(2.0f);
        iTween.MoveTo (GameObject.Find ("fertilizerbag1"), iTween.Hash ("position", new Vector3 (-5.18f, 5.000f, 0), "easetype", iTween.EaseType.linear));
		}
    public void scene_1_next()
    {
        GameObject.Find("Hit_03").GetComponent<ParticleSystem>().Play();
        GameObject.Find("click_4 (1)").GetComponent<AudioSource>().Play();
        // Invoke looks up the method by its string name, so hello must keep that exact name; the 1
        // s delay lets the effect and sound play.
        Invoke("hello", 1.0f);
     }
    public void hello()
    {
         // The scene number is set before the load so that LoadingScene can read it.
         LoadingScene.SceneNumber=1;
         SceneManager.LoadScene("LoadingScene");
                 
    }

    
}
