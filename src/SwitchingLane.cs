/*
 * Makes a traffic car move at random between two x positions, lighting the indicator toward the
 * target, and then pause before the next attempt. Start finds the car's movement component, and
 * FixedUpdate uses it to pick the lane pair. Each physics step can start a fresh switchLane
 * coroutine that advances the car by one Lerp step. The flags chooseNewGoal, switchingLane,
 * waitingForChange and isWaiting are shared by these coroutines and by waitingFor, and they set
 * the order of the steps.
 */
using UnityEngine;
using System.Collections;

public class SwitchingLane : MonoBehaviour {

	public float timeBetweenSwitchLane = 0.15f;
	public float timePrevention = 2.0f;
	public GameObject rightCligno;
	public GameObject leftCligno;
	public bool moveBetweenLane;
	public float posRightIncoming=-1.5f;
	public float posLeftIncoming=-4.5f;
	public float posRightOutcoming=4.5f;
	public float posLeftOutcoming=1.6f;
	public float movingDelay = 2.0f;
	
	private MovingObstacleObject scriptMovingObstacle;
	private MoveCar scriptMoveCar;
    private MoveCarFirstWAy scriptMoveCarWa;
	private bool switchingLane;
	private float goal;
	
	public bool chooseNewGoal;
	private bool waitingForChange;
	
	public float diff;
	public bool isWaiting;
	
	public bool careCarRight;
	public bool careCarLeft;

    private Vector3 position;
    private float timeToWait,incrementToRem;



	// Use this for initialization
	void Start () {
		rightCligno.SetActive(false);
		leftCligno.SetActive(false);
		isWaiting = false;
		chooseNewGoal = true;
		waitingForChange = false;
		scriptMovingObstacle = transform.gameObject.GetComponent<MovingObstacleObject>();

		// MoveCar is looked up only when there is no MovingObstacleObject, and MoveCarFirstWAy
		// whenever no MoveCar was found, which includes cars that do have a MovingObstacleObject.
		if(scriptMovingObstacle == null){
			scriptMoveCar = transform.gameObject.GetComponent<MoveCar>();
		}

        if (scriptMoveCar == null) {
            scriptMoveCarWa = transform.gameObject.GetComponent<MoveCarFirstWAy>();
        }
	
		
	}



	void FixedUpdate () {
		if(GameManager.instance.gameActive)
		{
            // The order of these checks sets the lane pair: a MovingObstacleObject uses the
            // Incoming positions, then MoveCarFirstWAy uses fixed -4.5 and -1.5, and anything else
            // uses the Outcoming positions.
            if (scriptMovingObstacle == null)
            {
                if (scriptMoveCarWa == null)
                {
                    if (moveBetweenLane)
                    {
                        if (chooseNewGoal)
                        {
                            // While a new goal is awaited, each step flips a coin; a losing flip
                            // still starts switchLane, which then does nothing, so the flip
                            // repeats on the next step.
                            switchingLane = (UnityEngine.Random.value > 0.5f);
                        }

                        if (!chooseNewGoal && !isWaiting && !switchingLane)
                        {
                            // No wait while a lane change is under way: switchLane starts it on
                            // arrival.
                            StartCoroutine(waitingFor());
                        }
                        else
                        {
                            StartCoroutine(switchLane(posLeftOutcoming, posRightOutcoming));
                           
                        }
                    }
                }
                 else
                    {
                        // This branch moves the car without checking moveBetweenLane.
                        if (chooseNewGoal)
                        {
                             switchingLane = (UnityEngine.Random.value > 0.5f);
                        }


                          if (!chooseNewGoal && !isWaiting && !switchingLane)
                         {
                             StartCoroutine(waitingFor());
                         }
                         else
                         {
                              StartCoroutine(switchLane(-4.5f, -1.5f));
                              
                         }
                  }
            }
                else
                {
								// Moving obstacles change lanes only while moveBetweenLane is set
								// and their own isMoving reports true.
								if(moveBetweenLane && scriptMovingObstacle.isMoving()){
									if(chooseNewGoal){
										switchingLane = (UnityEngine.Random.value > 0.5f);
		
									}
									
									if(!chooseNewGoal && !isWaiting && !switchingLane){
										StartCoroutine(waitingFor());
									}else{
										StartCoroutine(switchLane(posLeftIncoming,posRightIncoming));
									}
								}
				}
				

			if(rightCligno.activeSelf && leftCligno.activeSelf)
			{
				leftCligno.SetActive(false);
				rightCligno.SetActive(false);
			}

		}
	}
	/// <summary>
	/// Holds the car for a fixed pause: 3.0 minus 0.5 per loop gives six waits of
	/// timeBetweenSwitchLane, which is 0.9 s with the default 0.15. It then sets chooseNewGoal, so
	/// FixedUpdate flips for a new goal.
	/// </summary>
	IEnumerator waitingFor()
	{

		isWaiting = true;
		timeToWait = 3.0f;
		incrementToRem = 0.5f;
		
		
		while(timeToWait > 0.0f)
		{

			// A car pushed past ±4.7 on x is put back at ±4.5 with its rotation reset.
			if(transform.position.x<-4.7f)
				{
				transform.position = new Vector3(-4.5f, transform.localPosition.y, transform.localPosition.z);
				transform.rotation = Quaternion.identity;
				}
			if(transform.position.x>4.7f)
				{
				transform.position = new Vector3(4.5f, transform.localPosition.y, transform.localPosition.z);
				transform.rotation = Quaternion.identity;
				}

			yield return new WaitForSeconds(timeBetweenSwitchLane);
			timeToWait -= incrementToRem;

		}

		isWaiting = false;
        chooseNewGoal = true;
	}




