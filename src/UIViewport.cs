/*
 * Each LateUpdate projects topLeft and bottomRight through sourceCamera and sizes this camera's
 * viewport rect and orthographic size to match.
 */
using UnityEngine;

/// <summary>
/// This script makes it possible to show a 3D camera in a GUI
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// With no source camera assigned, it falls back to the camera tagged MainCamera.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// If either corner is unassigned, the rect and size are left unchanged.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 botRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen y starts at the bottom, so the rect's y origin comes from bottomRight. For
			// example, corners at (100, 400) and (300, 200) on an 800×600 screen give (0.125,
			// 0.333, 0.25, 0.333).
			Rect rect = new Rect(topLeftPos.x / Screen.width, botRightPos.y / Screen.height,
				(botRightPos.x - topLeftPos.x) / Screen.width, (topLeftPos.y - botRightPos.y) / Screen.height);

			// With fullSize 1, a rect that is half the screen high gives an orthographic size of
			// 0.5.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
