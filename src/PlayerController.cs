using UnityEngine;
using System.Linq;

[RequireComponent(typeof(Rigidbody))]
public class PlayerController : MonoBehaviour
{
  public static PlayerController instance;

  public int maxCollisions;
  [HideInInspector]
  public DistanceValueList forwardSpeeds;
  public float slowRotationSpeed;
  public float fastRotationSpeed;
  public float stumbleSpeedDecrement;
  public float stumbleDuration;
  public float powerUpSpeedIncrease;
  public ParticleSystem collisionParticleSystem;
  public ParticleSystem etincelleR;
  public ParticleSystem etincelleL;


  //Distance made during the current run
  public float totalMoveDistance;
  private SlotPosition currentSlotPosition;
  private Quaternion targetRotation;
  private Vector3 targetPosition;
  private float targetSlotValue;
  //Difference between character and platform position on vertical axis
  private float platformDistance;
  private float minForwardSpeed;
  private float maxForwardSpeed;
  private float forwardSpeedDelta;
  private bool isStumbling;
  private int platformLayer;
  private int floorLayer;
  private int wallLayer;
  private int obstacleLayer;
  private int platformJumpLayer;
  private CameraFollow cameraFollow;
  private InfiniteObjectGenerator infiniteObjectGenerator;
  private GameManager gameManager;

  //Starting character placement
  private Vector3 startPosition;
  private Quaternion startRotation;
  private Vector3 turnOffset;
  private Vector3 curveOffset;

  private PlatformObject platformObject;
  private float curveMoveDistance;
  private float curveTime;
  private int curveDistanceMapIndex;
  private bool followCurve;

  private Vector3 pauseVelocity;
  private bool pauseCollisionParticlePlaying;
  private bool pauseGroundParticlePlaying;

  private Transform thisTransform;
  private Rigidbody thisRigidbody;
  public bool gyroInput = false;
  public float multSensitivity;
  [HideInInspector] public float actualXPosition;
  public float speedCar;
  private float oldPosi;
  private Car relatedCar;
  public GameObject lightR;
  public GameObject lightL;
  public GameObject gyroClas;
  private Behaviour h;
  private Behaviour h2;
  public float positiXPlaye;
  public float valGyro;
  private float modifyNextPos;
  public float coefCalcVitesse = 20;
  public float maxSpeedCar = 130;
  public float maxSpeedCoeff = 8;
  public float minSpeedCoeff = 0.8f;
  public bool gameOv;
  public Vector3 gravit;
  public float coefSpeed = 0.10f;
  private float baseAcceleration = 0.012f;
  public float coefAccel = 0.015f;
  private float freinageCar = 20;
  public float coefCalcFreina = 1000;
  public float coefFreina = 0.4f;
  private float directionCar = 10;
  public float decelSpeed = 0.005f;
  private Gyroscope gyro;
  private Vector3 newplacement;
  [System.NonSerialized] public float deltaTime;
  private float tmpIntensity;
  private Transform getChildBody;
  private Transform getchildRoues;
  public float smoothTime = 8.0f;
  public GameObject soundetincelle;
  private bool animFinish;
  private Texture matTmp;
  private GameObject source;
  private float gyroff;
  private Vector3 posT;
  public Vector3 pos;
  public void Awake()
  {
    instance = this;
  }

  // Use this for initialization
  public void init()
  {
    cameraFollow = CameraFollow.instance;
    infiniteObjectGenerator = InfiniteObjectGenerator.instance;
    gameManager = GameManager.instance;
    platformLayer = LayerMask.NameToLayer("Platform");
    floorLayer = LayerMask.NameToLayer("Floor");
    wallLayer = LayerMask.NameToLayer("Wall");
    platformJumpLayer = LayerMask.NameToLayer("PlatformJump");
    obstacleLayer = LayerMask.NameToLayer("Obstacle");
    thisTransform = transform;
    thisRigidbody = rigidbody;
    startPosition = thisTransform.position;
    startRotation = thisTransform.rotation;

    forwardSpeeds.init();
    forwardSpeeds.getMinMaxValue(out minForwardSpeed, out maxForwardSpeed);
    forwardSpeedDelta = maxForwardSpeed - minForwardSpeed;

    reset();
    // The script stays disabled after init until startGame turns it on.
    enabled = false;
  }

  //Returns the total distance traveled
  public float getDistanceTraveled()
  {
    return totalMoveDistance;
  }




