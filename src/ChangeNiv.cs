/*
 * Each physics step, writes the saved difficulty into this label: 1 gives EASY, 2 MEDIUM and 3
 * HARD. Any other value leaves the text unchanged.
 */
using UnityEngine;

public class ChangeNiv : MonoBehaviour {

	void FixedUpdate ()
    {
        if (PlayerPrefs.GetInt("DifficultyLevel") == 1)
        {
            GetComponent<UILabel>().text = "EASY";
        }

        else if (PlayerPrefs.GetInt("DifficultyLevel") == 2)
        {
            GetComponent<UILabel>().text = "MEDIUM";
        }

        else if (PlayerPrefs.GetInt("DifficultyLevel") == 3)
        {
            GetComponent<UILabel>().text = "HARD";
        }
    }
}
