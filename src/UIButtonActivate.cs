using UnityEngine;

// This script lets you activate an object when the button is being pressed
[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject	target;
	public bool			state = true;

	void OnClick ()
	{
		// A null target makes the click do nothing; state chooses show or hide.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
