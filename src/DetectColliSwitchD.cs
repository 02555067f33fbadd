using UnityEngine;

public class DetectColliSwitchD : MonoBehaviour
{

    //Gere les colliders de la voiture des droites pour le script de placement sur la voie de gauche
    void OnTriggerEnter(Collider collis)
    {
        // Only obstacle tags count here. Requires a SwitchingLane component on the parent.
        if (collis.tag == "obstacle")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarRight = true;
        }
    }

    void OnTriggerExit(Collider colliExi)
    {
        // Clears the flag when an obstacle leaves the trigger.
        if (colliExi.tag == "obstacle")
        {
            this.transform.parent.GetComponent<SwitchingLane>().careCarRight = false;
        }
    }
}
