using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene singleton: the car stays in place and the world goes by. Moves the scenery and obstacles
/// back along the move direction, drops those left behind and places new ones ahead: every
/// pieceDistance a scenery piece and, unless noCollidableProbability says none, an obstacle in a
/// random slot.
/// </summary>
public class InfiniteObjectGenerator : MonoBehaviour
{
	public static InfiniteObjectGenerator instance;

	public float slotDistance = 3f;                   // écart latéral entre deux voies
	public DistanceValueList noCollidableProbability; // probabilité de ne pas poser d'obstacle, selon la distance
	public float pieceDistance = 50f;                 // écart entre deux objets posés
	public float horizon = 300f;                      // distance jusqu'où la route est garnie
	public float removeDistance = 30f;                // distance derrière à laquelle un objet est retiré

	private InfiniteObjectManager manager;
	private Transform thisTransform;
	private Vector3 moveDirection = Vector3.forward;
	private List<SceneObject> sceneObjects = new List<SceneObject>();
	private List<CollidableObject> collidables = new List<CollidableObject>();
	private float nextPiece;     // distance devant où le prochain objet sera posé
	private float totalDistance; // distance défilée depuis le début

	public void Awake()
	{
		instance = this;
	}

	public void Start()
	{
		manager = GetComponent<InfiniteObjectManager>();
		thisTransform = transform;
		noCollidableProbability.init();
		nextPiece = pieceDistance;
		placeObjects();
	}

	public void setMoveDirection(Vector3 direction)
	{
		moveDirection = direction.normalized;
	}

	// Le monde défile autour de la voiture, qui ne se décale donc jamais d'un virage à l'autre
	public Vector3 getTurnOffset()
	{
		return Vector3.zero;
	}

	public void moveObjects(float distance)
	{
		totalDistance += distance;
		Vector3 move = -moveDirection * distance;
		for (int i = sceneObjects.Count - 1; i >= 0; i--)
		{
			Transform scene = sceneObjects[i].transform;
			scene.position += move;
			if (isBehind(scene.position))
			{
				scene.gameObject.SetActive(false);
				sceneObjects.RemoveAt(i);
			}
		}
		for (int i = collidables.Count - 1; i >= 0; i--)
		{
			CollidableObject collidable = collidables[i];
			collidable.thisTransform.position += move;
			if (isBehind(collidable.thisTransform.position))
			{
				collidable.collidableDeactivation();
				collidables.RemoveAt(i);
			}
		}
		nextPiece -= distance;
		placeObjects();
	}

	private bool isBehind(Vector3 position)
	{
		return Vector3.Dot(position - thisTransform.position, moveDirection) < -removeDistance;
	}

	private void placeObjects()
	{
		while (nextPiece < horizon)
		{
			Vector3 ahead = thisTransform.position + moveDirection * nextPiece;

			// Le décor garde son décalage latéral et sa hauteur
			SceneObject scene = manager.sceneCopy();
			if (scene != null)
			{
				Transform sceneTransform = scene.transform;
				sceneTransform.position += moveDirection * Vector3.Dot(ahead - sceneTransform.position, moveDirection);
				sceneObjects.Add(scene);
			}

			if (Random.value >= noCollidableProbability.getValue(totalDistance + nextPiece))
			{
				ObstacleObject obstacle = manager.obstacleCopy();
				if (obstacle != null)
				{
					SlotPosition slot = (SlotPosition)Random.Range(-1, 2);
					Vector3 right = Vector3.Cross(Vector3.up, moveDirection);
					Vector3 position = ahead + right * ((int)slot * slotDistance);
					position.y = obstacle.thisTransform.position.y;
					// Tourné vers la voiture
					obstacle.orient(null, position, Quaternion.LookRotation(-moveDirection));
					collidables.Add(obstacle);
				}
			}

			nextPiece += pieceDistance;
		}
	}
}
