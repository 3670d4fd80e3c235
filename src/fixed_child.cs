/*
 * Keeps the object's world rotation fixed at its value from Awake.
 */
using UnityEngine;

public class fixed_child : MonoBehaviour {
	
	private Quaternion rotation;
	void Awake(){
		rotation = transform.rotation;
	}
	void LateUpdate(){
		transform.rotation = rotation;
	}
}
