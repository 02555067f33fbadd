/*
 * Ends the game when the player enters this trigger, and switches off traffic cars that reach it.
 */
using UnityEngine;

public class OutOfBound : MonoBehaviour 
{
	// Remarque : Désactivation des voitures IA.

	private GameManager gameManage;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			gameManage = GameManager.instance;

			gameManage.gameOver(GameOverType.Wall, true);
		}

		// Each car tag maps to its own movement script; setLaunch(false) clears that script's
		// launched flag after the car is deactivated.
		if (other.gameObject.tag == "carSecLane"){
			other.gameObject.SetActive(false);
			other.GetComponent<MoveCar>().setLaunch(false);
		}
		
		if (other.gameObject.tag == "carFirstLane"){
			other.gameObject.SetActive(false);
			other.GetComponent<MoveCarFirstWAy>().setLaunch(false);
		}
		
		
		if (other.gameObject.tag == "carSecLaneSC"){
			other.gameObject.SetActive(false);
			other.GetComponent<MoveCarSC>().setLaunch(false);
		}
	}
}
