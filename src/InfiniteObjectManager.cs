using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the scenery and obstacles of the chosen map (set by SelectionObstacleAndSceneObj) and
/// hands out copies of them to the generator; a deactivated copy is reused.
/// </summary>
public class InfiniteObjectManager : MonoBehaviour
{
	public SceneObject[] scenes = new SceneObject[0];
	public ObstacleObject[] obstacles = new ObstacleObject[0];

	// Copies faites de chaque original
	private Dictionary<GameObject, List<GameObject>> copies = new Dictionary<GameObject, List<GameObject>>();

	// Copie d'un décor pris au hasard, null s'il n'y en a pas
	public SceneObject sceneCopy()
	{
		if (scenes.Length == 0)
		{
			return null;
		}
		return copyOf(scenes[Random.Range(0, scenes.Length)].gameObject).GetComponent<SceneObject>();
	}

	// Copie d'un obstacle pris au hasard, null s'il n'y en a pas
	public ObstacleObject obstacleCopy()
	{
		if (obstacles.Length == 0)
		{
			return null;
		}
		ObstacleObject obstacle = copyOf(obstacles[Random.Range(0, obstacles.Length)].gameObject).GetComponent<ObstacleObject>();
		obstacle.init();
		return obstacle;
	}

	private GameObject copyOf(GameObject original)
	{
		List<GameObject> list;
		if (!copies.TryGetValue(original, out list))
		{
			list = new List<GameObject>();
			copies[original] = list;
		}
		foreach (GameObject copy in list)
		{
			if (!copy.activeSelf)
			{
				copy.SetActive(true);
				return copy;
			}
		}
		GameObject newCopy = Instantiate(original) as GameObject;
		newCopy.SetActive(true);
		list.Add(newCopy);
		return newCopy;
	}
}
