using UnityEngine;
using Make = Build; // Build() below hides the Build helpers' name

// The Game_SceneParis scene: every object the game scripts look up, wired as the inspector would.
// The car stays near z 12.5 on a straight road; traffic and scenery come toward it along -z.
public static class GameScene
{
	public static void Build()
	{
		// Interface: HUD, pause, end and win panels under the object tagged PanelGame; far above the
		// road, so that the buttons' colliders never touch the car
		GameObject root = Make.Obj("UI Root");
		root.transform.position = new Vector3(0, 500f, 0);
		Make.Add<Camera>(Make.Obj("Camera_UI", root)).orthographicSize = 1f;
		GameObject panelGame = Make.Obj("PanelGame", root, "PanelGame");
		Make.Add<GameManager>(panelGame);
		Make.Add<DataManager>(panelGame);
		GUIManager gui = Make.Add<GUIManager>(panelGame);

		GameObject inGame = Make.Obj("Panel_InGame", panelGame);
		gui.inGameDistance = Make.Label("Label_Distance", inGame, "0 m");
		gui.inGameVitesse = Make.Label("Label_Vitesse", inGame, "0");
		gui.inGameScore = Make.Label("Label_Score", inGame, "0 bonus");
		gui.multiplyCo = Make.Label("Label_Multiply", inGame, "X1");
		gui.labelgyro = Make.Label("Label_Gyro", inGame);
		Make.Add<CalCulRealFPS>(Make.Label("Label_FPS", inGame).gameObject);
		gui.countGaMO = Make.Obj("Countdown", inGame);
		gui.countdownL = Make.Label("Label_Countdown", gui.countGaMO, "5");
		// Mission objective: I2 puts the term's text on the label beside it
		UILabel objective = Make.Label("Label_Objectif", inGame);
		Make.Add<I2.Loc.Localize>(objective.gameObject);
		gui.objectifMis = objective;
		gui.objectMOn = objective.gameObject;
		gui.bonusVoieOpposGameObj = Make.Obj("BonusVoieOppos", inGame);
		gui.bonusVoieOppos = Make.Label("Label_BonusVoieOppos", gui.bonusVoieOpposGameObj);
		gui.comptGameObj = Make.Obj("CompteurBonus", inGame);
		gui.compteurBonus = Make.Label("Label_CompteurBonus", gui.comptGameObj);
		Click("Button_Pause", inGame, ClickType.Pause);
		Click("Button_Camera", inGame, ClickType.SwitchCam);
		// Pedals: PressButtonAcc and Repos read the UIButton state of these tagged buttons
		GameObject accel = Make.Button("accel", inGame, "accel");
		Make.Add<UIButton>(accel);
		Make.Add<PressButtonAcc>(accel);
		GameObject brake = Make.Button("freinage", inGame, "freinage");
		Make.Add<UIButton>(brake);
		Make.Add<PressButtonFre>(brake);
		DriverFloatingBonus floating = Make.Add<DriverFloatingBonus>(Make.Obj("FloatingBonus", inGame));
		floating.spawnObjplus20 = Resources.Load("plus20") as GameObject;
		floating.parent = floating.transform;
		GameObject icon = Make.Obj("IconBoss", inGame);
		Make.Add<UISprite>(icon).spriteName = "icon_boss";
		Make.Add<AnimIconBoss>(icon);
		// Corners of the rear-view mirror on screen
		GameObject mirrorTopLeft = Make.Obj("RetroTopLeft", inGame);
		mirrorTopLeft.transform.localPosition = new Vector3(-0.3f, 0.9f, 0);
		GameObject mirrorBottomRight = Make.Obj("RetroBottomRight", inGame);
		mirrorBottomRight.transform.localPosition = new Vector3(0.3f, 0.7f, 0);

		gui.pausePanel = Make.Obj("Panel_Pause", panelGame);
		Make.Label("Label_Pause", gui.pausePanel, "Pause");
		Click("Button_Resume", gui.pausePanel, ClickType.Resume);
		Click("Button_Restart", gui.pausePanel, ClickType.Restart);
		Click("Button_Menu", gui.pausePanel, ClickType.Menu);

		gui.endGamePanel = Make.Obj("Panel_EndGame", panelGame);
		Make.Label("Label_EndGame", gui.endGamePanel, "Game over");
		gui.countdownFin = Make.Label("Label_CountdownFin", gui.endGamePanel);
		Click("Button_EndRestart", gui.endGamePanel, ClickType.Restart);
		Click("Button_EndMenu", gui.endGamePanel, ClickType.Menu);

		gui.winPanel = Make.Obj("Panel_Win", panelGame);
		Make.Label("Label_Win", gui.winPanel, "Mission complete");
		gui.countdownFinW = Make.Label("Label_CountdownFinW", gui.winPanel);
		Click("Button_Next", gui.winPanel, ClickType.nextMission);
		Click("Button_WinMenu", gui.winPanel, ClickType.Menu);

		gui.Combo = Make.Obj("Combo", panelGame);
		Make.Label("Label_Combo", gui.Combo, "Combo");
		gui.inGamePanel = inGame;
		foreach (GameObject hidden in new[] { objective.gameObject, gui.bonusVoieOpposGameObj, gui.comptGameObj,
			gui.pausePanel, gui.endGamePanel, gui.winPanel, gui.Combo })
			hidden.SetActive(false);

		// Tutorial popup: PopUpScript shows its first child and pauses until it is tapped
		GameObject popUp = Make.Button("PopUpTuto", root);
		Make.Add<PopUpScript>(popUp);
		GameObject popUpPanel = Make.Obj("Panel_PopUpTuto", popUp);
		Make.Label("Label_PopUpTuto", popUpPanel, "Hold the accelerator, tilt to steer, avoid the traffic");
		popUpPanel.SetActive(false);

		Make.Add<Repos>(Make.Obj("Repos"));
		Make.Add<MissionManager>(Make.Obj("MissionManager", null, "MissionManage"));
		GameObject bonus = Make.Obj("Bonus");
		Make.Add<BonusScore>(bonus);
		Make.Add<BonusVoieOppo>(bonus);

		// Traffic spawners, one per lane set; SelectionObstacleAndSceneObj picks by direction
		implementationTestFirstLane firstLane = Make.Add<implementationTestFirstLane>(Make.Obj("FirstLane", null, "firstlane"));
		implementationTestSecLane secLane = Make.Add<implementationTestSecLane>(Make.Obj("SecLane", null, "secLane"));
		implementationTestSecLaneSC secLaneSC = Make.Add<implementationTestSecLaneSC>(Make.Obj("SecLaneSC", null, "secLaneSc"));
		firstLane.nbCarAPop = secLane.nbCarAPop = secLaneSC.nbCarAPop = 8;
		firstLane.enabled = false;
		secLane.enabled = false;

		Generator();
		Road();

		// Cameras: fixed during the intro, then the cockpit one; the button swaps cockpit and chase
		GameObject cam = Make.Obj("Main Camera", null, "MainCamera");
		cam.transform.position = new Vector3(0, 3.3f, 0);
		cam.transform.eulerAngles = new Vector3(15, 0, 0);
		Make.Add<Camera>(cam);
		Make.Add<CameraStatick>(cam);
		Make.Add<CameraFollowCockpit>(cam).enabled = false;
		Make.Add<CameraFollow>(cam).enabled = false;
		// Rear-view mirror: a camera looking back from the main one, shown in the HUD
		GameObject mirror = Make.Obj("Camera_Retro", cam);
		mirror.transform.localEulerAngles = new Vector3(0, 180, 0);
		Make.Add<Camera>(mirror);
		UIViewport viewport = Make.Add<UIViewport>(mirror);
		viewport.sourceCamera = root.transform.Find("Camera_UI").GetComponent<Camera>();
		viewport.topLeft = mirrorTopLeft.transform;
		viewport.bottomRight = mirrorBottomRight.transform;
		Make.Add<dontmove>(mirror);
		GameObject frame = Make.Obj("Retroviseur");
		frame.transform.position = new Vector3(-0.35f, 3.6f, 1f);
		Make.Add<followUI>(frame).targetCam = cam.transform;
	}

