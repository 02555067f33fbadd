/*
 * Each test plays the game scene through Host the way a player would. It chooses a difficulty,
 * picks free drive or missions, picks a map or level and closes the tutorial popup. Then it holds
 * accelerate or brake, tilts, clicks buttons or lets frames pass. Outcomes are read from panels
 * and labels, counts of tagged objects, component flags, PlayerPrefs and Engine.Logged.
 * Random.seed is set to 1 at each entry so that every run repeats the same random sequence.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game scene set-up, tutorial and countdown, driving, traffic, crash, pause/restart/end/menu, win, cameras, HUD extras.
public class GameTests
{
	/// <summary>
	/// A target starting with "Level" goes through the missions screen and any other target through
	/// free drive. With closePopup set to false the tutorial popup stays open, so a test can
	/// inspect the scene before play starts.
	/// </summary>
	static void Enter(string difficulty, string target, bool closePopup = true)
	{
		Random.seed = 1;
		Host.Start();
		Host.Run("click Button_" + difficulty);
		Host.Run(target.StartsWith("Level") ? "click Button_Missions" : "click Button_Infini");
		Host.Run("click " + target);
		if (closePopup)
			Host.Run("click PopUpTuto");
	}

	static bool Shown(string name) { return Host.Find(name).activeInHierarchy; }
	static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// The distance label reads like "0 m", and only the number before the first space is parsed.
	/// </summary>
	static int Distance() { return int.Parse(Text("Label_Distance").Split(' ')[0]); }
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

	/// <summary>
	/// Expected counts of cars tagged carFirstLane, carSecLane and carSecLaneSC. Free drive on Hard
	/// gives only 10 carSecLaneSC. Level0 gives 9 carSecLane on Medium, and 7 in each of the first
	/// two lanes on Easy.
	/// </summary>
	[Theory]
	[InlineData("Hard", "bouton_Paris", 0, 0, 10)]
	[InlineData("Medium", "Level0", 0, 9, 0)]
	[InlineData("Easy", "Level0", 7, 7, 0)]
	public void SceneSetUpFollowsMapDirectionAndDifficulty(string difficulty, string target, int first, int sec, int secSC)
	{
		Enter(difficulty, target, false);
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		Assert.Equal(new[] { first, sec, secSC }, new[] { Count("carFirstLane"), Count("carSecLane"), Count("carSecLaneSC") });
		// Every active object with a SceneObject must be a clone built for the map saved in
		// CarteSelect, so no other map's scenery is active.
		string map = "_" + PlayerPrefs.GetString("CarteSelect") + "(Clone)";
		GameObject[] scenery = Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<SceneObject>() != null).ToArray();
		Assert.NotEmpty(scenery);
		Assert.All(scenery, o => Assert.EndsWith(map, o.name));
	}

	[Fact]
	public void TutorialPausesThenCountdownLocksInputThenObjectiveShows()
	{
		Enter("Easy", "Level0", false);
		Assert.True(Shown("Panel_PopUpTuto"));
		// With the popup still open, 50 frames pass and the countdown still reads 5, so the
		// countdown waits for the popup.
		Host.Run("frames 50");
		Assert.Equal("5", Text("Label_Countdown"));
		Host.Run("click PopUpTuto");
		Assert.False(Shown("Panel_PopUpTuto"));
		// Holding accelerate through 100 frames of countdown must leave the distance at 0 m with
		// lockOnDecompte set.
		Host.Run("hold accel 100");
		Assert.Equal("3", Text("Label_Countdown"));
		Assert.True(GameManager.instance.lockOnDecompte);
		Assert.Equal("0 m", Text("Label_Distance"));
		// 160 more frames, 260 in all after the popup closes, end the countdown. The objective
		// then names 750, the Level0 distance also checked in GameRuleTests.
		Host.Run("frames 160");
		Assert.False(Shown("Countdown"));
		Assert.False(GameManager.instance.lockOnDecompte);
		Assert.True(Shown("Label_Objectif"));
		Assert.Contains("750", Text("Label_Objectif"));
		// The objective hides again within 300 frames.
		Host.Run("frames 300");
		Assert.False(Shown("Label_Objectif"));
	}

	[Fact]
	public void AccelerateBrakeTiltAndSparks()
	{
		Enter("Easy", "bouton_Paris");
		Host.Run("frames 260");
		// Coasting with no input must keep the speed under 80.
		Assert.True(int.Parse(Text("Label_Vitesse")) < 80);
		int before = Distance();
		// The third light tagged LightArP is sampled before accelerating and must be unchanged
		// after 150 frames of accelerate.
		Light rear = GameObject.FindGameObjectsWithTag("LightArP")[2].GetComponent<Light>();
		float dimmed = rear.intensity;
		Host.Run("hold accel 150");
		Assert.Equal(dimmed, rear.intensity);
		// 150 frames of accelerate must cover between 80 and 100 m and end with the speed label at
		// 130.
		Assert.InRange(Distance() - before, 80, 100);
		Assert.Equal("130", Text("Label_Vitesse"));
		PlayerController player = PlayerController.instance;
		// Five frames of braking must light lightL, and one frame later coefSpeed must be below
		// maxSpeedCoeff.
		Host.Run("hold freinage 5");
		Assert.True(player.lightL.GetComponent<Light>().intensity > 0);
		Host.Run("frames 1");
		Assert.True(player.coefSpeed < player.maxSpeedCoeff);
		Assert.False(player.etincelleL.isPlaying);
		// Tilting -0.3 for 30 frames must carry the car past x -4.5 and start the left sparks,
		// while the in-game panel stays up.
		Host.Run("tilt -0.3");
		Host.Run("frames 30");
		Assert.True(player.transform.position.x < -4.5f);
		Assert.True(player.etincelleL.isPlaying);
		Assert.True(Shown("Panel_InGame"));
	}

	[Fact]
	public void TrafficDrivesTowardThePlayerAndIsRecycledPastTheWall()
	{
		Enter("Easy", "bouton_Paris");
		Host.Run("tilt -0.3");
		Host.Run("frames 260");
		GameObject[] cars = GameObject.FindGameObjectsWithTag("carSecLaneSC");
		// The start z of each car and the set of lane changers (moveBetweenLane) are kept for the
		// checks after the loop.
		float[] z = cars.Select(c => c.transform.position.z).ToArray();
		SwitchingLane[] changers = cars.Select(c => c.GetComponent<SwitchingLane>()).Where(s => s.moveBetweenLane).ToArray();
		int recycled = 0, blinking = 0;
		for (int i = 0; i < 200; i++)
		{
			float[] last = cars.Select(c => c.transform.position.z).ToArray();
			Host.Run("frames 1");
			// A forward jump of more than 50 in a single frame is counted as a car being put back
			// ahead rather than driving.
			recycled += cars.Where((c, k) => c.transform.position.z > last[k] + 50).Count();
			// A lane change blinks until the car is there; only then does it wait
			blinking += changers.Count(s => s.rightCligno.activeSelf || s.leftCligno.activeSelf);
			Assert.DoesNotContain(changers, s => s.isWaiting && (s.rightCligno.activeSelf || s.leftCligno.activeSelf));
		}
		// After 200 frames: some car was recycled, some blinker was lit at some point, and some
		// car travelled more than 100 toward negative z. Still exactly 7 such cars exist, and none
		// is behind z -35.
		Assert.True(recycled > 0);
		Assert.True(blinking > 0);
		Assert.Contains(cars, c => c.transform.position.z < z[System.Array.IndexOf(cars, c)] - 100);
		Assert.Equal(7, Count("carSecLaneSC"));
		Assert.All(cars, c => Assert.True(c.transform.position.z > -35));
	}

	[Fact]
	public void TrafficCrashesPastMaxCollisionsEndTheGame()
	{
		Enter("Easy", "Level0");
		// With vibration on, each crash is expected to log Vibrate. After 700 frames without
		// steering the game must have ended, with at least maxCollisions Vibrate lines logged.
		PlayerPrefs.SetString("Vibreur", "oui");
		Host.Run("frames 700");
		Assert.True(Shown("Panel_EndGame"));
		Assert.False(Shown("Panel_InGame"));
		Assert.True(Engine.Logged.Count(l => l == "Vibrate") >= PlayerController.instance.maxCollisions);
		Assert.True(PlayerController.instance.GetComponent<Car>().isDead);
		Host.Run("click Button_EndMenu");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RestartFromPauseAndEndThenMenuFromPause()
	{
		Enter("Easy", "bouton_Paris");
		Host.Run("frames 300");
		Host.Run("click Button_Pause");
		// Restarting from pause reloads the scene without the tutorial popup, with the countdown
		// back at 5 and the distance at 0 m.
		Host.Run("click Button_Restart");
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		Assert.False(Shown("Panel_PopUpTuto"));
		Assert.Equal("5", Text("Label_Countdown"));
		Assert.Equal("0 m", Text("Label_Distance"));
		// Tilting 0.5 for 100 frames must end the game. The tilt is set back to -0.3 before the
		// end screen's restart is clicked.
		Host.Run("tilt 0.5");
		Host.Run("frames 100");
		Assert.True(Shown("Panel_EndGame"));
		Host.Run("tilt -0.3");
		Host.Run("click Button_EndRestart");
		// 150 frames after that restart, the run is in play with the cockpit camera on.
		Host.Run("frames 150");
		Assert.True(Shown("Panel_InGame"));
		Assert.False(Shown("Panel_EndGame"));
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<CameraFollowCockpit>().enabled);
		Host.Run("click Button_Pause");
		Host.Run("click Button_Menu");
		Assert.Equal("Menu", Application.loadedLevelName);
		// An object tagged Player must still exist after Menu is loaded.
		Assert.NotNull(GameObject.FindWithTag("Player"));
	}

	[Fact]
	public void ReachingTheLevelDistanceWinsSavesProgressAndNextLoadsTheNextMission()
	{
		Enter("Easy", "Level0");
		// Raising maxCollisions to 1000 keeps crashes from ending the run before the distance is
		// reached.
		PlayerController.instance.maxCollisions = 1000;
		int completed = 0;
		MissionManager.instance.onMissionComplete += mission => completed++;
		Host.Run("frames 260");
		// 1100 frames of accelerate after the countdown must cover Level0's 750 and show the win
		// panel. The completion event must fire exactly once within 10 more frames.
		Host.Run("hold accel 1100");
		Assert.True(Shown("Panel_Win"));
		Host.Run("frames 10");
		Assert.Equal(1, completed);
		// Progress is saved as 1 under both PlayerLevel_E and LevelPlayer.
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel_E"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelPlayer"));
		// Next must start the following mission in the same scene with a distance of 1000 and one
		// of the three listed maps.
		Host.Run("click Button_Next");
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		Assert.True(Shown("Panel_InGame"));
		Assert.Equal(1000, MissionManager.instance.kilometre);
		Assert.Contains(PlayerPrefs.GetString("CarteSelect"), new[] { "PeriphSud", "PeriphNord", "A3" });
	}

	[Fact]
	public void IntroCameraGivesWayToCockpitAndTheButtonSwapsChaseAndCockpit()
	{
		Enter("Easy", "bouton_Paris", false);
		GameObject cam = GameObject.FindWithTag("MainCamera");
		// While the popup is open the static camera is on and the cockpit camera is off; 150
		// frames after closing the popup they swap.
		Assert.True(cam.GetComponent<CameraStatick>().enabled);
		Assert.False(cam.GetComponent<CameraFollowCockpit>().enabled);
		Host.Run("click PopUpTuto");
		Host.Run("frames 150");
		Assert.False(cam.GetComponent<CameraStatick>().enabled);
		Assert.True(cam.GetComponent<CameraFollowCockpit>().enabled);
		Transform car = PlayerController.instance.transform;
		// The cockpit camera sits 0.4 ahead of the car in z, to two decimals.
		Assert.Equal(car.position.z + 0.4f, cam.transform.position.z, 2);
		// A shake jitters x only: the camera stays at its place behind the car
		cam.GetComponent<CameraFollowCockpit>().ActiveShake();
		Host.Run("frames 3");
		// Three frames into a shake the camera is still 1.5 above the car in y, with its z offset
		// unchanged.
		Assert.Equal(car.position.y + 1.5f, cam.transform.position.y, 2);
		Assert.Equal(car.position.z + 0.4f, cam.transform.position.z, 2);
		Host.Run("frames 20");
		// The camera button swaps to CameraFollow, which stays 6.3 behind the car in z even while
		// shaking; a second press swaps back.
		Host.Run("click Button_Camera");
		Assert.True(cam.GetComponent<CameraFollow>().enabled);
		Assert.False(cam.GetComponent<CameraFollowCockpit>().enabled);
		Host.Run("frames 2");
		cam.GetComponent<CameraFollow>().ActiveShake();
		Host.Run("frames 3");
		Assert.Equal(car.position.z - 6.3f, cam.transform.position.z, 1);
		Host.Run("frames 30");
		Host.Run("click Button_Camera");
		Assert.False(cam.GetComponent<CameraFollow>().enabled);
		Assert.True(cam.GetComponent<CameraFollowCockpit>().enabled);
	}

	[Fact]
	public void BonusPopupIconBobBlinkersAndFps()
	{
		Enter("Easy", "Level0");
		// Sending launchPopup with 20 to FloatingBonus must spawn a label clone reading +20.
		Host.Run("send FloatingBonus launchPopup 20");
		Assert.Equal("+20", Text("plus20(Clone)"));
		Transform icon = Host.Find("IconBoss").transform;
		Host.Run("frames 80");
		// The icon's local y after 80 frames must be above 3 and lower 80 frames later, so it
		// moves up and down. By then the +20 clone must be gone and the FPS label must end in
		// "fps".
		float top = icon.localPosition.y;
		Assert.True(top > 3f);
		Assert.Null(Host.Find("plus20(Clone)"));
		Assert.EndsWith("fps", Text("Label_FPS"));
		Host.Run("frames 80");
		Assert.True(icon.localPosition.y < top);
		GameObject blinker = null;
		// Waits up to 200 frames for any active blinker; its parent is taken as the car.
		for (int i = 0; i < 200 && blinker == null; i++)
		{
			Host.Run("frames 1");
			blinker = Engine.Objects.FirstOrDefault(o => o.name.StartsWith("Cligno") && o.activeInHierarchy);
		}
		Transform car = blinker.transform.parent;
		float x = car.position.x;
		Host.Run("frames 10");
		// ClignoD must be the lit one exactly when the car moves toward greater x over the next 10
		// frames.
		Assert.Equal(blinker.name == "ClignoD", car.position.x > x);
		// One ClignoD on an active Pickup_IG_obs2L clone is switched on by hand. Its light is
		// expected at 0 after 190 frames, at 4 after 210, and still at 4 after 260.
		GameObject lit = Engine.Objects.First(o => o.name == "Pickup_IG_obs2L(Clone)" && o.activeInHierarchy).transform.Find("ClignoD").gameObject;
		lit.SetActive(true);
		Light light = lit.GetComponent<Light>();
		Host.Run("frames 190");
		Assert.Equal(0f, light.intensity);
		Host.Run("frames 20");
		Assert.Equal(4f, light.intensity);
		Host.Run("frames 50");
		Assert.Equal(4f, light.intensity);
	}
}
