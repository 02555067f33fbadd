using UnityEngine;

/// <summary>
/// Obstacle placed on the road by the generator: when the player drives into it the collision is
/// reported to the GameManager.
/// </summary>
public class ObstacleObject : CollidableObject
{
	public override void init()
	{
		base.init();

		objectType = ObjectType.Obstacle;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			GameManager.instance.obstacleCollisionColi(this, other.ClosestPointOnBounds(thisTransform.position));
		}
	}
}
