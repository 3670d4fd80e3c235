/*
 * Reacts to trigger contacts by matching this object's name or tag against the other collider's,
 * and each matching pair runs its own fixed sequence of sprite, collider, sound, particle and
 * tween changes. Most branches hide this object's sprite, show the other's, and turn colliders off
 * so that pair raises no further trigger events. They then either advance counters on
 * GameManager.Instance or start a coroutine by name on another scene object. The branches are
 * separate ifs, so every pair that matches runs, in source order. Every GameObject.Find name must
 * resolve to an active object with the requested component, or the call throws.
 */
using UnityEngine;

public class Colliderscript : MonoBehaviour {

	void Start () {

	}

	 /// <summary>
	 /// Unity calls this on each scripted object when a trigger contact begins; since every test
	 /// puts this object's own name or tag first, a branch runs only on the side whose name
	 /// matches, even if both objects carry this script.
	 /// </summary>
	 void OnTriggerEnter(Collider other){
		if (gameObject.transform.name == "line" && other.transform.name == "collider")
		{
			Debug.Log("helloo");
			// Vector2 converts to a Vector3 with z set to 0, so the line snaps to (-8.83, 0.61, 0)
			// in its parent's space.
			gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);

			GameObject.Find ("fill").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("cap2").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("cap1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find ("st1").GetComponent<SpriteRenderer>().enabled = false;
			// StartCoroutine with a string looks up a method named abc on the Main component at
			// run time, so that name must match a coroutine defined there.
			GameObject.Find ("Main").GetComponent<Main>().StartCoroutine("abc");

		}

		if (gameObject.transform.name == "bas" && other.transform.name == "bas1") 
		{
			// The bas1 to bas4 branches differ only in the extra sound played; both colliders go
			// off first so this drop cannot repeat, and the target's sprite takes the place of
			// this one.
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			// Find returns the first active object named bas, which is this object only when it is
			// the sole one with that name.
			GameObject.Find ("bas").GetComponent<TrailRenderer>().enabled = false;

			GameObject.Find ("spiral1").GetComponent <ParticleSystem> ().Play(); 
			GameObject.Find ("parS").GetComponent<AudioSource>().Play();
			GameObject.Find ("amaS").GetComponent<AudioSource>().Play();
			// Each successful drop adds one to the shared ctr before the walkBack coroutine on the
			// Load1 component of load starts.
			GameManager.Instance.ctr += 1;
			GameObject.Find ("load").GetComponent<Load1> ().StartCoroutine("walkBack");
		}

		if (gameObject.transform.name == "bas" && other.transform.name == "bas2") 
		{
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("bas").GetComponent<TrailRenderer>().enabled = false;
			
			GameObject.Find ("spiral1").GetComponent <ParticleSystem> ().Play(); 
			GameObject.Find ("parS").GetComponent<AudioSource>().Play();
			GameObject.Find ("awS").GetComponent<AudioSource>().Play();
			GameManager.Instance.ctr += 1;
			GameObject.Find ("load").GetComponent<Load1> ().StartCoroutine("walkBack");
		}

		
		if (gameObject.transform.name == "bas" && other.transform.name == "bas3") 
		{
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("bas").GetComponent<TrailRenderer>().enabled = false;
			
			GameObject.Find ("spiral1").GetComponent <ParticleSystem> ().Play(); 
			GameObject.Find ("parS").GetComponent<AudioSource>().Play();
			GameObject.Find ("doingama").GetComponent<AudioSource>().Play();
			GameManager.Instance.ctr += 1;
			GameObject.Find ("load").GetComponent<Load1> ().StartCoroutine("walkBack");
		}

		if (gameObject.transform.name == "bas" && other.transform.name == "bas4") 
		{
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("bas").GetComponent<TrailRenderer>().enabled = false;
			
			GameObject.Find ("spiral1").GetComponent <ParticleSystem> ().Play(); 
			GameObject.Find ("parS").GetComponent<AudioSource>().Play();
			GameObject.Find ("mag").GetComponent<AudioSource>().Play();
			GameManager.Instance.ctr += 1;
			GameObject.Find ("load").GetComponent<Load1> ().StartCoroutine("walkBack");
		}
	
		if (gameObject.transform.tag == "seed1" && other.transform.tag == "seed2") 
		{
			// Turning off both colliders first stops further trigger events between this pair.
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			// GetChild(0) to GetChild(2) need at least three children, each with a SpriteRenderer;
			// fewer children makes GetChild throw.
			gameObject.transform.GetChild(0).GetComponent <SpriteRenderer> ().enabled = false;
			gameObject.transform.GetChild(1).GetComponent <SpriteRenderer> ().enabled = false;
			gameObject.transform.GetChild(2).GetComponent <SpriteRenderer> ().enabled = false;
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;

			GameObject.Find ("Gud").GetComponent <ParticleSystem> ().Play();
			GameObject.Find ("parS").GetComponent<AudioSource>().Play();
			// Only when ctr1 is 2 does another collider open, and count picks which: 0 enables
			// raw2, 1 raw4, 2 raw6; any other count, or ctr1 not 2, enables none, and since the
			// tests exclude one another at most one opens per contact.
			if(GameManager.Instance.ctr1 == 2 && GameManager.Instance.count == 0)
			{
				GameObject.Find ("raw2").GetComponent <BoxCollider> ().enabled = true;
			}
			
			else if(GameManager.Instance.ctr1 == 2 && GameManager.Instance.count == 1)
			{
				GameObject.Find ("raw4").GetComponent <BoxCollider> ().enabled = true;
			}
			if(GameManager.Instance.ctr1 == 2 && GameManager.Instance.count == 2)
			{
				GameObject.Find ("raw6").GetComponent <BoxCollider> ().enabled = true;
			}
			// ctr rises on every seed1 to seed2 match, whether or not a raw collider was enabled.
			GameManager.Instance.ctr += 1;
		}
 
		if(gameObject.transform.name == "coll" && other.transform.name == "line")
		{
			Debug.Log("helloo");
			// Here the script sits on the collider side, so the incoming line is moved back rather
			// than this object.
			other.gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);
			GameObject.Find ("divide").GetComponent<divideScr> ().StartCoroutine ("abc");
		}

