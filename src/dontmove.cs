/*
 * Copies the parent's world position onto this object every frame.
 */
using UnityEngine;
public class dontmove : MonoBehaviour {

	void Update () {
		transform.position = transform.parent.transform.position;
	}
}
