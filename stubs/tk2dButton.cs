// Stand-in for the 2D toolkit's tk2dButton (not the toolkit itself): a tap, delivered by Engine.Press,
// sends ActionUp to targetObject while the button is enabled.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string ActionUp = "";
}
