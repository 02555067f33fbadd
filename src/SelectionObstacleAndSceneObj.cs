/*
 * Configures the infinite generator for the stored map and lane direction: it copies one inspector
 * list of scene objects into InfiniteObjectManager.scenes, sets its obstacle list and turns the
 * three lane car generators on or off. It runs in Awake, so these choices are in place before any
 * Start in the scene runs.
 */
using UnityEngine;

public class SelectionObstacleAndSceneObj : MonoBehaviour {

	private InfiniteObjectManager getManage;

	public SceneObject[] parisObj;
	public SceneObject[] a3Obj;
	public SceneObject[] periphSudObj;
	public SceneObject[] periphNordObj;
	public SceneObject[] a14Obj;
	public ObstacleObject[] obstacleObj;


	void Awake () {

		// Requires an InfiniteObjectManager on this same object.
		getManage = transform.GetComponent<InfiniteObjectManager> ();


		// instancie tous les objects que l'on veut dans les scènes.
		if (PlayerPrefs.GetString("CarteSelect") == "A4") {
			// A4 takes a3Obj and A3 takes a14Obj, while the other maps take the list of their own
			// name; a map name not listed leaves scenes unchanged.
			getManage.scenes = new SceneObject[a3Obj.Length];
			
			for (int i = 0; i < a3Obj.Length; i++) {
				// Elements are copied into a new array, so the manager holds its own array of the
				// same objects rather than the inspector array.
				getManage.scenes[i] = a3Obj[i];
			}
	
		}

		if (PlayerPrefs.GetString("CarteSelect") == "Paris") {
			getManage.scenes = new SceneObject[parisObj.Length];
			
			for (int i = 0; i < parisObj.Length; i++) {
				getManage.scenes[i] = parisObj[i];
			}
	
		}

		if (PlayerPrefs.GetString("CarteSelect") == "PeriphSud") {
			getManage.scenes = new SceneObject[periphSudObj.Length];
			
			for (int i = 0; i < periphSudObj.Length; i++) {
				getManage.scenes[i] = periphSudObj[i];
			}
	
		}

		if (PlayerPrefs.GetString("CarteSelect") == "PeriphNord") {
			getManage.scenes = new SceneObject[periphNordObj.Length];
			
			for (int i = 0; i < periphNordObj.Length; i++) {
				getManage.scenes[i] = periphNordObj[i];
			}
	
		}

		if (PlayerPrefs.GetString("CarteSelect") == "A3") {
			getManage.scenes = new SceneObject[a14Obj.Length];
			
			for (int i = 0; i < a14Obj.Length; i++) {
				getManage.scenes[i] = a14Obj[i];
			}
	
		}




		//choix de la direction sur le troncon

		if (PlayerPrefs.GetInt("choixSens") == 1 ) {
			//3 voitures doivent aller à contre sens.

			getManage.obstacles = new ObstacleObject[obstacleObj.Length];
			

			// choixSens 1 runs only the secLane generator, with the full obstacle list. All three
			// tagged objects must exist, or FindWithTag returns null here.
			GameObject.FindWithTag("secLane").GetComponent<implementationTestSecLane>().enabled = true;
			GameObject.FindWithTag("firstlane").GetComponent<implementationTestFirstLane>().enabled = false;
			GameObject.FindWithTag("secLaneSc").GetComponent<implementationTestSecLaneSC>().enabled = false;


			
			for (int i = 0; i < obstacleObj.Length; i++) {
				getManage.obstacles[i] = obstacleObj[i];
			}
		} 

		else if (PlayerPrefs.GetInt("choixSens") == 2 ) {
			// 1ere double voie à de gauche à droite
			getManage.obstacles = new ObstacleObject[0];

			
			// choixSens 2 empties the obstacle list and runs both the secLane and the firstlane
			// generators.
			GameObject.FindWithTag("secLane").GetComponent<implementationTestSecLane>().enabled = true;
			GameObject.FindWithTag("firstlane").GetComponent<implementationTestFirstLane>().enabled = true;
			GameObject.FindWithTag("secLaneSc").GetComponent<implementationTestSecLaneSC>().enabled = false;


		} 

		else if (PlayerPrefs.GetInt("choixSens") == 3 ) {
			//Autre double voie de droite à gauche obstacle en moins
			

			GameObject.FindWithTag("firstlane").GetComponent<implementationTestFirstLane>().enabled = false;
			// choixSens 3 runs only the secLaneSc generator, with the full obstacle list; a value
			// outside 1 to 3 leaves obstacles and generators as they were.
			GameObject.FindWithTag("secLaneSc").GetComponent<implementationTestSecLaneSC>().enabled = true;
			GameObject.FindWithTag("secLane").GetComponent<implementationTestSecLane>().enabled = false;

			getManage.obstacles = new ObstacleObject[obstacleObj.Length];
	

			for (int i = 0; i < obstacleObj.Length; i++) {
				getManage.obstacles[i] = obstacleObj[i];
			}
		} 

	}	
}
