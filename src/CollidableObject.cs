using UnityEngine;

/// <summary>
/// Base of the objects the player can run into (obstacles, traffic cars).
/// </summary>
public class CollidableObject : MonoBehaviour
{
	[HideInInspector]
	public Transform thisTransform;
	[HideInInspector]
	public ObjectType objectType;

	public virtual void Awake()
	{
		thisTransform = transform;
	}

	// Appelé avant que l'objet soit mis en jeu
	public virtual void init()
	{
	}

	// Place l'objet. parent : la plateforme où il est posé (le monde défile, l'objet n'y est pas
	// rattaché)
	public virtual void orient(PlatformObject parent, Vector3 position, Quaternion rotation)
	{
		thisTransform.position = position;
		thisTransform.rotation = rotation;
	}

	// Retire l'objet du jeu ; une copie désactivée peut être réutilisée
	public virtual void collidableDeactivation()
	{
		gameObject.SetActive(false);
	}
}