	/// <summary>
	/// Runs at most one movement step per start; FixedUpdate starts it again on every physics step,
	/// and that is what carries the car to the goal.
	/// </summary>
	IEnumerator switchLane(float left, float right)
	{

		if(switchingLane)
		{           
			
			position = transform.position;
			

			if (chooseNewGoal)
			{

                // The comparison is exact: only a car sitting exactly on one lane gets the other
                // lane as its goal. For example, x = 4.5 with the Outcoming pair gives goal 1.6
                // and the left indicator. Any other x becomes its own goal, and the car settles at
                // once.
                if (position.x == right)
                {

                    position.x = left;

                    leftCligno.SetActive(true);
                    rightCligno.SetActive(false);
                   
                }

                else if (position.x == left)
                {

                    position.x = right;

                    leftCligno.SetActive(false);
                    rightCligno.SetActive(true);
                    
                }

				goal = position.x;
				chooseNewGoal = false;
                
				// chooseNewGoal is cleared before yielding, so coroutines started during that
				// frame skip both blocks until waitingForChange is set.
				yield return 0;
				waitingForChange = true;

			}

			
			if(!chooseNewGoal && waitingForChange)
			{
				if(goal>0)
				{
					transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(transform.eulerAngles.x,-3.5f,-0.6f),Time.deltaTime*2.0f);
				}
				else
				{
					transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(transform.eulerAngles.x,3.5f,-0.6f),Time.deltaTime*2.0f);
				}
				
				
				
				// Time.deltaTime inside FixedUpdate is the fixed step, so at 0.02 s each step
				// closes 3% of the gap: going from 4.5 to 1.6, the first step moves about 0.087.
				transform.position = Vector3.Lerp(transform.position,new Vector3(goal,transform.position.y,transform.position.z),Time.deltaTime*1.5f);
				
				diff = Mathf.Abs(transform.localPosition.x-goal);


                // A goal or position beyond ±5 forces diff below 0.25, so the car snaps to the
                // goal at once.
                if (goal < -5 || goal > 5)
                {
                    diff = 0.1f; // cas on sort des boucles
                }

                if (transform.position.x < -5 || transform.position.x > 5)
                {
                   
                    diff = 0.1f; // cas on sort des boucles
                }

				// On arrival the car snaps to the goal, straightens, clears its indicators and
				// starts the pause; with waitingForChange false, the coroutines of later steps
				// stay idle.
				if(diff < 0.25f)
				{

					transform.position = new Vector3(goal,transform.position.y,transform.position.z);
					transform.rotation = Quaternion.identity;
					waitingForChange = false;
                    leftCligno.SetActive(false);
                    rightCligno.SetActive(false);
					
					StartCoroutine(waitingFor());
					
					yield break;
					
				} 
				
			}
			
		}
	}
	
}