	// A button carrying GUIClickEventReceiver with its click type.
	static GameObject Click(string name, GameObject parent, ClickType type)
	{
		GameObject go = Make.Button(name, parent);
		Make.Add<UIButton>(go);
		Make.Add<GUIClickEventReceiver>(go).clickType = type;
		return go;
	}

	// Scenery per map and road obstacles, copied and moved along by the generator.
	static void Generator()
	{
		GameObject go = Make.Obj("InfiniteObjectGenerator");
		// Slots at x -1.5, 1.5 and 4.5, the car's position when the intro ends
		go.transform.position = new Vector3(1.5f, 0, 12.5f);
		InfiniteObjectGenerator generator = Make.Add<InfiniteObjectGenerator>(go);
		generator.noCollidableProbability = new DistanceValueList();
		generator.noCollidableProbability.values = new DistanceValue[]
		{
			new DistanceValue(0, 1f, 300, 1f),
			new DistanceValue(300, 0.8f, 5000, 0.5f)
		};
		Make.Add<InfiniteObjectManager>(go);
		SelectionObstacleAndSceneObj selection = Make.Add<SelectionObstacleAndSceneObj>(go);
		Make.Add<SetNbCarOnMap>(go);

		// The originals stay hidden: only their copies are placed
		GameObject originals = Make.Obj("Originals", go);
		selection.parisObj = new[] { Scenery("Immeuble_Paris", originals, 14f), Scenery("Lampadaire_Paris", originals, -7.5f) };
		selection.a3Obj = new[] { Scenery("MurTunnel_A4", originals, 7f), Scenery("LampeTunnel_A4", originals, -7f) };
		selection.periphSudObj = new[] { Scenery("Immeuble_PeriphSud", originals, 14f), Scenery("Panneau_PeriphSud", originals, -8f) };
		selection.periphNordObj = new[] { Scenery("Immeuble_PeriphNord", originals, -14f), Scenery("Panneau_PeriphNord", originals, 8f) };
		selection.a14Obj = new[] { Scenery("Arbre_A3", originals, 12f), Scenery("Foret_A3", originals, -12f) };

		GameObject cone = Make.Obj("Plot", originals, "obstacle");
		cone.layer = LayerMask.NameToLayer("Obstacle");
		BoxCollider box = Make.Add<BoxCollider>(cone);
		box.isTrigger = true;
		box.center = new Vector3(0, 0.5f, 0);
		box.size = new Vector3(1f, 1f, 1f);
		Make.Add<MeshRenderer>(cone).materials = new Material[] { new Material() };
		selection.obstacleObj = new[] { Make.Add<ObstacleObject>(cone) };
		foreach (Transform original in originals.transform)
			original.gameObject.SetActive(false);
	}

