using UnityEngine;

/// <summary>
/// Obstacle that drives forward, toward the player, once placed; it stops when it hits the player.
/// </summary>
public class MovingObstacleObject : ObstacleObject
{
	public float forwardSpeed = 10.0f;

	private bool moving;

	public bool isMoving()
	{
		return moving;
	}

	public override void orient(PlatformObject parent, Vector3 position, Quaternion rotation)
	{
		base.orient(parent, position, rotation);

		moving = true;
	}

	public void Update()
	{
		// Immobile pendant la pause et le décompte de départ
		if (moving && !GameManager.instance.gamePaused && !GameManager.instance.pass)
		{
			thisTransform.position += thisTransform.forward * forwardSpeed * Time.deltaTime;
		}
	}

	public override void OnTriggerEnter(Collider other)
	{
		base.OnTriggerEnter(other);

		if (other.gameObject.tag == "Player")
		{
			moving = false;
		}
	}

	public override void collidableDeactivation()
	{
		moving = false;

		base.collidableDeactivation();
	}
}
