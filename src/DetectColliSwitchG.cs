/*
 * Sets careCarLeft on the parent's SwitchingLane when an obstacle, carSecLane or carFirstLane
 * object enters this trigger. It clears the flag when any of them leaves. All tags share one flag,
 * so one object leaving clears it even while another tagged object is still inside.
 */
using UnityEngine;

public class DetectColliSwitchG : MonoBehaviour
{
    //Gere les colliders de la voiture des gauches pour le script de placement sur la voie de droite.
    void OnTriggerEnter(Collider collis)
    {
        // The parent must carry SwitchingLane, because every branch writes to it through
        // transform.parent.
        if (collis.gameObject.tag == "obstacle")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = true;
        }

        if (collis.gameObject.tag == "carSecLane")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = true;
        }
        if (collis.gameObject.tag == "carFirstLane")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = true;
        }

        if (collis.gameObject.tag == "carFirstLane")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = true;
        }
    }

    void OnTriggerExit(Collider colliExi)
    {
        if (colliExi.tag == "obstacle")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = false;
        }

        if (colliExi.gameObject.tag == "carSecLane")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = false;
        }

        if (colliExi.gameObject.tag == "carFirstLane")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = false;
        }

        if (colliExi.gameObject.tag == "carFirstLane")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarLeft = false;
        }
    }
}
