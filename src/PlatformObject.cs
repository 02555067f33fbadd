using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Road piece. With three control points or more it is a curve: a chain of quadratic Bezier
/// segments between the midpoints of the control points (the first and last segments start and end
/// on the real end points), as PlayerController.getCurvePoint follows it.
/// </summary>
public class PlatformObject : MonoBehaviour
{
	// Points de la courbe, dans l'espace local de la plateforme
	public List<Vector3> controlPoints = new List<Vector3>();
	// Longueur cumulée à la fin de chaque segment
	[HideInInspector]
	public List<float> curveIndexDistanceMap = new List<float>();
	// 0 pour une plateforme droite
	[HideInInspector]
	public float curveLength;
	public bool rightTurn;
	public bool leftTurn;
	public PlatformSlope slope;

	private const int stepsPerSegment = 20; // pas de mesure de la longueur d'un segment
	private Transform thisTransform;

	public void Awake()
	{
		thisTransform = transform;

		curveIndexDistanceMap.Clear();
		curveLength = 0;
		for (int i = 0; i + 2 < controlPoints.Count; i++)
		{
			Vector3 p0 = (i == 0 ? controlPoints[0] : (controlPoints[i] + controlPoints[i + 1]) / 2);
			Vector3 p1 = controlPoints[i + 1];
			Vector3 p2 = (i + 2 == controlPoints.Count - 1 ? controlPoints[i + 2] : (controlPoints[i + 1] + controlPoints[i + 2]) / 2);

			Vector3 last = p0;
			for (int step = 1; step <= stepsPerSegment; step++)
			{
				Vector3 point = InfiniteRunnerStarterPackUtility.CalculateBezierPoint(p0, p1, p2, (float)step / stepsPerSegment);
				curveLength += Vector3.Distance(last, point);
				last = point;
			}
			curveIndexDistanceMap.Add(curveLength);
		}
	}

	public Transform getTransform()
	{
		return thisTransform;
	}
}
