/*
 * Tunes traffic for the stored difficulty in Awake: it sets the start value of the second
 * no-collidable probability entry and how many cars each of the three lane generators pops.
 */
using UnityEngine;

public class SetNbCarOnMap : MonoBehaviour {

	public float setFirstLaneInfiniteSyste;
	
	public float setFirstLane;
	public float setSecLane1S;
	public float setSecLaneCS;

	// Use this for initialization
	void Awake () {
		// Higher difficulty lowers the probability start value (0.6, 0.35, 0.25) and raises the
		// car count (7, 9, 10); any other difficulty leaves both as configured.
		if (PlayerPrefs.GetInt ("DifficultyLevel") == 1) {
			InfiniteObjectGenerator.instance.noCollidableProbability.values[1].startValue = 0.6f;
			// Each tagged object must exist and carry its generator component, and
			// InfiniteObjectGenerator.instance must already be set when this Awake runs.
			GameObject.FindWithTag("secLane").GetComponent<implementationTestSecLane> ().nbCarAPop = 7;
			GameObject.FindWithTag("firstlane").GetComponent<implementationTestFirstLane> ().nbCarAPop = 7;
			GameObject.FindWithTag("secLaneSc").GetComponent<implementationTestSecLaneSC> ().nbCarAPop = 7;
		}

		else if (PlayerPrefs.GetInt ("DifficultyLevel") == 2) {
			InfiniteObjectGenerator.instance.noCollidableProbability.values[1].startValue = 0.35f;
			GameObject.FindWithTag("secLane").GetComponent<implementationTestSecLane> ().nbCarAPop = 9;
			GameObject.FindWithTag("firstlane").GetComponent<implementationTestFirstLane> ().nbCarAPop = 9;
			GameObject.FindWithTag("secLaneSc").GetComponent<implementationTestSecLaneSC> ().nbCarAPop = 9;
		}

		else if (PlayerPrefs.GetInt ("DifficultyLevel") == 3) {
			InfiniteObjectGenerator.instance.noCollidableProbability.values[1].startValue = 0.25f;
			GameObject.FindWithTag("secLane").GetComponent<implementationTestSecLane> ().nbCarAPop = 10;
			GameObject.FindWithTag("firstlane").GetComponent<implementationTestFirstLane> ().nbCarAPop = 10;
			GameObject.FindWithTag("secLaneSc").GetComponent<implementationTestSecLaneSC> ().nbCarAPop = 10;
		}

	}
}
