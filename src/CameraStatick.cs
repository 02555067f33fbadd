/*
 * Keeps the camera at (0, 3.3, 0) whenever its x drifts from zero and no shake is running.
 * ActiveShake raises the shake flag and starts a coroutine that jitters the camera sideways around
 * the target for about 0.2 seconds. The coroutine then puts the camera back at (0, 3.3, 0), sets
 * its x tilt to angle, and clears the flag so LateUpdate resumes its correction.
 */
using UnityEngine;
using System.Collections;

public class CameraStatick : MonoBehaviour
{
    public static CameraStatick instance;

    public Transform target;
    Transform transf;
    public float distance = 0.25f;
    float pauseTime;

    public float shakeDuration = 0.25f;
    public float shakeIntensity = 0.00075f;
    bool isShaking;
    float shakeStartTime;
    float shakeDelta;
    float currentShakeIntensity;

    Vector3 targetPosition;
    Quaternion targetRotation;

    public float angle = 15;
    public float height=3.15f;

    Vector3 posCamera;
    Vector3 angleCam;

    bool shake;
    bool switc;
    GameObject getPlay;
    bool m_ok;

    public void ActiveShake()
    {
        shake = true;
        StartCoroutine(ShakeCamera()); //Lance la coroutine de shake
    }

    public void LateUpdate()
    {
        if(!shake)
        {
            // Only x is tested, so a drift in y or z alone is left as it is.
            if (transform.position.x != 0)
            {
                transform.position = new Vector3(0,3.3f,0);
            }
        }
    }

    IEnumerator ShakeCamera()
    {
        float count = 0;
        Vector3 pos = Vector3.zero;
        // count grows by smoothDeltaTime, so the loop lasts about 0.2 seconds of game time at any
        // frame rate. Each frame, x is the target's x plus a random offset of up to ±0.05.
        while (count <= 0.2f)
        {
            count += 1 * Time.smoothDeltaTime;
            pos.x = target.position.x + Random.Range(-0.05f, 0.05f);
            pos.y = target.position.y;  
            pos.z = target.position.z;
            transform.position = pos;
            yield return 0;
        }

        transform.position = posCamera;
        posCamera.x = 0;
        posCamera.y = 3.3f;
        posCamera.z = 0;
        transform.position = posCamera;

        angleCam.x = angle;
        angleCam.y = transform.eulerAngles.y;
        angleCam.z = transform.eulerAngles.z;
        transform.eulerAngles = angleCam;

        // The flag is cleared only after the rest pose is applied, so LateUpdate never fights the
        // shake.
        shake = false;
    }
}
