/*
 * Polls the accelerate button every frame and, while it reads as pressed, speeds the player up
 * unless the countdown lock is on.
 */
using UnityEngine;

public class PressButtonAcc : MonoBehaviour {

	public string nameSprite;
	private GameObject getPanel;
	private PlayerController getPlayC;

	private GameObject getManage;
	private GameManager gameMana;

    private GameObject acce;


	// Use this for initialization
	void Start () {


		getManage = GameObject.FindWithTag("PanelGame");

		gameMana = getManage.GetComponent<GameManager>();
	}

	void OnPress()
	{
		if(!gameMana.lockOnDecompte){
			getPlayC.SpeedUp();
		}
		
	}

	// Update is called once per frame
	void Update () {
		// Fetched on first use and again whenever still null, so Update keeps retrying until the
		// instance is set.
		if(getPlayC == null)
		{
			getPlayC = PlayerController.instance;
		}
        if(acce == null){
            acce = GameObject.FindWithTag("accel");
        }

		nameSprite = acce.GetComponent<UIButton>().state.ToString() ;


		if(nameSprite == "Pressed")
		{
			OnPress();
		}
	}
}