  public void initCoeff()
  {
    GetComponent<Car>().setStats();
    relatedCar = GetComponent<Car>();
    maxSpeedCar = relatedCar.getSpeed();
    // Top speed is expressed as a speed coefficient. For example, 130 / 20 gives 6.5. SpeedUp
    // multiplies it back by 20, so full acceleration gives speedCar = maxSpeedCar.
    maxSpeedCoeff = maxSpeedCar / coefCalcVitesse;
    coefAccel = relatedCar.getFirstAcceleration();
    freinageCar = relatedCar.getBracking();
    // Brake strength is turned into a per-call drop in coefSpeed. For example, 400 / 1000 gives
    // 0.4.
    coefFreina = freinageCar / coefCalcFreina;
    directionCar = relatedCar.getDirection();
    decelSpeed = 0.005f;
  }

  // Called when the game begins
  public void Start()
  {
    speedCar = 10;
    

    if (SystemInfo.supportsGyroscope)
    {
      //Verify the if device supports gyroscope
      gyroInput = true;
      //Get the gyro input
      gyro = Input.gyro;
      gyro.enabled = true;
      gravit = gyro.gravity;
    }



    initCoeff();
    gameOv = false;
    //Set up speed and initial position of the car
    newplacement = new Vector3(0f, 0f, -15f);
    thisTransform.position = newplacement;
    if (getChildBody == null)
    {
      //Get the body of the car
      getChildBody = thisTransform.Cast<Transform>().Where(c => c.gameObject.tag == "Car").ToArray()[0];
    }
    if (getchildRoues == null)
    {
      //Get the wheel
      getchildRoues = thisTransform.Cast<Transform>().Where(c => c.gameObject.name == "roues").ToArray()[0];
    }

    //Effetcs sparks of wheels and start animation
    source = Instantiate(soundetincelle) as GameObject;
    source.GetComponent<AudioSource>().volume = 0f;

    animFinish = true;
  }

  //Reset certain variables at the start of the game
  public void reset()
  {
    //reset position
    thisTransform.position = startPosition;
    thisTransform.rotation = startRotation;

    isStumbling = false;

    currentSlotPosition = SlotPosition.Center;
    // Lateral offset of the lane. For example, slot 1 with slotDistance 3 gives 3, and Center
    // gives 0.
    targetSlotValue = (int)currentSlotPosition * infiniteObjectGenerator.slotDistance;

    thisRigidbody.useGravity = false;

    pauseCollisionParticlePlaying = false;
    totalMoveDistance = 0f;
    turnOffset = curveOffset = Vector3.zero;

    platformDistance = -1;

    forwardSpeeds.reset();

    platformObject = null;
    curveTime = -1;
    curveMoveDistance = 0;
    curveDistanceMapIndex = 0;
    followCurve = false;

    targetRotation = startRotation;
    updateTargetPosition(targetRotation.eulerAngles.y);
  }

  public void startGame()
  {
    enabled = true;

    gameManager.onPauseGame += gamePaused;
    etincelleL.Stop();
    etincelleR.Stop();
  }

  //Update is called once per frame
  public void Update()
  {
    if (lightL == null)
    {
      lightL = base.transform.FindChild("LightL").gameObject;
      lightR = base.transform.FindChild("LightR").gameObject;
    }
    if (etincelleL == null)
    {
      etincelleL = base.transform.FindChild("Particles").FindChild("SparklesL").particleSystem;
      etincelleR = base.transform.FindChild("Particles").FindChild("SparklesR").particleSystem;
    }
    //When the start animation is play
    if (animFinish)
    {
      //Car animation for the job until it comes to the end zone
      transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, 1.5f, 4 * Time.deltaTime), transform.localPosition.y, Mathf.Lerp(transform.localPosition.z, 12.5f, 3 * Time.deltaTime));
      transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
      // Lerp approaches 12.5 but never reaches it, so the intro ends at 12.4.
      if (transform.localPosition.z >= 12.4f)
      {
        animFinish = false;
        var camera = GameObject.FindWithTag("MainCamera");
        if (camera.GetComponent<CameraStatick>().enabled)
        {
          camera.GetComponent<CameraFollowCockpit>().enabled = true;
          camera.GetComponent<CameraStatick>().enabled = false;
        }
      }

