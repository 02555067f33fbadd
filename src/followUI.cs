/*
 * Each frame, keeps this object 0.35 to the left of targetCam on X, while its Y and Z stay fixed.
 */
using UnityEngine;

public class followUI : MonoBehaviour {

	public Transform targetCam;
	private Vector3 posCamera;
	private Vector3 camOld;

	void LateUpdate () {
		posCamera.x=targetCam.position.x - 0.35f;
		posCamera.y=transform.position.y;
		posCamera.z=transform.position.z;

		transform.position = posCamera;
	}
}
