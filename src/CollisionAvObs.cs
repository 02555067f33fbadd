using UnityEngine;

public class CollisionAvObs : MonoBehaviour
{
    //Script utilise pour diminuer la vitesse de la voiture si elle est derriere une voiture IA.
	public void OnTriggerEnter (Collider other) 
    {
        if (other.tag == "carSecLane")
        {
            // Speed is set once on entry; this script never resets it.
            transform.GetComponent<MoveCar>().speedCar = 0.5f;
        }
    }
}
