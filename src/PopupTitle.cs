using UnityEngine;

/// <summary>
/// nguiTitle must be assigned; both methods toggle its whole hierarchy.
/// </summary>
public class PopupTitle : MonoBehaviour {

	//Objet contenant tous les éléments de NGUI relatif au menu titre
	public GameObject	nguiTitle ; 

	//Désactive tous les éléments de NGUI du titre
	public void	desactivateAllGUI()
	{ 
		nguiTitle.SetActive(false); 
	}
	//Réactive tous les élément NGUI relatif au menu titre
	public void	reactivateAllGUI()
	{
		nguiTitle.SetActive(true) ;
	}
}