	static SceneObject Scenery(string name, GameObject parent, float x)
	{
		GameObject go = Make.Obj(name, parent);
		go.transform.position = new Vector3(x, 0, 0);
		Make.Add<MeshRenderer>(go).materials = new Material[] { new Material() };
		return Make.Add<SceneObject>(go);
	}

	// The road under the car and the walls where the traffic leaves it.
	static void Road()
	{
		// Top at y 0, from behind the car's start (z -15) to past where the traffic appears
		GameObject road = Make.Obj("Route");
		road.layer = LayerMask.NameToLayer("Platform");
		road.transform.position = new Vector3(0, -0.5f, 100f);
		Make.Add<BoxCollider>(road).size = new Vector3(12f, 1f, 300f);
		Make.Add<PlatformObject>(road);

		// Behind the car: cars that went past are put back in their spawner's pool
		Make.Add<WallCollider>(Trigger("WallCollider", new Vector3(4f, 1f, -30f), new Vector3(8f, 4f, 4f)));
		Make.Add<wallcollider1F>(Trigger("wallcollider1F", new Vector3(-4f, 1f, -30f), new Vector3(8f, 4f, 4f)));
		// Beyond the road edges (the car's side reaches them past x ±4.9): a car there ends the game
		foreach (float side in new[] { 1f, -1f })
		{
			GameObject bound = Trigger(side > 0 ? "OutOfBoundD" : "OutOfBoundG", new Vector3(side * 7.9f, 1f, 110f), new Vector3(4f, 4f, 300f));
			bound.layer = LayerMask.NameToLayer("Wall");
			Make.Add<OutOfBound>(bound);
		}
	}

	static GameObject Trigger(string name, Vector3 position, Vector3 size)
	{
		GameObject go = Make.Obj(name);
		go.transform.position = position;
		BoxCollider box = Make.Add<BoxCollider>(go);
		box.isTrigger = true;
		box.size = size;
		return go;
	}
}