      //else determination of the low reference mobile in order to apply in the movement of the car
      if (SystemInfo.supportsGyroscope)
      {
        // The device tilt during the intro is stored as the neutral position, so steering measures
        // tilt relative to how the phone was held at the start.
        gyroff = gyro.gravity.x;
      }
    }
    else
    {
      if (SystemInfo.supportsGyroscope)
      {
        gravit = gyro.gravity;
      }
      positiXPlaye = thisTransform.position.x;
      //see that if platform IOS or android 
      if (SystemInfo.deviceType == DeviceType.Handheld)
      {
        if (gyroInput)
        {
          //if supports the movement use is the Gyroscope
          multSensitivity = 1.2f;
          GyroInput();
        }
        else
        {
          //else use the accelerator
          Acccelero();
        }
      }
    }
    //Apply of normal speeds

    float forwardMoveAmount = forwardSpeeds.getValue(totalMoveDistance);
    if (isStumbling)
    {
      forwardMoveAmount -= stumbleSpeedDecrement;
    }
    //If the player is on a curve, steer along it
    if (curveTime != -1 && platformObject != null)
    {
      // Progress along the curve, from 0 to 1. Once it reaches 1 the steering block below stops,
      // but curveTime is only reset to -1 when a non-curved platform is detected.
      curveTime = Mathf.Clamp01(curveMoveDistance / platformObject.curveLength);
      if (curveTime < 1 && followCurve)
      {
        Vector3 euler = thisTransform.eulerAngles;
        updateTargetPosition(euler.y);

        Vector3 thisPoint = getCurvePoint(curveMoveDistance, true);
        // The look-ahead point is two frames of travel ahead, so the heading follows where the
        // curve is going rather than the chord just driven.
        float nextDistance = curveMoveDistance + 2 * forwardMoveAmount * Time.deltaTime;
        Vector3 nextPoint = getCurvePoint(nextDistance, false);
        // Both points are put at the same height, so the LookRotation heading stays level on
        // sloped curves.
        nextPoint.y = thisPoint.y = targetPosition.y;

        Vector3 moveDirection = (nextPoint - thisPoint).normalized;
        targetRotation = Quaternion.LookRotation(moveDirection);
        infiniteObjectGenerator.setMoveDirection(moveDirection);
      }

      // Distance along the curve uses the unscaled amount, the same units as curveLength and
      // curveIndexDistanceMap.
      curveMoveDistance += forwardMoveAmount * Time.deltaTime;
    }

    //Rotate player depending on correct rotation
    if (thisTransform.rotation != targetRotation)
    {
      // Turn speed scales with how far off the car is: 0° uses slowRotationSpeed, 45° or more uses
      // fastRotationSpeed, and 22.5° uses their midpoint. The value is degrees per frame, not per
      // second.
      thisTransform.rotation = Quaternion.RotateTowards(thisTransform.rotation, targetRotation, Mathf.Lerp(slowRotationSpeed, fastRotationSpeed, Mathf.Clamp01(Quaternion.Angle(thisTransform.rotation, targetRotation) / 45.0f)));
    }

    //total distance for the calculation of the score
    forwardMoveAmount *= Time.deltaTime * coefSpeed / 1.36f;

    // Distance is not added to the score while lockOnDecompte is set, but objects still move
    // below.
    if (!GameManager.instance.lockOnDecompte)
    {
      totalMoveDistance += forwardMoveAmount;
    }


    // The car stays in place and the world moves past it by the same amount that was added to the
    // distance.
    infiniteObjectGenerator.moveObjects(forwardMoveAmount);

    emissionEtincelle();
    SpeedUp();
  }

  //FixedUpdate is called just before performing any Physics calculations
  public void FixedUpdate()
  {
    // Wheel shader speed is chosen by tiers of top speed. For example, with 130 the cuts are 43.3,
    // 65 and 86.7. Above the last tier the value is left unchanged.
    if (totalSpeed() < maxSpeedCar / 3)
    {
      if (transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].GetFloat("_Speed") != 10)
      {
        transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].SetFloat("_Speed", 10);
      }
    }
    else if (totalSpeed() < maxSpeedCar / 2)
    {
      if (transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].GetFloat("_Speed") != 20)
      {
        transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].SetFloat("_Speed", 20);
      }
    }
    else if (totalSpeed() <= maxSpeedCar / 1.5f)
    {
      if (transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].GetFloat("_Speed") != 30)
      {
        transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].SetFloat("_Speed", 30);
      }
    }
    targetPosition.y = thisTransform.position.y;

    //Cast a ray to check if player is above the platform jump object
    RaycastHit hit;
    // While over a jump platform, the car is pushed down every physics step so it stays on the
    // ground.
    if (Physics.Raycast(thisTransform.position + Vector3.up, -thisTransform.up, out hit, Mathf.Infinity, 1 << platformJumpLayer))
    {
      thisRigidbody.AddForce(0, -2f, 0, ForceMode.VelocityChange);
    }
  }

  public void LateUpdate()
  {
    RaycastHit hit;
    // Each frame the car is snapped to the platform height plus the gap recorded at landing, so
    // slopes keep the same clearance. Nothing happens until the first landing sets the gap.
    if (platformRaycast(out hit) && platformDistance != -1)
    {
      Vector3 pos = thisTransform.position;
      pos.y = hit.point.y + platformDistance;
      thisTransform.position = pos;
    }
  }

  public bool abovePlatform(bool aboveTurn)
  {
    if (platformObject != null)
    {
      if (aboveTurn)
      {
        return (platformObject.rightTurn || platformObject.leftTurn);
      }
      else
      {
        return (platformObject.slope != PlatformSlope.None);
      }
    }
    return false;
  }

  private bool platformRaycast(out RaycastHit hit)
  {
    if (Physics.Raycast(thisTransform.position + Vector3.up, -thisTransform.up, out hit, Mathf.Infinity, 1 << platformLayer))
    {
      PlatformObject po = hit.transform.GetComponent<PlatformObject>();
      // Curve state is rechecked only when the platform under the car changes, not on every frame.
      if (po != platformObject)
      {
        platformObject = po;
        checkForCurvedPlatform();
      }
      return true;
    }
    return false;
  }

  public void SmoothdeplacementG()
  {
    if (thisTransform.position.x > -5.04f)
    {
      transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x - 0.8f, transform.position.y, transform.position.z), Time.deltaTime * smoothTime);
      transform.position.Normalize();
      thisTransform.Rotate(Vector3.down * 0.7f);
      thisTransform.Rotate(Vector3.back * 0.3f);
    }
  }

  public void SmoothdeplacementD()
  {
    if (thisTransform.position.x < 5.04f)
    {
      transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + 0.8f, transform.position.y, transform.position.z), Time.deltaTime * smoothTime);
      transform.position.Normalize();
      thisTransform.Rotate(Vector3.up * 0.7f);
      thisTransform.Rotate(Vector3.forward * 0.3f);
    }
  }

  public void Repos()
  {
    thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.Euler(0f, thisTransform.rotation.y, thisTransform.rotation.z), Time.deltaTime * 4);
  }

  public void changeSlots(bool right)
  {
    // Slots are -1, 0 and 1, so shifting past an edge lane leaves the car in that lane, and the
    // call below then returns early.
    SlotPosition targetSlot = (SlotPosition)Mathf.Clamp((int)currentSlotPosition + (right ? 1 : -1), -1, 1);
    changeSlots(targetSlot);
  }

  public void changeSlots(SlotPosition targetSlot) //Change voie
  {
    if (targetSlot == currentSlotPosition)  //The car is already on the right track
    {
      return;
    }
    currentSlotPosition = targetSlot;
    targetSlotValue = (int)currentSlotPosition * infiniteObjectGenerator.slotDistance;
    updateTargetPosition(thisTransform.eulerAngles.y);
  }

  public SlotPosition getCurrentSlotPosition()
  {
    return currentSlotPosition;
  }

  private void updateTargetPosition(float yAngle)
  {
    if (curveTime != -1 && curveTime <= 1 && platformObject != null)
    {
      Vector3 curvePoint = getCurvePoint(curveMoveDistance, true);
      targetPosition.x = curvePoint.x;
      targetPosition.z = curvePoint.z;
    }
    else
    {
      // Off a curve, the start position is projected onto the current heading. At yaw 0, x becomes
      // 0 and z stays startPosition.z; at yaw 90 it is the reverse. Offsets from earlier turns and
      // curves are then added.
      targetPosition.x = startPosition.x * Mathf.Abs(Mathf.Sin(yAngle * Mathf.Deg2Rad));
      targetPosition.z = startPosition.z * Mathf.Abs(Mathf.Cos(yAngle * Mathf.Deg2Rad));
      targetPosition += (turnOffset + curveOffset);
    }

    // The lane offset is applied perpendicular to the heading. At yaw 0 it shifts x only, and at
    // yaw 90 it shifts -z.
    targetPosition.x += targetSlotValue * Mathf.Cos(yAngle * Mathf.Deg2Rad);
    targetPosition.z += targetSlotValue * -Mathf.Sin(yAngle * Mathf.Deg2Rad);
  }

  private Vector3 getCurvePoint(float distance, bool updateMapIndex)
  {
    // The map index moves forward by at most one segment per call, so it assumes one frame never
    // skips a whole segment.
    int index = curveDistanceMapIndex;
    float indexDistance = platformObject.curveIndexDistanceMap[index];
    if (distance > indexDistance && index < platformObject.curveIndexDistanceMap.Count - 1)
    {
      index++;
      // Only the current-point lookup moves the stored index. The look-ahead query must not move
      // it, or the next frame would start one segment too far.
      if (updateMapIndex)
      {
        curveDistanceMapIndex = index;
      }
    }

    float time = 0;
    if (index > 0)
    {
      float lastDistance = platformObject.curveIndexDistanceMap[index - 1];
      // Local time inside a segment. For example, map entries 4 and 10 with distance 7 give
      // (7-4)/(10-4) = 0.5.
      time = (distance - lastDistance) / (platformObject.curveIndexDistanceMap[index] - lastDistance);
    }
    else
    {
      time = distance / platformObject.curveIndexDistanceMap[index];
    }
    time = Mathf.Clamp01(time);

    // Each segment is a quadratic Bezier between midpoints of control points. The first and last
    // segments use the real end points, so the path joins smoothly and still starts and ends on
    // the platform's points.
    Vector3 p0;
    if (index == 0)
    {
      p0 = platformObject.controlPoints[index];
    }
    else
    {
      p0 = (platformObject.controlPoints[index] + platformObject.controlPoints[index + 1]) / 2;
    }

    Vector3 p1 = platformObject.controlPoints[index + 1];

    Vector3 p2;
    if (index + 2 == platformObject.controlPoints.Count - 1)
    {
      p2 = platformObject.controlPoints[index + 2];
    }
    else
    {
      p2 = (platformObject.controlPoints[index + 1] + platformObject.controlPoints[index + 2]) / 2;
    }

    // Control points are in platform-local space, so the result is converted to world space.
    return platformObject.getTransform().TransformPoint(InfiniteRunnerStarterPackUtility.CalculateBezierPoint(p0, p1, p2, time));
  }

  /// <summary>
  /// Determine si le personnage touche un obstacle
  /// Permet de jouer l'effet d'etincelle
  /// </summary>
  /// <param name="obstacle">The obstacle that was hit</param>
  /// <param name="position">Position of the collision</param>
  public void obstacleCollision(Transform obstacle, Vector3 position)
  {
    if (PlayerPrefs.GetString("Vibreur") == "oui")
    {
      Handheld.Vibrate();
    }
    // Vibration happens even when the script is disabled, but the particles and camera shake do
    // not.
    if (!enabled)
      return;
    if (collisionParticleSystem != null)
    {
      if (!collisionParticleSystem.gameObject.activeSelf)//deactiver
        collisionParticleSystem.gameObject.SetActive(true);//activer
      collisionParticleSystem.Clear();
      collisionParticleSystem.Play();//Activer
    }
    if (cameraFollow != null)
      cameraFollow.ActiveShake();
  }

  public void OnCollisionEnter(Collision collision)
  {
    int layer = collision.gameObject.layer;
    if (layer == platformLayer || layer == floorLayer) //Layed on a platform or floor
    {
      RaycastHit hit;
      if (platformDistance == -1 && Physics.Raycast(thisTransform.position + Vector3.up, -thisTransform.up, out hit, Mathf.Infinity, 1 << platformLayer)) //Currently on a platform and have just landed on it
      {
        // The ray starts 1 unit above the car, so subtracting 1 gives the real gap to the
        // platform. This is set only once, while the gap is still -1.
        platformDistance = hit.distance - Vector3.up.y;
      }
    }
    else if (layer == wallLayer) //Collided with a wall
    {
      // Any wall contact ends the run at once.
      gameManager.gameOver(GameOverType.Wall, true);
    }
  }

  private void checkForCurvedPlatform()
  {
    if (platformObject.curveLength > 0)
    {
      // Entering a curve restarts curve progress at its start.
      curveMoveDistance = curveTime = curveDistanceMapIndex = 0;
      // Turn platforms are not followed by curve steering. Only pure curves are.
      followCurve = !platformObject.rightTurn && !platformObject.leftTurn;
    }
    else if (curveTime > 0) //Just left a curve
    {
      curveTime = -1;
      followCurve = false;
      turnOffset = infiniteObjectGenerator.getTurnOffset();
      Vector3 forward = platformObject.getTransform().forward;

      //Maintain straight forward movement
      targetRotation = Quaternion.LookRotation(forward);
      float y = targetRotation.eulerAngles.y;
      // Keeps the sideways drift built up on the curve, so the car does not jump back onto the
      // straight line. For example, at yaw 0 only the z drift is kept.
      curveOffset.x = (thisTransform.position.x - (startPosition.x + turnOffset.x)) * Mathf.Abs(Mathf.Sin(y * Mathf.Deg2Rad));
      curveOffset.z = (thisTransform.position.z - (startPosition.z + turnOffset.z)) * Mathf.Abs(Mathf.Cos(y * Mathf.Deg2Rad));


      // The world movement direction must follow the new heading, or objects would keep sliding
      // along the curve's last tangent.
      infiniteObjectGenerator.setMoveDirection(forward);
      updateTargetPosition(platformObject.getTransform().eulerAngles.y);
    }
  }

  public void OnCollisionExit(Collision collision)
  {
    int layer = collision.gameObject.layer;
  }

  public void transitionHeight(float amount)
  {
    Vector3 pos = thisTransform.position;
    pos.y -= amount;
    thisTransform.position = pos;
  }

  public void gameOver(GameOverType gameOverType)
  {
    //Stop the car and bring it to its final state
    relatedCar.isDead = true;
    relatedCar.isAccelerating = false;
    relatedCar.isBracking = false;
    relatedCar.isDecelerating = false;

    gameOv = true;
    // For a pit, the collision particles stay attached to the car. Otherwise they are detached so
    // they stay where the crash happened.
    if (gameOverType != GameOverType.Pit)  //The particle is left in the pit so it looks like the player died falling into the pit
    {
      if (collisionParticleSystem != null)
      {
        collisionParticleSystem.transform.parent = null;
      }
    }

    enabled = false;   //Disable this script
    // Unsubscribing here keeps a later pause from re-enabling the script after game over.
    gameManager.onPauseGame -= gamePaused;
    transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].SetFloat("_Speed", 0);
  }

  /// <summary>
  /// End the game end win level
  /// </summary>
  public void winGam()
  {
    enabled = false;	//Disable this script
    gameManager.onPauseGame -= gamePaused;
  }

  private void gamePaused(bool paused)
  {
    // Making the body kinematic freezes physics during the pause. The velocity saved below is
    // restored on resume.
    thisRigidbody.isKinematic = paused;
    if (paused)
    {
      transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].SetFloat("_Speed", 0);
      if (thisRigidbody != null)
      {
        pauseVelocity = thisRigidbody.velocity;
      }
      // Pausing of the collision particles and this object's own particles happens only when both
      // systems exist.
      if (collisionParticleSystem != null && particleSystem != null)
      {
        if (collisionParticleSystem.isPlaying)
        {
          pauseCollisionParticlePlaying = true;
          collisionParticleSystem.Pause();
        }
        if (particleSystem != null)
        {
          particleSystem.Pause();
        }


      }
    }
    else
    {
      transform.FindChild("roues").GetComponent<MeshRenderer>().materials[0].SetFloat("_Speed", 10);
      if (thisRigidbody != null)
      {
        thisRigidbody.velocity = pauseVelocity;
      }
      if (pauseCollisionParticlePlaying)
      {
        collisionParticleSystem.Play();
        pauseCollisionParticlePlaying = false;
      }

      if (particleSystem != null)
      {
        particleSystem.Play();
      }
    }

    // Update stops while paused and resumes with the game.
    enabled = !paused;
  }

  /// <summary>
  /// Moving the car on accelerometer 
  /// </summary>
  private void Acccelero()
  {
    posT = thisTransform.position;
    pos = thisTransform.position;
    pos.x += Vector3.Dot(Input.acceleration, Vector3.right);
    if (getChildBody == null)
    {
      //Get the body of the car
      getChildBody = thisTransform.Cast<Transform>().Where(c => c.gameObject.tag == "Car").ToArray()[0];
    }
    if (getchildRoues == null)
    {
      //Get the wheel
      getchildRoues = thisTransform.Cast<Transform>().Where(c => c.gameObject.name == "roues").ToArray()[0];
    }

    //Verification of boundaries then
    //drift effect movement of the player to determine the turning
    if (pos.x <= 5.04f && pos.x >= -5.04f)
    {
      thisTransform.position = pos;
      // Leaning right needs a step of more than 0.03, and leaning left needs a step of more than
      // 0.01. Smaller steps count as straight.
      if (pos.x - posT.x > 0.03f)
      {
        // Rotate clockwise
        getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, 5f, -0.75f), Time.deltaTime * 5);
        //Rotate the front of the car to the right
        getChildBody.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.Euler(thisTransform.rotation.x, 8, -1.75f), Time.deltaTime * 5.0f);

      }
      else if (pos.x - posT.x < -0.01f)
      {
        // Rotate counterclockwise
        getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, -5f, -0.75f), Time.deltaTime * 5);
        //Rotate the front of the car to the left 
        getChildBody.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.Euler(thisTransform.rotation.x, -8, 1.75f), Time.deltaTime * 5.0f);
      }
      else
      {
        //Returns the rotor to its normal
        getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, 0f, 0f), Time.deltaTime * 3);
        //Returns the body of the car to its normal position
        getChildBody.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.Euler(thisTransform.rotation.x, 0, 0f), Time.deltaTime * 3.0f);
      }
    }
    else
    {
      //Do not allow player to go beyond the limits of the plateform
      thisTransform.position = posT;
      //Returns the rotor to its normal
      getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, 0f, 0f), Time.deltaTime * 3);
      //Returns the body of the car to its normal position
      getChildBody.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.Euler(thisTransform.rotation.x, 0, 0f), Time.deltaTime * 3.0f);
    }

  }

  /// <summary>
  /// Moving the car on gyroscope
  /// </summary>
  void GyroInput()
  {
    posT = thisTransform.position;
    pos = thisTransform.position;
    // Sideways gravity minus the neutral value moves the car this much per frame. Holding the
    // phone as it was during the intro leaves the car in place.
    pos.x += Vector3.Dot(gravit, Vector3.right) - gyroff;
    if (getChildBody == null)
    {
      //Get the body of the car
      getChildBody = thisTransform.Cast<Transform>().Where(c => c.gameObject.tag == "Car").ToArray()[0];
    }
    if (getchildRoues == null)
    {
      //Get the wheel
      getchildRoues = thisTransform.Cast<Transform>().Where(c => c.gameObject.name == "roues").ToArray()[0];
    }
    //Verification of boundaries then
    //drift effect movement of the player to determine the turning
    if (pos.x <= 5.04f && pos.x >= -5.04f)
    {
      //Moving of player
      thisTransform.position = pos;
      //Verify is the player is turning
      if (pos.x - posT.x > 0.03f)
      {
        // Rotate clockwise
        getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, 5f, -0.75f), Time.deltaTime * 4);
        //Rotate the front of the car to the right
        getChildBody.rotation = Quaternion.Slerp(getChildBody.rotation, Quaternion.Euler(getChildBody.rotation.x, 7, -1.65f), Time.deltaTime * 4.0f);
      }
      else if (pos.x - posT.x < -0.01f)
      {
        // Rotate counterclockwise
        getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, -5f, -0.75f), Time.deltaTime * 4);
        //Rotate the front of the car to the left 
        getChildBody.rotation = Quaternion.Slerp(getChildBody.rotation, Quaternion.Euler(getChildBody.rotation.x, -7, 1.65f), Time.deltaTime * 4.0f);
      }
      else
      {
        //Returns the rotor to its normal
        getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, 0f, 0f), Time.deltaTime * 3);
        //Returns the body of the car to its normal position
        getChildBody.rotation = Quaternion.Slerp(getChildBody.rotation, Quaternion.Euler(getChildBody.rotation.x, 0, 0f), Time.deltaTime * 3.0f);
      }

    }
    else
    {
      //Do not allow player to go beyond the limits of the plateform
      thisTransform.position = posT;
      //Returns the rotor to its normal
      getchildRoues.rotation = Quaternion.Slerp(getchildRoues.rotation, Quaternion.Euler(getchildRoues.rotation.x, 0f, 0f), Time.deltaTime * 3);
      //Returns the body of the car to its normal position
      getChildBody.rotation = Quaternion.Slerp(getChildBody.rotation, Quaternion.Euler(getChildBody.rotation.x, 0, 0f), Time.deltaTime * 3.0f);
    }

  }
  /// <summary>
  /// Acceleration of the speed of the player. (change, particle, car)
  /// </summary>
  public void SpeedUp()
  {
    if (!gameManager.gamePaused)
    {
      //Determination of the tumult of the car
      getChildBody.rotation = Quaternion.Slerp(getChildBody.rotation, Quaternion.Euler(-5.5f, getChildBody.rotation.y, thisTransform.rotation.z), Time.deltaTime * 3);
      //Put the boolean to true to the accalleration animation
      relatedCar.isAccelerating = true;
      relatedCar.isBracking = false;
      relatedCar.isDecelerating = false;

      lightL.light.intensity = 0f;
      lightR.light.intensity = 0f;

      // Each call adds the acceleration to the coefficient, up to the maximum below.
      coefSpeed += coefAccel;

      if (speedCar < maxSpeedCar)
        speedCar = coefSpeed * coefCalcVitesse;

      if (coefSpeed > maxSpeedCoeff)
      { coefSpeed = maxSpeedCoeff; }
      if (speedCar > 100)
      {
        //determination of the speed coeff for the acceleration of the car
        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
          coefAccel = relatedCar.getFirstAcceleration();
        }
        else
        {
          coefAccel = relatedCar.getSecondAcceleration();
        }
      }
      if (speedCar < 100)
      {
        coefAccel = relatedCar.getFirstAcceleration();
      }
    }

  }
  /// <summary>
  /// Ralentissement de la voiture lors du freinage
  /// Ralentissemnt des emissions 
  /// frein au centre de la voiture apparant
  /// </summary>
  public void Slow()
  {
    if (!gameManager.gamePaused)
    {
      //Determination of the tumult of the car
      getChildBody.rotation = Quaternion.Slerp(getChildBody.rotation, Quaternion.Euler(5.5f, getChildBody.rotation.y, thisTransform.rotation.z), Time.deltaTime * 3);
      //Put the boolean to true to the bracking animation
      relatedCar.isAccelerating = false;
      relatedCar.isBracking = true;
      relatedCar.isDecelerating = false;

      //See that the light is less than 2.6f if this true so activate the two lights at the same time then set the intensity every frame
      tmpIntensity = lightL.light.intensity;
      // The brake lights gain 0.2 per call until they reach about 2.6. SpeedUp sets them back to
      // 0.
      if (lightL.light.intensity < 2.6f)
      {
        lightL.light.intensity = (tmpIntensity + 0.2f);
        lightR.light.intensity = (tmpIntensity + 0.2f);
      }

      //determination of the coefficient for the acceleration of the car
      coefSpeed -= coefFreina;
      if (coefSpeed <= minSpeedCoeff)
      { coefSpeed = minSpeedCoeff; }
    }
  }
  /// <summary>
  /// Ralentissement de la voiture
  /// Ralentissemnt des emissions 
  /// </summary>
  public void Deceleration()
  {
    if (!gameManager.gamePaused)
    {
      //Put the boolean to true to the Deceleration animation
      relatedCar.isAccelerating = false;
      relatedCar.isBracking = false;
      relatedCar.isDecelerating = true;

      //Determination of the tumult of the car
      getChildBody.rotation = Quaternion.Slerp(getChildBody.rotation, Quaternion.Euler(0f, getChildBody.rotation.y, thisTransform.rotation.z), Time.deltaTime * 2);


      //determination of the coefficient for the deceleration of the car
      if (coefSpeed > 4f)
      { coefSpeed -= (decelSpeed * 2.5f); }
      else
      { coefSpeed -= decelSpeed; }
      if (coefSpeed < minSpeedCoeff)
      { coefSpeed = minSpeedCoeff; }
      //determination the acceleration speed of the car
      if (speedCar > 8f)
      { speedCar = coefSpeed * coefCalcVitesse; }
    }

  }
  /// <summary>
  /// Sent the speed of the player to the class bar which one displays the speed.
  /// </summary>
  public float totalSpeed()
  {
    return speedCar;
  }
  /// <summary>
  /// Activate the effect of etincelle if player is on the limit and do not allow player to go beyond these limits
  /// </summary>
  public void emissionEtincelle()
  {
    if (!gameManager.gamePaused)
    {
      // Sparks and scrape sound start at ±4.5, which is just inside the ±5.04 limit, so they play
      // while the car hugs an edge.
      if (thisTransform.position.x > 4.5f && !etincelleR.isPlaying)
      {
        source.GetComponent<AudioSource>().volume = 0.05f;
        source.GetComponent<AudioSource>().loop = true;
        source.GetComponent<AudioSource>().Play();
        etincelleR.Clear();
        etincelleR.Play();
      }
      else if (thisTransform.position.x < -4.5f && !etincelleL.isPlaying)
      {
        source.GetComponent<AudioSource>().volume = 0.05f;
        source.GetComponent<AudioSource>().loop = true;
        source.GetComponent<AudioSource>().Play();
        etincelleL.Clear();
        etincelleL.Play();

      }
      else if (thisTransform.position.x > -4.5f && thisTransform.position.x < 4.5f)
      {
        if (source != null)
        {
          source.GetComponent<AudioSource>().volume = 0f;
        }
        etincelleL.Stop();
        etincelleR.Stop();
      }
    }
    else
    {
      source.GetComponent<AudioSource>().volume = 0f;
    }
  }
}
