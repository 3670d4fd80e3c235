using UnityEngine;

/// <summary>
/// Lets the player move this object: while the pointer holds it, it follows the pointer and keeps its z.
/// </summary>
public class Drag : MonoBehaviour
{
	private Vector3 offset;

	void OnMouseDown()
	{
		offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	void OnMouseDrag()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
		transform.position = new Vector3(point.x, point.y, transform.position.z);
	}
}
