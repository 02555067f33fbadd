using UnityEngine;

public class MoveCarSC : CollidableObject {

	public float acceleration = 3.0f; //Default car's acceleration.
	public float speedCar = 1.0f; // default car's speed
	public float startMoveSquaredDistance;
	public bool launched;
	public bool itemActive;
	public bool moveTowardsPlayer;

	private GameManager gameManager;
	private bool moving; //Is the car currently moving
	private Rigidbody thisRigidbody; //Car's rigidbody
	private GameObject getplayerForSpeed;
	
	//Movement value
	private string[] alreadygive = new string[2];
	public float forwardSpeed = 10.0f;           // Current forward speed
	
	//Collision
	protected int playerLayer;        // Layer index of the player.
	protected bool collideWithPlayer; // Is car been able to collide with player.
	public float speed = 10.0f;

    private int popC;
    private bool m_ok;
    GameObject getPlay;
    private float speedPlayer,maxSpeedplayer;
    Transform playerTransform;

    Vector3 localVelocity;

	// Called when component is created.
	public override void Awake()
	{
		base.Awake();		

		// Cache the layer index of the player for faster comparison.
		playerLayer = LayerMask.NameToLayer("Player");
	}

	// Returns true if car is currently moving.
	public bool isMoving()
	{
		return moving;
	}

	// Called before the component is "fully in use".
	public override void init()
	{
		base.init();

		objectType = ObjectType.Obstacle;
	}

	// Use this for initialization.
	public virtual void Start () {

        itemActive = true;
        launched = false;

		gameManager = GameManager.instance;
		thisRigidbody = rigidbody;
		// Disabled until updatePlayerTransform runs, because Update reads playerTransform.
		enabled = false;


		if (PlayerController.instance != null)
		{
			updatePlayerTransform();
		}

        GameManager.instance.onPlayerSpawn += updatePlayerTransform;
        GameManager.instance.onPauseGame += gamePaused;
		

		// Default behavior : car can collide with player and start to move.
		collideWithPlayer = true;
		moving = true;
	}

    public void LateUpdate() {
		
		// The player is looked up once only; if no object is tagged Player on that first frame,
		// getPlay stays null for this car's lifetime.
		if (!m_ok) {
			getPlay = GameObject.FindWithTag("Player");
			m_ok = true;
		}
		
	}
	
	// Called at a fixed interval (every physics step).
	public void FixedUpdate()
	{
		// Do not start moving if haven't been enabled.
		if (!moving)
		{
			return;
        }

		if(getPlay != null)
		{
			try
			{
				// Exceptions are swallowed here; on failure the previous speedPlayer value is
				// kept.
				speedPlayer =  getPlay.GetComponent<PlayerController>().totalSpeed();
				maxSpeedplayer = getPlay.GetComponent<PlayerController>().maxSpeedCar;
			}catch{}
		}

		if(gameManager.gamePaused|| gameManager.pass)
		{
			forwardSpeed = 0;
        }

		else
		{
			// Target speed has two tiers: 40 while the player is below 99, 75 at or above it.
			if(speedPlayer < 99)
	            forwardSpeed = 40;
	        else forwardSpeed = 75;
		}

	       

		//calcul relative vitesse velocity depending on angular difference between the transform and the player transform
        Vector3 relativeVelocity = Vector3.zero;
		// Unity quaternion y is 1 or -1 only for a half turn about y, so a car facing back along
		// the road drives toward +z; any other heading drives toward -z.
		if(thisTransform.rotation.y == 1 || thisTransform.rotation.y == -1){			
			localVelocity = thisTransform.InverseTransformDirection(thisRigidbody.velocity);
			// VelocityChange adds exactly the gap between target and current local z speed, so the
			// car reaches the target speed in one physics step regardless of mass.
			relativeVelocity.z = forwardSpeed - localVelocity.z;
		}
		else{			
			localVelocity = thisTransform.InverseTransformDirection(thisRigidbody.velocity);
			relativeVelocity.z = -forwardSpeed - localVelocity.z;

        }

			relativeVelocity.y = 0.0f;
			

        // Apply force to move the car forwards.
        thisRigidbody.AddRelativeForce(relativeVelocity, ForceMode.VelocityChange);
    }

    public void Update()
	{
        // Only a car nearly parallel to the player (dot product above 0.99 either way) and within
        // startMoveSquaredDistance, which is a squared distance, gets its moving flag updated.
        if (collideWithPlayer && Mathf.Abs(Vector3.Dot(thisTransform.forward, playerTransform.forward))>0.99f && Vector3.SqrMagnitude(thisTransform.position - playerTransform.position) < startMoveSquaredDistance)
		{


				if(GameManager.instance.gamePaused)
				{
					moving = false;
				}
				else
				{
					moving = true;
				}


		}
	}

    public void setLaunch(bool launch) {
        launched = launch;
    }

	// Called when another collider come into bounds of car's trigger collider.
	public virtual void OnTriggerEnter(Collider other)
	{

        if (other.gameObject.layer == playerLayer && collideWithPlayer)
		{
            // Send the direction and position of the collision to the gameManager
            gameManager.obstacleCollisionColi(this, other.ClosestPointOnBounds(transform.position));
		}

		// On player contact the car is tilted, stopped, frozen and made non-collidable so it
		// cannot hit the player again.
		if(other.gameObject.layer == playerLayer){
			if(thisTransform.rotation.y == -1 || thisTransform.rotation.y == 1 || thisTransform.rotation.y ==-180 || thisTransform.rotation.y == 180){
				
				thisTransform.Rotate(Vector3.left * 10); 
				thisTransform.Rotate(Vector3.up * 3);

				if (thisRigidbody != null)
				{
					thisRigidbody.velocity = Vector3.zero;
				}

				
			}else{
				
				thisTransform.Rotate(Vector3.right * 10); 
				thisTransform.Rotate(Vector3.down * 3);

				if (thisRigidbody != null)
				{
					thisRigidbody.velocity = Vector3.zero;
				}

			}
			moving = false;
			collideWithPlayer = false;

			// Local z is forced to 9 after the hit.
			thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, 9.0f);
							
		}
	}
	
	// Called by game manager when game is paused/unpaused.
	private void gamePaused(bool paused)
	{
		enabled = !paused;

		if (thisRigidbody != null)
		{
			// Stop the physics rigidbody movement.
			thisRigidbody.isKinematic = paused;
		}
	}

	// Orient the current object (used to correct spawn error due to interpolation).
	// parent : the parent's couloir
	// position : the position where is possible to orient this car on the map. 
	// Quaternion : the angle where the sprite must be face on.
	public override void orient(PlatformObject parent, Vector3 position, Quaternion rotation)
	{
		base.orient(parent, position, rotation);

		collideWithPlayer = true;
		// A start distance of zero means the car moves at once; otherwise Update starts it when
		// the player comes within range.
		moving = (startMoveSquaredDistance == 0.0f);
	}

	// Set the reference to player's transform.
	private void updatePlayerTransform()
	{
		playerTransform = PlayerController.instance.transform;
		enabled = true;
	}

	// Deactivate the collidable.
	public override void collidableDeactivation()
	{
		base.collidableDeactivation();

		// Back to default state.
		collideWithPlayer = true;

		if (thisRigidbody != null)
		{
			thisRigidbody.velocity = Vector3.zero;
		}

		// Unsubscribes the pause handler so deactivated cars no longer toggle enabled on pause.
		GameManager.instance.onPauseGame -= gamePaused;
	}
}
