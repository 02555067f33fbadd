using UnityEngine;

public class ResizeTune : MonoBehaviour {

    // script créé car le joueur ne met jamais à jour son inventaire.

	// Use this for initialization
	void Start () {

        // The keys must be set before any EncryptedPlayerPrefs read or write below.
        EncryptedPlayerPrefs.keys = new string[5];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_0";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_4";


        // Sticker is seeded from plain PlayerMoney only when missing or zero; values above
        // 2,000,000 are treated as invalid and reset to 0.
        if (!EncryptedPlayerPrefs.HasKey("Sticker") || EncryptedPlayerPrefs.GetInt("Sticker") == 0)
        {

            // If this counter is too high it means that the active inventory is not initializing 
            int playerMoney = PlayerPrefs.GetInt("PlayerMoney");
            if (playerMoney > 2000000){
                playerMoney = 0;
            }
            EncryptedPlayerPrefs.SetInt("Sticker", playerMoney);
        }

    }
}
