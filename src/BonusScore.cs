/*
 * Start resets the counters, sets comboInc to 50 and increasecombo to 1, and records an end time
 * two seconds ahead. It also gets the DataManager from the object tagged PanelGame and takes the
 * GUIManager singleton. The trigger, Update and popUp bodies are empty.
 */
using UnityEngine;

public class BonusScore : MonoBehaviour {
	
	public int bonusScore = 10;
	bool pass;
	int comboInc;
	
	DataManager dataM;
	GameObject getD;
	string[] alreadygive = new string[2];
	public int countBonus;

	public int carTouchContreSens = 0;

	float endTime;
	float timeLeft;
	float increasecombo;


	public float valPourcent = 2f;
	public int bonusAffiche;

	bool m_ok;
	private GUIManager guiManage;

	// Use this for initialization
	void Start () {
		countBonus = 0;
		carTouchContreSens = 0;
		comboInc = 50;
		// FindWithTag returns null if no object has the PanelGame tag, and the GetComponent call
		// on the next line would then throw.
		getD=GameObject.FindWithTag("PanelGame");
		dataM=getD.GetComponent<DataManager>();
		pass = true;
		endTime = Time.time + 2f;
		increasecombo = 1f;
		guiManage = GUIManager.instance;
	}

	public void OnTriggerEnter(Collider other) {
	}

	void Update () {

	}

	void popUp(){
	}
}
