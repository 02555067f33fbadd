/*
 * Runs a chase camera. On the first LateUpdate it finds the Player-tagged object, makes it the
 * target and sets its multSensitivity to 15. Each later frame it matches the target's x, holds y
 * at 3.3, eases z toward 6.3 behind the target, and eases pitch toward angle. ActiveShake sets the
 * shake flag, which pauses this following while a coroutine jitters the camera.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {
	
	public static CameraFollow instance;
	public Transform target;

	public float distance;
	public float angle = 15f;
	public float height = 3.15f;
	 
	 //DEBUT SHAKE
	private float pauseTime; 
	public float shakeDuration;
	public float shakeIntensity; 
	 
	private bool isShaking; 
	private float shakeStartTime;

	Vector3 posCamera;
	Vector3 angleCam;
	
	bool shake = false;

	void Start() {

		m_ok = false;

		instance = this;
	
	} 
	 
	   
	 
	bool m_ok;

	GameObject getPlay;

	void LateUpdate() { 
		// m_ok is set once and never cleared, so the Player lookup runs only on the first frame.
		if(!m_ok)
		{
			getPlay = GameObject.FindWithTag("Player");
			m_ok = true;
			target = getPlay.transform; 
			getPlay.GetComponent<PlayerController>().multSensitivity = 15f;
		}
	
		if (target!=null && !shake) {
			posCamera.x = target.position.x;
			posCamera.y = 3.3f;						
			// Only z is smoothed; x is copied exactly, so sideways moves are followed with no
			// delay.
			posCamera.z = Mathf.Lerp(posCamera.z, target.position.z - 6.3f, Time.deltaTime * 2f);
			transform.position = posCamera;

			angleCam.x = angle;
			angleCam.y = transform.eulerAngles.y;
			angleCam.z = transform.eulerAngles.z;
			// Only the x Euler angle changes; y and z are passed through as they are.
			transform.eulerAngles =  Vector3.Lerp(transform.eulerAngles,angleCam,3.5f*Time.deltaTime);
		}

	}
	
	public void ActiveShake(){
		shake = true;
		
		StartCoroutine (ShakeCamera ());
	}
	
	IEnumerator ShakeCamera(){
		
		float count = 0f;
		
		Vector3 pos = Vector3.zero;
		
		// The jitter lasts until smoothDeltaTime adds up past 0.4 s, about 24 frames at 60 fps;
		// yield return 0 waits one frame.
		while (count <= 0.4f) {
			count += 1f*Time.smoothDeltaTime;
			pos.x = target.position.x + Random.Range(-0.05f,0.05f);
			pos.y = 3.3f;
			pos.z = target.position.z - 6.3f;
			transform.position = pos;
			
			
			yield return 0;
			
		}
		
		posCamera.x = target.position.x;
		posCamera.y = 3.3f;						
		// After the shake the camera snaps to distance minus 6.3 from the target's z. Then
		// LateUpdate eases it back to minus 6.3 without distance.
		posCamera.z = target.position.z + distance - 6.3f;
		transform.position = posCamera;
		
		angleCam.x = angle;
		angleCam.y = transform.eulerAngles.y;
		angleCam.z = transform.eulerAngles.z;
		transform.eulerAngles =  angleCam;
		
		// Clearing shake only at the end hands the camera back to LateUpdate.
		shake = false;
		
	}
}
