/*
 * Runs a click-by-click digging and refilling sequence: clicking one of the named tool objects
 * starts a timed coroutine that animates the tool, grows hole sprites and reveals mud piles, and
 * every third click hands control to the next tool. Progress is held in two counters on the
 * GameManager singleton: dig_count for the six digging tools (tool_2 to tool_7) and fill_count for
 * the six filling tools. Each counter is shared by all tools of its kind and is reset to 0 when a
 * tool hands over. Tools that are still inactive are reached through fields on the scene_1
 * component, because GameObject.Find only returns active objects. Filling tool n works on the same
 * hole as digging tool n+1: it deactivates the mud piles that tool revealed and shows its own set.
 * The last filling tool enables the plant colliders and sets enter_loop.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Attached to each clickable tool. The object's own name selects which branch of OnMouseDown runs,
/// so an object whose name matches none of the branches only plays the click sound.
/// </summary>
public class on_mouseDown : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Unity runs an IEnumerator OnMouseDown as a coroutine when the object's collider is clicked,
    /// so the yields below pause the sequence without blocking the frame. Each branch disables its
    /// BoxCollider first and re-enables it only if the tool still has steps left.
    /// </summary>
    IEnumerator OnMouseDown()
    {
		// Played on every click before any name check, so an unmatched object still gives click
		// feedback.
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
        //Tool 2 (Shovel)
        if (gameObject.transform.name == "tool_2")
        {
			// With the collider off, OnMouseDown is not raised again until it is re-enabled. This
			// stops a fast double click from running two steps against the same dig_count value.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			// The Animator runs only for the length of one step. It is switched off again after
			// the one-second wait below.
			gameObject.GetComponent<Animator> ().enabled = true;
			// Delayed by half a second so the dig sound starts inside the 0.7 s wait below, not
			// together with the click sound.
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().PlayDelayed (0.5f);
			GameObject.Find ("digging_particle").GetComponent<ParticleSystem> ().Play ();
			// For a step that is not the last, the collider comes back after 0.7 + 1 + 1 = 2.7 s
			// in total.
			yield return new WaitForSeconds (0.7f);

			// dig_count is read here and incremented only in the mud chain further down, so both
			// chains see the same value. Trace over three clicks: 0 scales hole1 to full size, 1
			// scales hole11 to 0.7, and 2 brings hole11 to full size and shows the stones.
			if (GameManager.Instance.dig_count == 0) {
				iTween.ScaleTo (GameObject.Find ("hole1"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==1) {
				// The second hole grows in two stages, to 0.7 here and to full size on the next
				// click. Each tween takes 0.2 s and runs linearly.
				iTween.ScaleTo (GameObject.Find ("hole11"), iTween.Hash ("scale",new Vector3(0.7f,0.7f,0.7f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==2) {
				iTween.ScaleTo (GameObject.Find ("hole11"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
				// The two stones appear only on the third click, together with the finished second
				// hole.
				GameObject.Find ("stone1").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("stone11").GetComponent<SpriteRenderer> ().enabled = true;
			}

			yield return new WaitForSeconds (1f);
			// The Animator stops before the counter changes, so the tool is no longer animating
			// while the step is resolved.
			gameObject.GetComponent<Animator> ().enabled = false;

			// Reveals one mud pile per click and advances the counter. A count of 3 or more on
			// entry would skip this chain and go straight to the finishing branch below.
			if (GameManager.Instance.dig_count == 0) {
				GameObject.Find ("mud1").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==1) {
				GameObject.Find ("mud2").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==2) {
				GameObject.Find ("mud3").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			}

			// With fewer than three digs the tool accepts another click after one more second.
			// Example: after the first click dig_count is 1, so the collider returns 1 s later.
			if (GameManager.Instance.dig_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				// Third dig done: the Gud_1 particles and a second click sound mark the finish,
				// then control passes to tool_3.
				GameObject.Find ("Gud_1").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				// Deactivating the object that runs this coroutine stops it at its next yield. No
				// yield follows in this branch, so the lines below still run.
				GameObject.Find ("tool_2").SetActive (false);
				// tool_3 is still inactive at this point, so GameObject.Find cannot see it and the
				// scene_1 field is the only handle. It has to be activated before the Find on the
				// MoveTo line, which would otherwise return null.
				GameObject.Find ("scene_1").GetComponent<scene_1> ().tool_3.SetActive (true);
				// Reset so the next digging tool starts again from its first hole stage.
				GameManager.Instance.dig_count = 0;
				// Slides tool_3 to local x -1.9 over 2 s. Only x is given, so its other
				// coordinates are kept.
				iTween.MoveTo (GameObject.Find ("tool_3"), iTween.Hash ("x", -1.9, "easetype", iTween.EaseType.linear, "time", 2, "islocal", true));
			}

		} 

		// Same sequence as tool_2 but on the second hole set: hole2/hole22, stone2/stone22, mud21
		// to mud23, Gud_2, with tool_4 as successor. This is a separate if, not an else if, but
		// the names differ, so at most one branch matches.
		if (gameObject.transform.name == "tool_3") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().PlayDelayed (0.5f);
			// Each digging tool has its own particle object, from digging_particle for tool_2 up
			// to digging_particle_5 for tool_7.
			GameObject.Find ("digging_particle_1").GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.7f);

			if (GameManager.Instance.dig_count == 0) {
				iTween.ScaleTo (GameObject.Find ("hole2"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==1) {
				iTween.ScaleTo (GameObject.Find ("hole22"), iTween.Hash ("scale",new Vector3(0.7f,0.7f,0.7f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==2) {
				iTween.ScaleTo (GameObject.Find ("hole22"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
				GameObject.Find ("stone2").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("stone22").GetComponent<SpriteRenderer> ().enabled = true;
			}

			yield return new WaitForSeconds (1f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.dig_count == 0) {
				// mud21 to mud23 are the piles that filling_tool_2 later deactivates, one per fill
				// step.
				GameObject.Find ("mud21").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==1) {
				GameObject.Find ("mud22").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==2) {
				GameObject.Find ("mud23").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			}

			if (GameManager.Instance.dig_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_2").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("tool_3").SetActive (false);
				// Same hand-over pattern as before: tool_4 is activated through the scene_1 field
				// before it is looked up by name.
				GameObject.Find ("scene_1").GetComponent<scene_1> ().tool_4.SetActive (true);
				GameManager.Instance.dig_count = 0;
				// Moves tool_4 to local x -4.39 over 2 s.
				iTween.MoveTo (GameObject.Find ("tool_4"), iTween.Hash ("x",-4.39f, "easetype",iTween.EaseType.linear, "islocal", true, "time", 2));
			}
		 }

		// Third hole set: hole3/hole33, stone3/stone33, mud31 to mud33, Gud_3, with tool_5 as
		// successor.
		if (gameObject.transform.name == "tool_4") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().PlayDelayed (0.5f);
			GameObject.Find ("digging_particle_2").GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.7f);

			if (GameManager.Instance.dig_count == 0) {
				iTween.ScaleTo (GameObject.Find ("hole3"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==1) {
				iTween.ScaleTo (GameObject.Find ("hole33"), iTween.Hash ("scale",new Vector3(0.7f,0.7f,0.7f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==2) {
				iTween.ScaleTo (GameObject.Find ("hole33"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
				GameObject.Find ("stone3").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("stone33").GetComponent<SpriteRenderer> ().enabled = true;
			}

			yield return new WaitForSeconds (1f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.dig_count == 0) {
				// mud31 to mud33 are the piles that filling_tool_3 removes.
				GameObject.Find ("mud31").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==1) {
				GameObject.Find ("mud32").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==2) {
				GameObject.Find ("mud33").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			}

			if (GameManager.Instance.dig_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_3").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("tool_4").SetActive (false);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().tool_5.SetActive (true);
				GameManager.Instance.dig_count = 0;
				// Unlike the x-only moves, tool_5 gets a full local position (0.4, 0.9, 0), so all
				// three coordinates are tweened.
				iTween.MoveTo (GameObject.Find ("tool_5"), iTween.Hash ("position", new Vector3(0.4f,0.9f,0f), "easetype",iTween.EaseType.linear, "time", 2, "islocal", true));
			}
		}

		// Fourth hole set: hole4/hole44, stone4/stone44, mud41 to mud43, Gud_4, with tool_6 as
		// successor.
		if (gameObject.transform.name == "tool_5") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().PlayDelayed (0.5f);
			GameObject.Find ("digging_particle_3").GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.7f);

			if (GameManager.Instance.dig_count == 0) {
				iTween.ScaleTo (GameObject.Find ("hole4"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==1) {
				iTween.ScaleTo (GameObject.Find ("hole44"), iTween.Hash ("scale",new Vector3(0.7f,0.7f,0.7f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==2) {
				iTween.ScaleTo (GameObject.Find ("hole44"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
				GameObject.Find ("stone4").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("stone44").GetComponent<SpriteRenderer> ().enabled = true;
			}

			yield return new WaitForSeconds (1f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.dig_count == 0) {
				GameObject.Find ("mud41").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==1) {
				GameObject.Find ("mud42").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==2) {
				GameObject.Find ("mud43").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			}

			if (GameManager.Instance.dig_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_4").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("tool_5").SetActive (false);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().tool_6.SetActive (true);
				GameManager.Instance.dig_count = 0;
				// tool_6 slides to local x -2.19 over 2 s.
				iTween.MoveTo (GameObject.Find ("tool_6"), iTween.Hash ("x",-2.19f, "easetype",iTween.EaseType.linear,"time",2,"islocal",true));
			}
		}

		// Fifth hole set: hole5/hole55, stone5/stone55, mud51 to mud53, Gud_5, with tool_7 as
		// successor.
		if (gameObject.transform.name == "tool_6") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().PlayDelayed (0.5f);
			GameObject.Find ("digging_particle_4").GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.7f);

			if (GameManager.Instance.dig_count == 0) {
				iTween.ScaleTo (GameObject.Find ("hole5"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==1) {
				iTween.ScaleTo (GameObject.Find ("hole55"), iTween.Hash ("scale",new Vector3(0.7f,0.7f,0.7f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==2) {
				iTween.ScaleTo (GameObject.Find ("hole55"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
				GameObject.Find ("stone5").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("stone55").GetComponent<SpriteRenderer> ().enabled = true;
			}

			yield return new WaitForSeconds (1f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.dig_count == 0) {
				GameObject.Find ("mud51").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==1) {
				GameObject.Find ("mud52").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==2) {
				GameObject.Find ("mud53").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			}

			if (GameManager.Instance.dig_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_5").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("tool_6").SetActive (false);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().tool_7.SetActive (true);
				GameManager.Instance.dig_count = 0;
				// tool_7 is placed by a full local position (-4, 0.82, 0) over 2 s.
				iTween.MoveTo(GameObject.Find("tool_7"), iTween.Hash ("position", new Vector3(-4f,0.82f,0f), "easetype",iTween.EaseType.linear, "time",2, "islocal",true));
			}	
		}

		// Last digging tool, working on hole6/hole66 and mud61 to mud63. The filling branches
		// below hang off this test through else if. Its finish differs from the others: no
		// successor is activated and the tool itself stays active.
		if (gameObject.transform.name == "tool_7") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().PlayDelayed (0.5f);
			GameObject.Find ("digging_particle_5").GetComponent<ParticleSystem> ().Play ();
			yield return new WaitForSeconds (0.7f);

			if (GameManager.Instance.dig_count == 0) {
				iTween.ScaleTo (GameObject.Find ("hole6"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==1) {
				iTween.ScaleTo (GameObject.Find ("hole66"), iTween.Hash ("scale",new Vector3(0.7f,0.7f,0.7f), "time", 0.2f, "easetype",iTween.EaseType.linear));
			} else if (GameManager.Instance.dig_count ==2) {
				iTween.ScaleTo (GameObject.Find ("hole66"), iTween.Hash ("scale",new Vector3(1f,1f,1f), "time", 0.2f, "easetype",iTween.EaseType.linear));
				GameObject.Find ("stone6").GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("stone66").GetComponent<SpriteRenderer> ().enabled = true;
			}

			yield return new WaitForSeconds (1f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.dig_count == 0) {
				GameObject.Find ("mud61").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==1) {
				GameObject.Find ("mud62").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			} else if (GameManager.Instance.dig_count ==2) {
				GameObject.Find ("mud63").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.dig_count += 1;
			}

			if (GameManager.Instance.dig_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				// All six holes are dug. Instead of a next tool, the seed packet and the scissor
				// are brought in.
				GameObject.Find ("Gud_6").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				// tool_7 is moved to world y -5.13 with iTween's default time and easing. Its
				// collider is left disabled, so it takes no further clicks.
				iTween.MoveTo (GameObject.Find ("tool_7"), iTween.Hash ("y", -5.13f));
				// Reset as in every other digging finish, so the shared counter goes back to 0.
				GameManager.Instance.dig_count = 0;
				// seed_packet bounces in to world x 2.16 over 2 s.
				iTween.MoveTo (GameObject.Find ("seed_packet"), iTween.Hash ("x", 2.16f, "easetype",iTween.EaseType.easeInOutBounce, "time", 2));
				// Drag is attached only at this point, so whatever it does to the scissor begins
				// after the sixth hole is dug. Each run of this finish adds one Drag component.
				GameObject.Find ("scissor").AddComponent<Drag>();
				// A trigger collider raises trigger events instead of physically blocking other
				// colliders.
				GameObject.Find ("scissor").GetComponent<BoxCollider> ().isTrigger = true;
				// The scissor bounces to world position (-3.16, 1.46, 0) over 2 s, at the same
				// time as the seed packet moves.
				iTween.MoveTo (GameObject.Find ("scissor"), iTween.Hash ("position", new Vector3(-3.16f,1.46f,0f), "easetype",iTween.EaseType.easeInOutBounce, "time", 2));
			}
       	 }

		//Filling Tools Interactions
		else if (gameObject.transform.name == "filling_tool_1") {
			// Filling steps mirror the digging steps but use fill_count and run faster. The sound
			// plays at once, and the collider returns after 0.5 + 0.5 + 1 = 2 s.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.5f);

			// Each fill step removes one pile that tool_2 revealed (mud1, then mud2, then mud3) by
			// deactivating the whole object. GameObject.Find works here because digging toggled
			// only their SpriteRenderer and left the objects active.
			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud1").SetActive (false);
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud2").SetActive (false);
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud3").SetActive (false);
			}

			yield return new WaitForSeconds (0.5f);
			gameObject.GetComponent<Animator> ().enabled = false;

			// Shows the replacement sprite, mud4 to mud6, and advances the count. As in digging,
			// the chain above and this one read the same fill_count value.
			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud4").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud5").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud6").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			}

			// Below three fills the tool waits one more second and then accepts the next click.
			if (GameManager.Instance.fill_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_1").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("filling_tool_1").SetActive (false);
				// filling_tool_2 is reached through scene_1 for the same reason as the digging
				// tools: it is inactive until this line.
				GameObject.Find ("scene_1").GetComponent<scene_1> ().filling_tool_2.SetActive (true);
				// Reset so the next filling tool starts from its first pile.
				GameManager.Instance.fill_count = 0;
				// Moves to local x 0.88 over 1 s, half the duration of the digging hand-overs.
				iTween.MoveTo (GameObject.Find ("filling_tool_2"), iTween.Hash ("x",0.88f, "easetype",iTween.EaseType.linear,"time",1,"islocal",true));
			}

		}

		else if (gameObject.transform.name == "filling_tool_2") {
			// Second hole: removes mud21 to mud23 left by tool_3 and shows mud24 to mud26, with
			// filling_tool_3 as successor.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.5f);

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud21").SetActive (false);
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud22").SetActive (false);
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud23").SetActive (false);
			}

			yield return new WaitForSeconds (0.5f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud24").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud25").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud26").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			}

			if (GameManager.Instance.fill_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_2").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("filling_tool_2").SetActive (false);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().filling_tool_3.SetActive (true);
				GameManager.Instance.fill_count = 0;
				// Without islocal, x -1.58 is a world coordinate, unlike the local moves used in
				// earlier hand-overs.
				iTween.MoveTo (GameObject.Find ("filling_tool_3"), iTween.Hash ("x",-1.58f, "easetype",iTween.EaseType.linear,"time",1));
			}

		}

		else if (gameObject.transform.name == "filling_tool_3") {
			// Third hole: mud31 to mud33 out, mud34 to mud36 in, with filling_tool_4 as successor.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.5f);

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud31").SetActive (false);
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud32").SetActive (false);
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud33").SetActive (false);
			}

			yield return new WaitForSeconds (0.5f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud34").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud35").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud36").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			}

			if (GameManager.Instance.fill_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_3").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("filling_tool_3").SetActive (false);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().filling_tool_4.SetActive (true);
				GameManager.Instance.fill_count = 0;
				// filling_tool_4 goes to the full world position (2.55, 1.44, 0) over 1 s.
				iTween.MoveTo (GameObject.Find ("filling_tool_4"), iTween.Hash ("position", new Vector3 (2.55f,1.44f,0f), "easetype",iTween.EaseType.linear,"time",1));
			}

		}

		else if (gameObject.transform.name == "filling_tool_4") {
			// Fourth hole: mud41 to mud43 out, mud44 to mud46 in, with filling_tool_5 as
			// successor.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.5f);

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud41").SetActive (false);
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud42").SetActive (false);
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud43").SetActive (false);
			}

			yield return new WaitForSeconds (0.5f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud44").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud45").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud46").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			}

			if (GameManager.Instance.fill_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_4").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("filling_tool_4").SetActive (false);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().filling_tool_5.SetActive (true);
				GameManager.Instance.fill_count = 0;
				// filling_tool_5 slides to world x 0.75 over 1 s.
				iTween.MoveTo (GameObject.Find ("filling_tool_5"), iTween.Hash ("x", 0.75f, "easetype",iTween.EaseType.linear,"time",1));
			}

		}

		else if (gameObject.transform.name == "filling_tool_5") {
			// Fifth hole: mud51 to mud53 out, mud54 to mud56 in, with filling_tool_6 as successor.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.5f);

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud51").SetActive (false);
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud52").SetActive (false);
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud53").SetActive (false);
			}

			yield return new WaitForSeconds (0.5f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud54").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud55").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud56").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			}

			if (GameManager.Instance.fill_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_5").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("filling_tool_5").SetActive (false);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().filling_tool_6.SetActive (true);
				GameManager.Instance.fill_count = 0;
				// filling_tool_6 is sent to the same world x, 0.75, that filling_tool_5 was sent
				// to.
				iTween.MoveTo (GameObject.Find ("filling_tool_6"), iTween.Hash("x", 0.75f, "easetype",iTween.EaseType.linear,"time",1));
			}

		}

		else if (gameObject.transform.name == "filling_tool_6") {
			// Sixth and last hole: mud61 to mud63 out, mud64 to mud66 in. Finishing here ends the
			// filling sequence instead of activating a successor.
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			gameObject.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("dig (1)").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (0.5f);

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud61").SetActive (false);
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud62").SetActive (false);
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud63").SetActive (false);
			}

			yield return new WaitForSeconds (0.5f);
			gameObject.GetComponent<Animator> ().enabled = false;

			if (GameManager.Instance.fill_count == 0) {
				GameObject.Find ("mud64").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==1) {
				GameObject.Find ("mud65").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			} else if (GameManager.Instance.fill_count ==2) {
				GameObject.Find ("mud66").GetComponent<SpriteRenderer> ().enabled = true;
				GameManager.Instance.fill_count += 1;
			}

			if (GameManager.Instance.fill_count<3) {
				yield return new WaitForSeconds (1f);
				gameObject.GetComponent<BoxCollider> ().enabled = true;
			} else {
				GameObject.Find ("Gud_6").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().Play ();
				// The outer_p fields are components on scene_1, so .gameObject is needed to
				// activate the objects that hold them. All six are switched on together.
				GameObject.Find ("scene_1").GetComponent<scene_1> ().outer_p1.gameObject.SetActive (true);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().outer_p2.gameObject.SetActive (true);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().outer_p3.gameObject.SetActive (true);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().outer_p4.gameObject.SetActive (true);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().outer_p5.gameObject.SetActive (true);
				GameObject.Find ("scene_1").GetComponent<scene_1> ().outer_p6.gameObject.SetActive (true);
				// Enables one BoxCollider on each of plant_collider to plant_collider_6, so those
				// six objects take part in collision and mouse events from now on.
				GameObject.Find ("plant_collider").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("plant_collider_2").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("plant_collider_3").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("plant_collider_4").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("plant_collider_5").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("plant_collider_6").GetComponent<BoxCollider> ().enabled = true;

				// This one-second pause is the only yield in any finishing branch. filling_tool_6
				// is deactivated only after it, and no yield follows, so the bucket move and
				// enter_loop still run.
				yield return new WaitForSeconds (1f);
				GameObject.Find ("filling_tool_6").SetActive (false);
				// water_bucket bounces in to world x 2.75 over 1 s.
				iTween.MoveTo (GameObject.Find ("water_bucket"), iTween.Hash ("x", 2.75f, "easetype", iTween.EaseType.easeInOutBounce, "time", 1));
				// Set last, after the plants and the bucket are already in motion, so code reading
				// enter_loop sees true only once the whole filling sequence has finished.
				GameManager.Instance.enter_loop = true;
			}
		}
    }
}
