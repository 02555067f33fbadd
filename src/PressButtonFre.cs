/*
 * Slows the player through OnPress or pression unless the countdown lock is on.
 */
using UnityEngine;

public class PressButtonFre : MonoBehaviour {

	public string nameSprite;
	private GameObject getPanel;
	private PlayerController getPlayC;

	private GameObject getManage;
	private GameManager gameMana;

    private GameObject frei;


	// Use this for initialization
	void Start () {

		getManage = GameObject.FindWithTag("PanelGame");
		gameMana = getManage.GetComponent<GameManager>();
		// PlayerController.instance must be set by the time Start runs, since getPlayC is not
		// fetched again.
		getPlayC = PlayerController.instance;
	}

	void OnPress()
	{

			if(!gameMana.lockOnDecompte){
				getPlayC.Slow();

			}


		
	}

    void pression(){

        if(!gameMana.lockOnDecompte){
				getPlayC.Slow();

			}
    }
}
