using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class BgSoundScript : MonoBehaviour
{
    static BgSoundScript kept;
    // Use this for initialization
    void Start()
    {
        // Keeps the first background music object alive across scene loads; the copy that each
        // later load of its scene brings is destroyed, so one music plays.
        if (kept != null)
        {
            Destroy(gameObject);
            return;
        }
        kept = this;
        DontDestroyOnLoad(gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
