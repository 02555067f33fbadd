/*
 * At start, wraps this object in a new "camParent" placed at (0, 2.5, 24) under the old parent,
 * and turns on the gyroscope if the device has one. Each frame it sets the local rotation from the
 * device attitude and stores gravity and its x component in public fields. Without a gyroscope,
 * nothing is updated.
 */
using UnityEngine;

public class GyroController : MonoBehaviour {
    private bool gyroBool;
    public int which;
    private Gyroscope gyro;
    private Quaternion rotFix;
    public Quaternion camRot;
    PlayerController playerController;
    public float valGyro;
    bool vald;
    public Vector3 gravit;

    void Start() {

        rotFix = Quaternion.identity;

        Transform parent = transform.parent;
        GameObject camParent = new GameObject("camParent");
        camParent.transform.position = transform.position;
        transform.parent = camParent.transform;
        camParent.transform.parent = parent;
        // The position is set after reparenting, so the wrapper always ends up at this world
        // point, wherever the object started.
        camParent.transform.position = new Vector3(0f, 2.5f, 24f);

        gyroBool = SystemInfo.supportsGyroscope;
        if (gyroBool) {
            gyro = Input.gyro;
            gyro.enabled = true;
        } else {
            print("no gyro");
        }
    }


    void Update() {
        if (gyroBool) {
            gravit = gyro.gravity;
            valGyro = gyro.gravity.x;
            camRot = gyro.attitude * rotFix;
            transform.localRotation = camRot;
        }
    }
}
