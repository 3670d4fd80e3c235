/*
 * Scrolls the background left while GameManager.Instance.move_car is true, with the four wheels t1
 * to t4 spinning, and ends the drive once the background passes x = -13.7. moveCar_down and
 * moveCar_up set and clear the flag and start and stop the engine sound, and next loads the
 * following scene through LoadingScene.
 */
using UnityEngine;

public class Dilivery : MonoBehaviour {
	public  GameObject bg;
	// Use this for initialization
	void Start () {
	
		iTween.MoveTo (GameObject.Find ("cloud1"), iTween.Hash ("x",5.78f,"time",10f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("cloud2"), iTween.Hash ("x",-5.97f,"time",12f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		// The flag lives on the shared GameManager, so it is cleared here to keep the truck still
		// when the scene opens, whatever value it held before.
		GameManager.Instance.move_car = false;
	}
	public void moveCar_down()
	{
		// Once the road has reached its end, the drive is over and the button drives no more.
		if (GameObject.Find ("bg").transform.localPosition.x < -13.7f) return;
		GameManager.Instance.move_car = true;
		GameObject.Find ("truckS").GetComponent<AudioSource>().Play();
	}

	public void moveCar_up()
	{
		GameManager.Instance.move_car = false;
		// iTween.Stop ends the looping wheel spins that Update started, so the wheels halt with
		// the background.
		iTween.Stop (GameObject.Find ("t1"));
		iTween.Stop (GameObject.Find ("t2"));
		iTween.Stop (GameObject.Find ("t3"));
		iTween.Stop (GameObject.Find ("t4"));
		GameObject.Find ("truckS").GetComponent<AudioSource>().Stop();
	}
	
	public void next()
	{
		GameObject.Find ("click").GetComponent<AudioSource>().Play();
		// The static scene number is set before the load call so it is already in place when
		// LoadingScene opens.
		LoadingScene.SceneNumber = 18;
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");
	}
	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.move_car == true)
		{
						// Moves 5 units per second to the left; at 60 frames per second that is
						// about 0.083 units a frame.
						bg.transform.Translate(-5f * Time.deltaTime, 0, 0);
						// Started every frame while driving; each frame's spin takes over from the last,
						// so each wheel keeps one until moveCar_up stops it.
						iTween.RotateBy (GameObject.Find ("t1"), iTween.Hash ("z", -45f, "speed", 200f,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.linear));
						iTween.RotateBy(GameObject.Find ("t2"), iTween.Hash ("z", -45f, "speed", 200f,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.linear));
						iTween.RotateBy(GameObject.Find ("t3"), iTween.Hash ("z", -45f, "speed", 200f,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.linear));
						iTween.RotateBy(GameObject.Find ("t4"), iTween.Hash ("z", -45f, "speed", 200f,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.linear));

			
						// Clearing the flag here means this end sequence runs on one frame only,
						// after which the truck tweens to x 13.7 and the object named next bounces
						// to y 1.64.
						if (GameObject.Find ("bg").transform.localPosition.x < -13.7f) {
								GameObject.Find("Go").GetComponent<SpriteRenderer>().enabled = false;
								GameManager.Instance.move_car = false;
								iTween.MoveTo (GameObject.Find ("truck"), iTween.Hash ("x", 13.7f, "y", -0.86f, "time", 2f,"easetype",iTween.EaseType.linear));
								GameObject.Find ("spi").GetComponent<ParticleSystem> ().Play();
								GameObject.Find ("parS").GetComponent<AudioSource>().Play();
								iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", 1.64f, "time", 2f,"easetype",iTween.EaseType.easeOutBounce));
				
						}
		}
	}
}
