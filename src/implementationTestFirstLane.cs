/*
 * Runs a fixed pool of obstacle cars on the first lane. Start fills the name table, and popCar
 * loads nbCarAPop prefabs from Resources and spaces them out ahead along Z. While the game is
 * active, FixedUpdate takes cars that wallcollider1F has deactivated and resets them. It then
 * sends them further ahead and restarts their MoveCarFirstWAy. The increment field carries the Z
 * spacing between all of these calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class implementationTestFirstLane : MonoBehaviour {

	public static implementationTestFirstLane instance;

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
	/// Holds every car that popCar creates. Recycling never adds to it, so nbCarAPop sets the size
	/// of the lane.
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
		if(getManage.gameActive)
		{
			var inactiveCar=from n in objectPool where n.activeSelf == false select n;
			foreach(GameObject n in inactiveCar)
			{
				if(!n.activeSelf)
				{
					for(int incName=0; incName<listCarName.Length; incName++)
					{
						if(n.name==listCarName[2]+"(Clone)")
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


					// Each recycled car lands 20 to 60 units past the previous one. For example,
					// increment 50 plus 35 gives Z = 90 + 85 = 175.
					increment+=Random.Range(20f,60f);
					positionCar(n,increment);
					n.SetActive(true);

					//Changement de couleur de la voiture
					n.GetComponent<MeshRenderer>().materials[1].SetColor("_Color_car",new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f)));
					n.GetComponent<MoveCarFirstWAy>().setLaunch(true);
					// temp counts recycles from 0 to 3, so every fourth car pulls the spacing back
					// to 20 on difficulty 1 or 15 on difficulty 2 or 3.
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
			// Past 250 the spacing restarts at 20, which keeps recycled cars from drifting ever
			// further ahead.
			if(increment>250)
			{
				increment=20;
			}
		}
	}

	void popCar() {

		for(int c=0; c<nbCarAPop; c++)
		{
			// Integer Random.Range leaves out its upper bound, so carN runs from 0 to 5.
			int carN=Random.Range(0,6);
			string carName=listCarName[carN];

			if(PlayerPrefs.GetInt("DifficultyLevel")==1)
			{
				// The gap depends on difficulty. Any other stored difficulty adds nothing, so cars
				// share one Z.
				increment+=Random.Range(20f,80f);
			}else if(PlayerPrefs.GetInt("DifficultyLevel")==2){
				increment+=Random.Range(25f,60f);
			}else if(PlayerPrefs.GetInt("DifficultyLevel")==3){
				increment+=Random.Range(30f,50f);
			}
			car=Instantiate(Resources.Load(carName)) as GameObject;
			positionCar(car,increment);
			
			car.transform.parent=transform;
			//Changement de couleur de la voiture
			car.GetComponent<MeshRenderer>().materials[1].SetColor("_Color_car",new Color(Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f)));


			// Instantiate adds "(Clone)" to the prefab name, so names are checked with that
			// suffix.
			if(car.name==listCarName[2]+"(Clone)")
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
				
			car.GetComponent<MoveCarFirstWAy>().setLaunch(true);
			car.SetActive(true);
			objectPool.Add(car);
		}
		// Recycling spacing starts again from 50, whatever the last initial car reached.
		increment=50;
		
	}

	//La liste des voitures possible a instantier
	void addCarList()
	{
		listCarName=new string[10];
		listCarName[0]="movingObstacle1Lane";
		listCarName[1]="Pickup_IG_obs1L";
		listCarName[2]="citroen_ds5_obs1L";
		listCarName[3]="citroen_c2_obs1L";
		listCarName[4]="FIAT_2010_obs1L";
		listCarName[5]="Ford_obs1L";
		listCarName[6]="Smart_obs1L";
	}

	void positionCar(GameObject car, float inc)
	{
		// X is one of two lane positions, chosen with about even odds. The car's existing y is
		// kept.
		chooseZ=90+inc;

		//pour faire aléatoirement à droite ou à gauche
		chooseVa=Random.value > 0.5f;
		if(!chooseVa)
		{
			chooseX=-1.5f;
		}else
		{
			chooseX=-4.5f;
		}

		//Positionnement de la voiture
		car.transform.position=new Vector3(chooseX,car.transform.position.y,chooseZ);
	}


}
