/*
 * Acts as the despawn trigger. Any car with one of the three lane tags that enters it is switched
 * off and its mover stopped, which frees it for its spawner to recycle.
 */
using UnityEngine;

public class wallcollider1F : MonoBehaviour {

	private int libre;
	private int popC;

	private void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "carSecLane") {
			col.gameObject.SetActive(false);
			col.GetComponent<MoveCar>().setLaunch(false);
		}
		if (col.gameObject.tag == "carFirstLane") {
			col.gameObject.SetActive(false);
			col.GetComponent<MoveCarFirstWAy>().setLaunch(false);
		}
		if (col.gameObject.tag=="carSecLaneSC") {
			col.gameObject.SetActive(false);
			col.GetComponent<MoveCarSC>().setLaunch(false);
		}
	}
}
