/*
 * Start gets the object tagged PanelGame and takes its DataManager and GUIManager components, then
 * clears passeOne. FixedUpdate has an empty body.
 */
using UnityEngine;

public class BonusVoieOppo : MonoBehaviour {

	public float bonusScore = 0.2f;
	DataManager dataM;
	GameObject getD;
	private GUIManager guiManage;
	
	bool passeOne;
	PlayerController GetPlayer;
	private float tempDist;

	void Start () {
		getD=GameObject.FindWithTag("PanelGame");
		dataM=getD.GetComponent<DataManager>();
		guiManage=getD.GetComponent<GUIManager>();
		passeOne = false;
	}

	void FixedUpdate () {
	}
	
	
}
