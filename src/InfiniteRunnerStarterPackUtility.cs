using UnityEngine;

public static class InfiniteRunnerStarterPackUtility
{
	// Active ou désactive l'objet et tous ses descendants
	public static void ActiveRecursively(Transform obj, bool active)
	{
		obj.gameObject.SetActive(active);
		foreach (Transform child in obj)
		{
			ActiveRecursively(child, active);
		}
	}

	// Point d'une courbe de Bézier quadratique (p0 départ, p1 contrôle, p2 arrivée) à t entre 0 et 1
	public static Vector3 CalculateBezierPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t)
	{
		float u = 1 - t;
		return u * u * p0 + 2 * u * t * p1 + t * t * p2;
	}
}
