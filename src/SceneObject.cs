using UnityEngine;

/// <summary>
/// Scenery piece (buildings, trees, signs...) that the generator copies and moves past the car.
/// </summary>
public class SceneObject : MonoBehaviour
{
}
