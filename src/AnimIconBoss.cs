/*
 * Moves this object's local position up and down on Y between about 2.29 and 3.59, with x and z
 * pinned to 0. Each frame it eases toward the current end with Lerp, and the boucle flag tells
 * which way it is heading. When the object gets near that end, it snaps to the end value and flips
 * the flag.
 */
using UnityEngine;

public class AnimIconBoss : MonoBehaviour {

	bool boucle;
	// Use this for initialization
	void Start () {
		boucle = false;
		// Starting at 2.4, below the 3.59 top, with boucle false makes the first move go upward.
		transform.localPosition = new Vector3 (0, 2.4f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		iconAnim ();
	}

	float diff;


	public void iconAnim(){
		if (!boucle) {
			if (transform.localPosition.y <= 3.59f) {
				transform.localPosition = new Vector3 (0, Mathf.Lerp (transform.localPosition.y, 3.6f - 0.01f, Time.deltaTime * 1.2f), 0);
				// Closeness is measured against 3.55, not the 3.59 Lerp target, so the snap to the
				// top comes once y passes 3.45 (for example, 3.46 gives diff 0.09).
				diff = Mathf.Abs (transform.localPosition.y - (3.6f - 0.05f));
				if (diff < 0.1f) {
					transform.localPosition = new Vector3 (0, 3.59f, 0);
					boucle = true;
				}
			}
		}
		else {
			if (transform.localPosition.y >= 2.29f) {
				transform.localPosition = new Vector3 (0, Mathf.Lerp (transform.localPosition.y, 2.3f - 0.01f, Time.deltaTime * 1.2f), 0);
				// Closeness is measured against 2.22, so the snap to the bottom comes once y drops
				// below 2.32 (for example, 2.31 gives diff 0.09).
				diff = Mathf.Abs (transform.localPosition.y - (2.3f - 0.08f));
				if (diff < 0.1f) {
					transform.localPosition = new Vector3 (0, 2.29f, 0);
					boucle = false;
				}
			}
		}
	}


}
