// Stand-in for the NGUI interface library: TweenPosition (moves its transform, then disables itself).
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float mFactor;

	void Update()
	{
		mFactor += duration > 0f ? Time.deltaTime / duration : 1f;
		transform.localPosition = Vector3.Lerp(from, to, mFactor);
		if (mFactor >= 1f) enabled = false;
	}
}
