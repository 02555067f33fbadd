using UnityEngine;
using Make = Build; // Build() below hides the Build helpers' name

// The player's car as the garage (not part of this code) leaves it: kept across scenes.
public static class PlayerCar
{
	public static GameObject Build()
	{
		GameObject car = Make.Obj("PlayerCar", null, "Player");
		car.layer = LayerMask.NameToLayer("Player");
		Object.DontDestroyOnLoad(car);

		Rigidbody body = Make.Add<Rigidbody>(car);
		body.useGravity = false;
		// The bottom sits a little under the road top, so the car touches the road platform.
		BoxCollider box = Make.Add<BoxCollider>(car);
		box.center = new Vector3(0, 0.6f, 0);
		box.size = new Vector3(2f, 1.4f, 4.2f);

		// Children PlayerController, Car and Repos look up
		GameObject carrosserie = Make.Obj("Body", car, "Car");
		Make.Add<MeshRenderer>(carrosserie).materials = new Material[] { new Material() };
		GameObject roues = Make.Obj("roues", car);
		Material wheels = new Material();
		wheels.SetFloat("_Speed", 10);
		Make.Add<MeshRenderer>(roues).materials = new Material[] { wheels };
		GameObject lightL = BrakeLight("LightL", car, -0.7f);
		GameObject lightR = BrakeLight("LightR", car, 0.7f);
		for (int i = 1; i <= 4; i++)
		{
			GameObject rear = Make.Obj("LightArP" + i, car, "LightArP");
			rear.transform.localPosition = new Vector3(i <= 2 ? -0.8f : 0.8f, 0.6f, -2.1f);
			Make.Add<Light>(rear).intensity = 0;
		}
		GameObject particles = Make.Obj("Particles", car);
		ParticleSystem sparksL = Particles("SparklesL", particles, -1f);
		ParticleSystem sparksR = Particles("SparklesR", particles, 1f);
		ParticleSystem crash = Particles("Collision", particles, 0);
		crash.transform.localPosition = new Vector3(0, 0.6f, 2f);
		crash.gameObject.SetActive(false);

		Car stats = Make.Add<Car>(car);
		stats.cubeMapParis = new Texture();
		stats.cubeMapPeriphSud = new Texture();
		stats.cubeMapPeriphNord = new Texture();
		stats.cubeMapForet = new Texture();
		stats.cubeMapTunnel = new Texture();

		PlayerController player = Make.Add<PlayerController>(car);
		player.maxCollisions = 3;
		// About 36 m/s at top speed (130 km/h) at first, faster as the run goes on
		player.forwardSpeeds = new DistanceValueList();
		player.forwardSpeeds.values = new DistanceValue[]
		{
			new DistanceValue(0, 7.5f, 1500, 9f),
			new DistanceValue(1500, 9f, 9000, 12f)
		};
		player.slowRotationSpeed = 1;
		player.fastRotationSpeed = 20;
		player.stumbleSpeedDecrement = 3;
		player.stumbleDuration = 1;
		player.powerUpSpeedIncrease = 10;
		player.collisionParticleSystem = crash;
		player.etincelleL = sparksL;
		player.etincelleR = sparksR;
		player.lightL = lightL;
		player.lightR = lightR;
		player.soundetincelle = Resources.Load("sonEtincelle") as GameObject;
		// Off until GameManager.startGame turns it on in the game scene
		player.enabled = false;
		return car;
	}

	static GameObject BrakeLight(string name, GameObject car, float x)
	{
		GameObject go = Make.Obj(name, car);
		go.transform.localPosition = new Vector3(x, 0.6f, -2.1f);
		Make.Add<Light>(go).intensity = 0;
		return go;
	}

	static ParticleSystem Particles(string name, GameObject parent, float x)
	{
		GameObject go = Make.Obj(name, parent);
		go.transform.localPosition = new Vector3(x, 0.2f, 0);
		return Make.Add<ParticleSystem>(go);
	}
}
