using UnityEngine;

// The prefabs the scripts load from Resources.
public static class Prefabs
{
	public static void Register()
	{
		// Traffic, by the names in the lane spawners: left lanes, right lanes, right lanes oncoming
		Traffic<MoveCarFirstWAy>("movingObstacle1Lane", "movingObstacle", "carFirstLane");
		Traffic<MoveCar>("movingObstacleSecLane", "movingObstacle", "carSecLane");
		Traffic<MoveCarSC>("movingObstacleSecLaneSC", "movingObstacle", "carSecLaneSC");
		foreach (string model in new[] { "Pickup_IG", "citroen_c2", "citroen_ds5", "FIAT_2010", "Ford", "Smart" })
		{
			Traffic<MoveCarFirstWAy>(model + "_obs1L", model, "carFirstLane");
			Traffic<MoveCar>(model + "_obs2L", model, "carSecLane");
			Traffic<MoveCarSC>(model + "_obs2LSC", model, "carSecLaneSC");
		}

		// Music (MusicManage puts a clip on it)
		Engine.RegisterPrefab("Musique", () =>
		{
			GameObject song = Build.Obj("Musique", null, "musiqueSong");
			Build.Add<AudioSource>(song);
			return song;
		});

		// Scrape sound of the sparks (PlayerController.soundetincelle)
		Engine.RegisterPrefab("sonEtincelle", () =>
		{
			GameObject sound = Build.Obj("sonEtincelle");
			AudioSource source = Build.Add<AudioSource>(sound);
			source.clip = new AudioClip("etincelle", 2f);
			source.loop = true;
			return sound;
		});

		// "+N" popup of DriverFloatingBonus: rises, then its tween turns off
		Engine.RegisterPrefab("plus20", () =>
		{
			UILabel label = Build.Label("plus20", null, "+20");
			TweenPosition tween = Build.Add<TweenPosition>(label.gameObject);
			tween.from = Vector3.zero;
			tween.to = new Vector3(0, 60, 0);
			tween.duration = 1f;
			return label.gameObject;
		});
	}

	static void Traffic<T>(string name, string model, string tag) where T : MoveCarSC
	{
		Engine.RegisterPrefab(name, () => TrafficCar<T>(name, model, tag));
	}

	// One traffic car: the spawner of its lane calls its mover, SwitchingLane changes lanes with the
	// blinkers, the walls recycle it by its tag.
	static GameObject TrafficCar<T>(string name, string model, string tag) where T : MoveCarSC
	{
		GameObject car = Build.Obj(name, null, tag);
		car.layer = LayerMask.NameToLayer("Obstacle");
		// Height the spawners give each model (its pivot)
		float height = model == "Pickup_IG" ? 0.85f : model == "citroen_ds5" ? 0f : 0.65f;
		car.transform.position = new Vector3(0, height, 0);

		Build.Add<Rigidbody>(car).useGravity = false;
		BoxCollider box = Build.Add<BoxCollider>(car);
		box.isTrigger = true;
		box.size = model == "Pickup_IG" ? new Vector3(1.9f, 1.7f, 4.8f) : new Vector3(1.8f, 1.4f, 4.2f);
		box.center = new Vector3(0, box.size.y / 2 - height, 0);
		// Body and paint (the spawners colour materials[1])
		Material paint = new Material();
		paint.SetColor("_Color_car", Color.white);
		Build.Add<MeshRenderer>(car).materials = new Material[] { new Material(), paint };

		Build.Add<T>(car);
		SwitchingLane switching = Build.Add<SwitchingLane>(car);
		// Only the cars their spawner leaves at yaw 0 change lanes: a lane change steers toward yaw 0,
		// so it would swing a car at yaw 180 round
		switching.moveBetweenLane = (model == "Pickup_IG") == (typeof(T) == typeof(MoveCarSC));
		// A car waits 3 s (6 steps) on its lane after each change
		switching.timeBetweenSwitchLane = 0.5f;
		switching.rightCligno = Blinker("ClignoD", car, 0.8f);
		switching.leftCligno = Blinker("ClignoG", car, -0.8f);
		Build.Add<CollisionAvObs>(car);

		// Side detectors for cars in the next lane
		Detector<DetectColliSwitchD>("DetectColliD", car, 3f);
		Detector<DetectColliSwitchG>("DetectColliG", car, -3f);
		return car;
	}

	static GameObject Blinker(string name, GameObject car, float x)
	{
		GameObject go = Build.Obj(name, car);
		go.transform.localPosition = new Vector3(x, 0.3f, 2f);
		Build.Add<Light>(go).intensity = 0;
		Build.Add<animCligno>(go);
		return go;
	}

	static void Detector<T>(string name, GameObject car, float x) where T : Component
	{
		GameObject go = Build.Obj(name, car);
		go.transform.localPosition = new Vector3(x, 0, 0);
		BoxCollider box = Build.Add<BoxCollider>(go);
		box.isTrigger = true;
		box.size = new Vector3(1f, 1f, 6f);
		// Its own (kinematic) body: what it touches is its business, not the car's mover's
		Build.Add<Rigidbody>(go).isKinematic = true;
		Build.Add<T>(go);
	}
}
