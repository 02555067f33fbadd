using UnityEngine;

/// <summary>
/// Scene singleton on the PanelGame object: score and time of the current run.
/// </summary>
public class DataManager : MonoBehaviour
{
	public static DataManager instance;

	public float comboMulti = 1;

	private float startTime;

	public void Awake()
	{
		instance = this;
		// La partie commence avec la scène
		startTime = Time.time;
	}

	// Distance parcourue pendant la partie, multipliée par le combo si demandé
	public int getScore(bool withCombo)
	{
		float distance = PlayerController.instance.totalMoveDistance;
		return (int)(withCombo ? distance * comboMulti : distance);
	}

	// Rien n'ajoute de bonus dans ce code (BonusScore et BonusVoieOppo ne font rien)
	public int getTotalBonus()
	{
		return 0;
	}

	public int getTotalScore()
	{
		return getScore(true) + getTotalBonus();
	}

	// Secondes écoulées depuis le début de la partie
	public float getTemps()
	{
		return Time.time - startTime;
	}
}
