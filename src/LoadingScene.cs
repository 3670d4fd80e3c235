using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen. Each level's next sets SceneNumber and loads this scene, which then loads the
/// level that SceneNumber names: build index SceneNumber + 1, as the menu is at index 0.
/// </summary>
public class LoadingScene : MonoBehaviour
{
	public static int SceneNumber;

	void Start()
	{
		SceneManager.LoadScene(SceneNumber + 1);
	}
}
