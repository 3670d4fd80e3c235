using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class BgSoundScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Keeps the background music object alive across scene loads; a copy already placed in a
        // later scene would be added on top of it.
        DontDestroyOnLoad(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
