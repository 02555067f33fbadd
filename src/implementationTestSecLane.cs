/*
 * Runs the pool of obstacle cars for the second lane, driven by MoveCar. popCar creates nbCarAPop
 * random prefabs from the table and places each further ahead in Z. FixedUpdate then recycles any
 * car that has been switched off: it resets the car's height and facing, pushes it beyond the last
 * one and calls setLaunch(true) again. Cars go at X 1.6 or 4.5.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class implementationTestSecLane : MonoBehaviour {

	public static implementationTestSecLane instance;

	private float increment;

	private string[] listCarName;
	
	private int temp;
	private float chooseZ;
	private int tempNameN;
	private MoveCar tmpCar;
	private int alea;
	private string namCar;
	private GameObject car;

	private bool chooseVa;
	private float chooseX;

	/// <summary>
	/// Filled once by popCar, then only reused. Deactivated members are found by their activeSelf
	/// flag.
	/// </summary>
	private List<GameObject> objectPool;
	private GameManager getManage;
	public int nbCarAPop;

	private void Awake()
	{
		instance=this;
	}

	// Use this for initialization
	void Start () {
		temp=0;
		increment=20;
		addCarList();
		getManage=GameManager.instance;
		objectPool=new List<GameObject>();
		popCar();
	
	}

	void FixedUpdate()
	{
		// Recycling happens only while GameManager reports the game as active, so paused or ended
		// runs leave cars parked.
		if(getManage.gameActive)
		{
			var inactiveCar=from n in objectPool where n.activeSelf == false select n;
			foreach(GameObject n in inactiveCar)
			{
				if(!n.activeSelf)
				{
					for(int incName=0; incName<listCarName.Length; incName++)
					{
						// In this table index 3 is the ds5, which sits at height 0. The pickup is
						// raised to 0.85 and turned 180 degrees, and every other car sits at 0.65.
						if(n.name==listCarName[3]+"(Clone)")
						{
							n.transform.position= new Vector3(0,0,0);
							n.transform.eulerAngles= new Vector3(0,0,0);
						}
						else if(n.name==listCarName[1]+"(Clone)")
						{
							n.transform.position= new Vector3(0,0.85f,0);
							n.transform.eulerAngles= new Vector3(0,-180,0);
						}
						else
						{
							n.transform.position= new Vector3(0,0.65f,0);
							n.transform.eulerAngles= new Vector3(0,0,0);
						}
					}


					// The spacing grows by 20 to 60 per recycled car. For example, 50 then 20 + 30
					// gives Z 170 on the next car.
					increment+=Random.Range(20f,60f);
					positionCar(n,increment);
					n.SetActive(true);

					//Changement de couleur de la voiture
					n.GetComponent<MeshRenderer>().materials[1].SetColor("_Color_car",new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f)));
					n.GetComponent<MoveCar>().setLaunch(true);
					// On every fourth recycle the spacing drops back near the start: 20 on easy,
					// 15 otherwise.
					if(temp>=3)
					{
						if(PlayerPrefs.GetInt("DifficultyLevel")==1)
						{
							increment=20;
						}else if(PlayerPrefs.GetInt("DifficultyLevel")==2){
							increment=15;
						}else if(PlayerPrefs.GetInt("DifficultyLevel")==3){
							increment=15;
						}
						temp=0;
					}else
					{
						temp++;
					}
				}
			}
			// Caps the run-ahead distance: once it exceeds 250, placement starts again from 20.
			if(increment>250)
			{
				increment=20;
			}
		}
	}

	void popCar() {

		for(int c=0; c<nbCarAPop; c++)
		{
			int carN=Random.Range(0,6);
			string carName=listCarName[carN];

			if(PlayerPrefs.GetInt("DifficultyLevel")==1)
			{
				// Easy adds 20 to 80, medium 25 to 60 and hard 30 to 50 between consecutive
				// starting cars.
				increment+=Random.Range(20f,80f);
			}else if(PlayerPrefs.GetInt("DifficultyLevel")==2){
				increment+=Random.Range(25f,60f);
			}else if(PlayerPrefs.GetInt("DifficultyLevel")==3){
				increment+=Random.Range(30f,50f);
			}
			// The prefab is loaded by name from a Resources folder, so each table entry must match
			// an asset there.
			car=Instantiate(Resources.Load(carName)) as GameObject;
			positionCar(car,increment);
			
			// Parenting after positionCar leaves the world position unchanged.
			car.transform.parent=transform;
			//Changement de couleur de la voiture
			car.GetComponent<MeshRenderer>().materials[1].SetColor("_Color_car",new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f)));


			if(car.name==listCarName[3]+"(Clone)")
				{
					car.transform.eulerAngles= new Vector3(0,0,0);
				}
				else if(car.name==listCarName[1]+"(Clone)")
				{
					car.transform.eulerAngles= new Vector3(0,-180,0);
				}
				else
				{
					car.transform.eulerAngles= new Vector3(0,0,0);
				}
				
			car.GetComponent<MoveCar>().setLaunch(true);
			car.SetActive(true);
			objectPool.Add(car);
		}
		// Later recycling counts from 50, not from the last starting car.
		increment=50;
		
	}

	//La liste des voitures possible a instantier
	void addCarList()
	{
		listCarName=new string[10];
		listCarName[0]="movingObstacleSecLane";
		listCarName[1]="Pickup_IG_obs2L";
		listCarName[2]="citroen_c2_obs2L";
		listCarName[3]="citroen_ds5_obs2L";
		listCarName[4]="FIAT_2010_obs2L";
		listCarName[5]="Ford_obs2L";
		listCarName[6]="Smart_obs2L";
	}

	void positionCar(GameObject car, float inc)
	{
		// Z is offset by 90 so even the first car starts well ahead.
		chooseZ=90+inc;

		//pour faire aléatoirement à droite ou à gauche
		chooseVa=Random.value > 0.5f;
		if(!chooseVa)
		{
			chooseX=1.6f;
		}else
		{
			chooseX=4.5f;
		}

		//Positionnement de la voiture
		car.transform.position=new Vector3(chooseX,car.transform.position.y,chooseZ);
	}


}
