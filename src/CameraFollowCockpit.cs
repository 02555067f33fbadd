/*
 * Runs a cockpit camera fixed to the Player-tagged target. Start picks a pitch from the
 * LevelPlayer pref. On the first LateUpdate the camera finds the target and sets its
 * multSensitivity to 15. Each later frame it sits at the offset (-0.1, +1.5, +0.4) from the target
 * and eases pitch toward angle. ActiveShake pauses this placement while a coroutine jitters x for
 * about 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class CameraFollowCockpit : MonoBehaviour {
	
	public static CameraFollowCockpit instance;
	public Transform target;
	
	public float distance;
	public float angle = 5.24f;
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
		
		// Values 0, 2, 4, 5, 6 and 7 get 11.24 and all others get 5.24. A missing key reads as 0,
		// so it also gets 11.24.
		if (PlayerPrefs.GetInt ("LevelPlayer") == 0 || PlayerPrefs.GetInt ("LevelPlayer") == 2 || PlayerPrefs.GetInt ("LevelPlayer") == 6 || PlayerPrefs.GetInt ("LevelPlayer") == 4 || PlayerPrefs.GetInt ("LevelPlayer") == 5 || PlayerPrefs.GetInt ("LevelPlayer") == 7) {
			angle = 11.24f;
		} else {
			angle = 5.24f;
		}
		
		m_ok = false;

		instance = this; 
	} 
	 
	   
	 
	bool m_ok;
	GameObject getPlay;
	void LateUpdate() { 

		// The flag stays true after the first frame, so the target lookup runs once.
		if(!m_ok)
		{
			getPlay = GameObject.FindWithTag("Player");
			m_ok = true;
			target = getPlay.transform; 
			getPlay.GetComponent<PlayerController>().multSensitivity = 15f;
		}

		// Position is copied with no smoothing, so the camera stays fixed to the target.
		if (target!=null && !shake) {
			posCamera.x = target.position.x-0.1f;
			posCamera.y = target.position.y+1.5f;						
			posCamera.z = target.position.z + 0.4f;
			transform.position = posCamera;
			
			angleCam.x = angle;
			angleCam.y = transform.eulerAngles.y;
			angleCam.z = transform.eulerAngles.z;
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
		
		// The jitter loop runs until smoothDeltaTime adds up past 0.2 s and yields one frame per
		// pass. x varies by up to ±0.05 while y and z keep the cockpit offset.
		while (count <= 0.2f) {
			count += 1f*Time.smoothDeltaTime;
			pos.x = target.position.x + Random.Range(-0.05f,0.05f);
			pos.y = target.position.y+1.5f;
			pos.z = target.position.z + 0.4f;
			transform.position = pos;
			
			
			yield return 0;
			
		}
		
		posCamera.x = target.position.x;
		// This snap uses height and distance minus 6.3, not the cockpit offset. The next
		// LateUpdate puts the camera back at the offset at once, since position is not smoothed
		// there.
		posCamera.y = target.position.y + height;
		posCamera.z = target.position.z + distance - 6.3f;
		transform.position = posCamera;
		
		angleCam.x = angle;
		angleCam.y = transform.eulerAngles.y;
		angleCam.z = transform.eulerAngles.z;
		// The pitch is set straight to angle here, not eased.
		transform.eulerAngles =  angleCam;
		
		shake = false; 
		
	} 
	    
}
