/*
 * Launches a mission from the level menu by storing a random map, a lane choice from the
 * difficulty, a distance and the level in preferences, then loading the game scene.
 */
using UnityEngine;


public class SelectLevel : MonoBehaviour {

    public int levelSelected;
    int rand;
    int rand2;
	
    
	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("kilometre")) {
            PlayerPrefs.SetInt("kilometre", 750);
        }
	}
	
	
    void OnClick() {
        
            // Clicks do nothing unless this object's BoxCollider is set as a trigger.
            if (GetComponent<BoxCollider>().isTrigger)
            {
            // mode mission à vrai
                    PlayerPrefs.SetInt("MissionOnRoad", 1);
                    // With the maximum excluded, rand is 1, 2 or 3, so the map is PeriphSud,
                    // PeriphNord or A3.
                    rand = UnityEngine.Random.Range(1, 4);

                    if (rand == 0)
                    {
                        PlayerPrefs.SetString("CarteSelect", "Paris");
                    }
                    else if (rand == 1)
                    {
                        PlayerPrefs.SetString("CarteSelect", "PeriphSud");
                    }
                    else if (rand == 2)
                    {
                        PlayerPrefs.SetString("CarteSelect", "PeriphNord");
                    }
                    else if (rand == 3)
                    {
                        PlayerPrefs.SetString("CarteSelect", "A3");
                    }
                    else if (rand == 4)
                    {
                        PlayerPrefs.SetString("CarteSelect", "A4");
                    }
                    // Difficulty 1 maps to choixSens 2, 2 to 1 and 3 to 3; any other difficulty
                    // keeps the choixSens already stored.
                    if (PlayerPrefs.GetInt("DifficultyLevel") == 1){
                        PlayerPrefs.SetInt("choixSens", 2);
                    }
                    else if (PlayerPrefs.GetInt("DifficultyLevel") == 2) {
                        PlayerPrefs.SetInt("choixSens", 1);
                    }
                    else if (PlayerPrefs.GetInt("DifficultyLevel") == 3) {
                        PlayerPrefs.SetInt("choixSens", 3);
                    }
                    PlayerPrefs.SetInt("SelectedMission", 1);
                    // Level 0 gives 750; later levels give 500 × (level + 1), so level 1 gives
                    // 1000 and level 2 gives 1500.
                    if (levelSelected == 0)
                    {
                        // premier niveau
                        PlayerPrefs.SetInt("kilometre", 750);

                    }
                    else
                    {
                        // niveau 2 et autres
                        PlayerPrefs.SetInt("kilometre", 500 * (levelSelected + 1));
                    }



                    PlayerPrefs.SetInt("LevelPlayer",levelSelected);
                    // The same scene is loaded whatever map was picked; CarteSelect and choixSens
                    // are read by SelectionObstacleAndSceneObj.
                    Application.LoadLevel("Game_SceneParis");

            }
    }
}