		if(gameObject.transform.name == "collid" && other.transform.name == "line")
		{
			Debug.Log("helloo");
			other.gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);
			GameObject.Find ("crush").GetComponent<crushing> ().StartCoroutine ("abc");
		}

		if(gameObject.transform.name == "collid1" && other.transform.name == "line")
		{
			Debug.Log("helloo");
			other.gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);
			GameObject.Find ("wash").GetComponent<washing> ().StartCoroutine ("abc");
		}

		if(gameObject.transform.name == "beg" && other.transform.name == "pipecoll")
		{
			Debug.Log("helloo");
			// Reparenting under pipe comes first so the local target (0.85, 1.12) of the next
			// tween is measured in pipe's space.
			gameObject.transform.parent = GameObject.Find("pipe").transform;
			iTween.MoveTo (gameObject, iTween.Hash ("x", 0.85f, "y", 1.12f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("crush").GetComponent<crushing> ().StartCoroutine ("movebeg");
		}
		
		if (gameObject.transform.tag == "seed1" && other.transform.tag == "seed4") 
		{
			GameObject.Find("click2").GetComponent<AudioSource>().Play();
			// Only the other object's collider is turned off in this branch; this object's stays
			// on, and count rises by one before moveS starts on mixing.
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			other.gameObject.transform.GetChild(0).GetComponent <SpriteRenderer> ().enabled = true;

			GameManager.Instance.count++;
			GameObject.Find ("mixing").GetComponent<mixing> ().StartCoroutine ("moveS");

		}

		if(gameObject.transform.name == "coll2" && other.transform.name == "line")
		{
			Debug.Log("helloo");
			other.gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);
			GameObject.Find ("fill").GetComponent<fillingS> ().StartCoroutine ("abc");
		}

		if(gameObject.transform.name == "coll6" && other.transform.name == "line")
		{
			Debug.Log("helloo");
			other.gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);
			GameObject.Find ("seal").GetComponent<seal1> ().StartCoroutine ("abc");
		}

		if(gameObject.transform.name == "coll7" && other.transform.name == "line")
		{
			Debug.Log("helloo");
			other.gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);
			GameObject.Find ("stamp").GetComponent<stamp1> ().StartCoroutine ("abc");
		}

		if(gameObject.transform.tag == "pack1" && other.transform.tag == "peanut")
		{
			Debug.Log("helloo");
			GameObject.Find ("Hit3").GetComponent <ParticleSystem> ().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameManager.Instance.ctr += 1;
			// ctr is shared with other branches, so MoveNext starts only on the increment that
			// lands exactly on 6: going from 5 to 6 starts it, while a later hit taking ctr from 6
			// to 7 does not start it again.
			if(GameManager.Instance.ctr == 6)
			{
				GameObject.Find ("Fill").GetComponent<FillBox> ().StartCoroutine ("MoveNext");
			}

		}
	
		// Same sequence as the peanut branch with Hit2 particles; hits of all three kinds, along
		// with ctr's other increments, count toward the same 6.
		if(gameObject.transform.tag == "pack1" && other.transform.tag == "almond")
		{
			Debug.Log("helloo");
			
			GameObject.Find ("Hit2").GetComponent <ParticleSystem> ().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;

			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameManager.Instance.ctr += 1;
			if(GameManager.Instance.ctr == 6)
			{
				GameObject.Find ("Fill").GetComponent<FillBox> ().StartCoroutine ("MoveNext");
			}
		}

		if(gameObject.transform.tag == "pack1" && other.transform.tag == "pista")
		{
			Debug.Log("helloo");
			
			GameObject.Find ("Hit1").GetComponent <ParticleSystem> ().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameManager.Instance.ctr += 1;
			if(GameManager.Instance.ctr == 6)
			{
				GameObject.Find ("Fill").GetComponent<FillBox> ().StartCoroutine ("MoveNext");
			}
		}

		if(gameObject.transform.name == "coll9" && other.transform.name == "line")
		{
			Debug.Log("helloo");
			other.gameObject.transform.localPosition = new Vector2(-8.83f,0.61f);
			GameObject.Find ("Fill").GetComponent<FillBox> ().StartCoroutine ("abc");
		}

		// Tests this object's tag against the other's name, so any object tagged pista that meets
		// the one named pk1 runs this.
		if(gameObject.transform.tag == "pista" && other.transform.name == "pk1")
		{
			Debug.Log("helloo");
			
			GameObject.Find ("Hit1").GetComponent <ParticleSystem> ().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			// RotateTo eases both arms to absolute z angles of -70 and 70 degrees over one second
			// after a 0.2 second delay, so a repeat leaves them in the same pose.
			iTween.RotateTo (GameObject.Find ("arm1"), iTween.Hash ("z", -70f, "time", 1f, "delay",0.2f,"easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("arm2"), iTween.Hash ("z", 70f, "time", 1f, "delay",0.2f,"easetype", iTween.EaseType.linear));
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			// count, not ctr, advances here, so the pk1 and pk2 branches do not count toward the
			// ctr threshold of 6.
			GameManager.Instance.count += 1;

		}

		if(gameObject.transform.tag == "pista" && other.transform.name == "pk2")
		{
			Debug.Log("helloo");
			
			GameObject.Find ("Hit2").GetComponent <ParticleSystem> ().Play();
			GameObject.Find("click").GetComponent<AudioSource>().Play();
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			gameObject.GetComponent <SpriteRenderer> ().enabled = false;
			other.gameObject.GetComponent <SpriteRenderer> ().enabled = true;
			iTween.RotateTo (GameObject.Find ("arm1_2"), iTween.Hash ("z", -70f, "time", 1f, "delay",0.2f,"easetype", iTween.EaseType.linear));
			iTween.RotateTo (GameObject.Find ("arm2_2"), iTween.Hash ("z", 70f, "time", 1f, "delay",0.2f,"easetype", iTween.EaseType.linear));
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameManager.Instance.count += 1;
		}

		if(gameObject.transform.name == "choc1" && other.transform.name == "mouthcoll1")
		{
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			// Scales this object to x 0.4 and y 0 over one second, flattening it to zero height
			// while leaving it in the scene.
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.4f, "y", 0f,"time",1f,"easetype", iTween.EaseType.linear));
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("mouth").GetComponent<Animator>().enabled = true;
			// Destroy on a component removes only the Drag script, at the end of the current
			// frame, keeping the object and its other components.
			Destroy(gameObject.GetComponent<Drag>());
			GameObject.Find ("eatS").GetComponent<AudioSource>().Play();
			GameObject.Find ("ds").GetComponent<AudioSource>().Play();
			GameManager.Instance.ctr += 1;
		}

		if(gameObject.transform.name == "choc2" && other.transform.name == "mouthcoll2")
		{
			gameObject.GetComponent <BoxCollider> ().enabled = false;
			other.gameObject.GetComponent <BoxCollider> ().enabled = false;
			iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.4f, "y", 0f,"time",1f,"easetype", iTween.EaseType.linear));
			GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find ("mouth2").GetComponent<Animator>().enabled = true;
			Destroy(gameObject.GetComponent<Drag>());
			GameObject.Find ("eatS").GetComponent<AudioSource>().Play();
			GameObject.Find ("ts").GetComponent<AudioSource>().Play();
			// Only the choc2 branch starts stopAnim on eat; the choc1 branch enables the mouth
			// animator without it.
			GameObject.Find ("eat").GetComponent<eat> ().StartCoroutine ("stopAnim");
			GameManager.Instance.ctr += 1;
		}
	}


	void Update () {
	
	}
}
