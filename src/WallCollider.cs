/*
 * Deactivates traffic cars that enter this trigger and clears the launched flag on the movement
 * script matching each car's tag; other objects are left untouched.
 */
using UnityEngine;

public class WallCollider : MonoBehaviour {
    
    int libre, popC;

	void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "carSecLane")
        {
            col.gameObject.SetActive(false);
            col.GetComponent<MoveCar>().setLaunch(false);
        }

        if (col.gameObject.tag == "carFirstLane")
        {
            col.gameObject.SetActive(false);
            col.GetComponent<MoveCarFirstWAy>().setLaunch(false);
        }


        if (col.gameObject.tag == "carSecLaneSC")
        {
            col.gameObject.SetActive(false);
            col.GetComponent<MoveCarSC>().setLaunch(false);
        }
    }
}
