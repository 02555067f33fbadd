/*
 * Each test drives the engine through Host, which starts it and runs text commands such as "click
 * Name" or "frames N". The results are read back from PlayerPrefs, objects found by name, UILabel
 * text and the lines in Engine.Logged. The first two tests instead build DistanceValueList and
 * PlatformObject directly and call their methods without loading a scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Rules of driving, missions and the game's end: DistanceValueList, PlatformObject curves, MissionManager distance per level, GameManager's once-only end and pause events.
public class GameRuleTests
{
	[Fact]
	public void DistanceValueListInterpolatesInsideAndHoldsOutsideItsStretches()
	{
		// Two stretches that meet at 200: the first climbs from 2 at distance 100 to 4 at 200, and
		// the second falls from 4 at 200 to 0 at 400.
		DistanceValueList list = new DistanceValueList();
		list.values = new[] { new DistanceValue(100, 2, 200, 4), new DistanceValue(200, 4, 400, 0) };
		list.init();
		// Before the first stretch its start value holds, so 50 gives 2. Inside a stretch the
		// value is linear: 150 is halfway from 2 to 4 and gives 3, and 300 is halfway from 4 to 0
		// and gives 2. Past 400 the last end value, 0, holds.
		Assert.Equal(2f, list.getValue(50));
		Assert.Equal(3f, list.getValue(150), 4);
		Assert.Equal(4f, list.getValue(200), 4);
		Assert.Equal(2f, list.getValue(300), 4);
		Assert.Equal(0f, list.getValue(500));
		// After reset, a distance behind the last one asked (150 after 500) must still give the
		// interpolated 3.
		list.reset();
		Assert.Equal(3f, list.getValue(150), 4);
		float min, max;
		// The minimum and maximum span every stretch value, here 0 and 4.
		list.getMinMaxValue(out min, out max);
		Assert.Equal(0f, min);
		Assert.Equal(4f, max);
	}

	/// <summary>
	/// Awake is called by hand only after controlPoints is filled, so the curve is built from the
	/// given points.
	/// </summary>
	static PlatformObject Platform(params Vector3[] points)
	{
		PlatformObject platform = new GameObject("Route").AddComponent<PlatformObject>();
		platform.controlPoints = new List<Vector3>(points);
		platform.Awake();
		return platform;
	}

	[Fact]
	public void PlatformCurveLengthFollowsItsControlPoints()
	{
		Host.Start();
		// curveIndexDistanceMap has two fewer entries than there are points: two points give no
		// entries and a length of 0, three give one entry, and four give two.
		PlatformObject straight = Platform(Vector3.zero, new Vector3(0, 0, 10));
		Assert.Equal(0f, straight.curveLength);
		Assert.Empty(straight.curveIndexDistanceMap);
		PlatformObject line = Platform(Vector3.zero, new Vector3(0, 0, 3), new Vector3(0, 0, 10));
		// Three points on the z axis make a curve as long as the straight 10 from the first point
		// to the last, and its single map entry is that whole length.
		Assert.Equal(10f, line.curveLength, 3);
		Assert.Equal(new[] { line.curveLength }, line.curveIndexDistanceMap);
		Vector3[] points = { Vector3.zero, new Vector3(0, 0, 10), new Vector3(10, 0, 10), new Vector3(10, 0, 20) };
		PlatformObject curve = Platform(points);
		Assert.Equal(2, curve.curveIndexDistanceMap.Count);
		// Each entry is a running length, so the entries rise and the last one equals curveLength.
		Assert.True(curve.curveIndexDistanceMap[0] > 0 && curve.curveIndexDistanceMap[0] < curve.curveIndexDistanceMap[1]);
		Assert.Equal(curve.curveLength, curve.curveIndexDistanceMap[1]);
		// The length must lie between the straight distance from the first point to the last,
		// sqrt(500) or about 22.36, and 30, the sum of the three legs of 10.
		Assert.InRange(curve.curveLength, Vector3.Distance(points[0], points[3]), 30f);
	}

	[Theory]
	[InlineData(0, 750)]
	[InlineData(2, 1500)]
	[InlineData(18, 1234)]
	public void MissionDistancePerLevel(int level, int kilometre)
	{
		Host.Start();
		// 1234 is stored first, so level 18, which expects 1234 back, shows the value left
		// untouched, while levels 0 and 2 overwrite it with 750 and 1500.
		PlayerPrefs.SetInt("kilometre", 1234);
		PlayerPrefs.SetInt("LevelPlayer", level);
		Application.LoadLevel("Game_SceneParis");
		Host.Run("frames 2");
		Assert.Equal(kilometre, PlayerPrefs.GetInt("kilometre"));
	}

	static void FreeDrive()
	{
		// A fixed seed makes Random repeat its sequence on every run. The 260 frames match the 100
		// plus 160 frames after which GameTests sees the countdown end once the popup is closed.
		Random.seed = 1;
		Host.Start();
		Host.Run("click Button_Easy");
		Host.Run("click Button_Infini");
		Host.Run("click bouton_Paris");
		Host.Run("click PopUpTuto");
		Host.Run("frames 260");
	}

	[Fact]
	public void GameOverHappensOnceAndAWinAfterItDoesNothing()
	{
		FreeDrive();
		// Banner requests are counted in the log before and after: two gameOver calls must add
		// exactly one.
		int banners = Engine.Logged.Count(l => l.Contains("CreateAdBanner"));
		GameManager.instance.gameOver(GameOverType.Wall, true);
		GameManager.instance.gameOver(GameOverType.Obstacle, true);
		Assert.Equal(banners + 1, Engine.Logged.Count(l => l.Contains("CreateAdBanner")));
		// A win after the loss must leave the end panel up and the win panel hidden.
		GameManager.instance.WinGame();
		Assert.True(Host.Find("Panel_EndGame").activeInHierarchy);
		Assert.False(Host.Find("Panel_Win").activeInHierarchy);
	}

	[Fact]
	public void PauseRaisesItsEventShowsThePanelAndStopsThePlayer()
	{
		FreeDrive();
		List<bool> events = new List<bool>();
		// Each pause change is recorded with its flag: true is expected on pause and false on
		// resume.
		GameManager.instance.onPauseGame += events.Add;
		Host.Run("click Button_Pause");
		Assert.True(Host.Find("Panel_Pause").activeInHierarchy);
		Assert.False(PlayerController.instance.enabled);
		// The distance label is read before 50 paused frames and must be the same after them, so
		// distance does not advance while paused.
		string distance = Host.Find("Label_Distance").GetComponent<UILabel>().text;
		Host.Run("frames 50");
		Assert.Equal(distance, Host.Find("Label_Distance").GetComponent<UILabel>().text);
		Host.Run("click Button_Resume");
		Assert.False(Host.Find("Panel_Pause").activeInHierarchy);
		Assert.True(PlayerController.instance.enabled);
		Assert.Equal(new[] { true, false }, events);
	}
}
