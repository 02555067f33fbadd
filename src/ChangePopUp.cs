/*
 * Picks the popup texture once at start: frenchPop when the saved language is exactly "French
 * (France)", and englishPop for any other value or none.
 */
using UnityEngine;

public class ChangePopUp : MonoBehaviour {
    public Texture frenchPop;
    public Texture englishPop;

    void Start() 
    {
        if(PlayerPrefs.GetString("LangageSelect") == "French (France)")
        {
           GetComponent<UITexture>().mainTexture = frenchPop;
        }

        else
        {
            GetComponent<UITexture>().mainTexture = englishPop;
        }

    }
}
