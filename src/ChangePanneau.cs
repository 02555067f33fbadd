/*
 * Opens or greys out a level-select button by comparing its level number currentNiv with the saved
 * progress for the current difficulty. Each physics step it reads the button's sprite names and
 * picks the progress key for difficulty 1, 2 or 3. It then either shows the normal sprite on the
 * first child, enables the UIButton and makes the BoxCollider a trigger, or does the reverse. On
 * medium and hard, level 0 is always open. Any other difficulty value changes nothing.
 */
using UnityEngine;

public class ChangePanneau : MonoBehaviour
{
    /// <summary>
    /// Level number this button stands for, compared with PlayerLevel_E, PlayerLevel_M or
    /// PlayerLevel_H.
    /// </summary>
    public int currentNiv;

    string normalSprit;
    string disableSprit;

    void Start()
    {
        // Seeds "PlayerLevel" on first run, but the unlock checks below read only the
        // per-difficulty keys.
        if (!PlayerPrefs.HasKey("PlayerLevel"))
        {
            PlayerPrefs.SetInt("PlayerLevel", 0);
        }
    }

	void FixedUpdate ()
    {
        // Read every step, so the displayed sprite follows any change made to the UIButton's
        // sprite names.
        normalSprit = transform.GetComponent<UIButton>().normalSprite;
        disableSprit = transform.GetComponent<UIButton>().disabledSprite;

        if(PlayerPrefs.GetInt("DifficultyLevel") == 1)
        {
            // Example: with PlayerLevel_E = 3, buttons with currentNiv 0 to 3 open and those from
            // 4 up stay disabled. A missing key reads as 0, which still opens level 0.
            if (PlayerPrefs.GetInt("PlayerLevel_E") >= currentNiv)
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = normalSprit;
                transform.GetComponent<UIButton>().enabled = true;
                transform.GetComponent<BoxCollider>().isTrigger = true;
            }

            else
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = disableSprit;
                transform.GetComponent<UIButton>().enabled = false;
                transform.GetComponent<BoxCollider>().isTrigger = false;
            }
        }

        if (PlayerPrefs.GetInt("DifficultyLevel") == 2)
        {
            // Level 0 skips the progress lookup, so it opens even when PlayerLevel_M was never
            // saved.
            if (currentNiv == 0)
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = normalSprit;
                transform.GetComponent<UIButton>().enabled = true;
                transform.GetComponent<BoxCollider>().isTrigger = true;
            }

            else if (PlayerPrefs.GetInt("PlayerLevel_M") >= currentNiv)
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = normalSprit;
                transform.GetComponent<UIButton>().enabled = true;
                transform.GetComponent<BoxCollider>().isTrigger = true;
            }

            else
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = disableSprit;
                transform.GetComponent<UIButton>().enabled = false;
                transform.GetComponent<BoxCollider>().isTrigger = false;
            }
        }

        if (PlayerPrefs.GetInt("DifficultyLevel") == 3)
        {
            if (currentNiv == 0)
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = normalSprit;
                transform.GetComponent<UIButton>().enabled = true;
                transform.GetComponent<BoxCollider>().isTrigger = true;
            }

            else if (PlayerPrefs.GetInt("PlayerLevel_H") >= currentNiv)
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = normalSprit;
                transform.GetComponent<UIButton>().enabled = true;
                transform.GetComponent<BoxCollider>().isTrigger = true;
            }

            else
            {
                transform.GetChild(0).GetComponent<UISprite>().spriteName = disableSprit;
                transform.GetComponent<UIButton>().enabled = false;
                transform.GetComponent<BoxCollider>().isTrigger = false;
            }
        }
	}
}
