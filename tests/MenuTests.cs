/*
 * Drives the menu through Host commands and checks what each action leaves behind: panel states,
 * PlayerPrefs keys and the loaded scene. It covers quitting, language and toggle settings,
 * difficulty, level and map launches, the persistent music object and CoroutineData timing.
 */
using UnityEngine;
using Xunit;

// Start, menu navigation and quit, settings, difficulty, levels, maps, missions, music, CoroutineData.
public class MenuTests
{
	static void Run(params string[] lines)
	{
		// Sends the lines in the order given, so a test can chain the click that opens a panel
		// before clicks on that panel's buttons.
		foreach (string line in lines)
			Host.Run(line);
	}

	[Fact]
	public void StartShowsTheMenuWithTheCarKept()
	{
		Host.Start();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.NotNull(GameObject.FindWithTag("Player"));
		// On a device with a gyroscope the menu camera turns with it
		SystemInfo.supportsGyroscope = true;
		Input.gyro.attitude = Quaternion.Euler(10, 20, 0);
		// Reloading the menu and running two frames lets the camera take up the attitude set above
		// before it is compared.
		Application.LoadLevel("Menu");
		Host.Run("frames 2");
		Assert.True(Quaternion.Euler(10, 20, 0) == Camera.main.transform.localRotation);
	}

	[Fact]
	public void OptionsOpenAndCloseAndBackKeyAsksToQuit()
	{
		Host.Start();
		Run("click Button_Option");
		Assert.True(Host.Find("Panel_Option").activeSelf);
		Assert.False(Host.Find("Panel_Title").activeSelf);
		Run("click Button_BackOption");
		Assert.True(Host.Find("Panel_Title").activeSelf);
		Assert.False(Host.Find("Panel_Option").activeSelf);
		// Escape opens the quit prompt. Non hides it without requesting quit, while Oui after a
		// second Escape sets quitRequested.
		Run("key Escape");
		Assert.True(Host.Find("Panel_backAndroid").activeSelf);
		Run("click Non");
		Assert.False(Host.Find("Panel_backAndroid").activeSelf);
		Assert.False(Application.quitRequested);
		Run("key Escape", "click Oui");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void SettingsSaveLanguageAndToggles()
	{
		Host.Start();
		Localization.language = "English";
		Run("click Button_Option", "select Popup_Langage French (France)");
		Assert.Equal("French (France)", PlayerPrefs.GetString("LangageSelect"));
		Assert.Equal("French (France)", I2.Loc.LocalizationManager.CurrentLanguage);
		Run("select Popup_LangageNGUI French (France)");
		Assert.Equal("French (France)", Localization.language);
		foreach (string name in new[] { "Bruitage", "Musique", "Vibreur" })
		{
			// The sound toggle saves under lowercase "bruitage", while Musique and Vibreur save
			// under their own names. Off stores "non" and on stores "oui".
			string key = name == "Bruitage" ? "bruitage" : name;
			Run("toggle Toggle_" + name + " off");
			Assert.Equal("non", PlayerPrefs.GetString(key));
			Run("toggle Toggle_" + name + " on");
			Assert.Equal("oui", PlayerPrefs.GetString(key));
		}
	}

	[Fact]
	public void DifficultyIsSavedAndShown()
	{
		string[] labels = { "EASY", "MEDIUM", "HARD" };
		string[] buttons = { "Button_Easy", "Button_Medium", "Button_Hard" };
		for (int i = 0; i < 3; i++)
		{
			// Each difficulty is clicked from a fresh start. Easy, Medium and Hard save 1, 2 and
			// 3, and the missions panel shows EASY, MEDIUM or HARD.
			Host.Start();
			Run("click " + buttons[i]);
			Assert.Equal(i + 1, PlayerPrefs.GetInt("DifficultyLevel"));
			Assert.True(Host.Find("Panel_SelectMode").activeSelf);
			Run("click Button_Missions", "frames 1");
			Assert.Equal(labels[i], Host.Find("Label_Niveau").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void LockedLevelTakesNoClickAndLevelZeroStartsIt()
	{
		Host.Start();
		// On a fresh start with easy, Level1 is locked, so clicking it leaves the Menu scene
		// loaded.
		Run("click Button_Easy", "click Button_Missions", "frames 1", "click Level1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("click Level0");
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		// Launching Level0 saves level 0, kilometre 750, mission 1, MissionOnRoad 1 and choixSens
		// 2.
		Assert.Equal(0, PlayerPrefs.GetInt("LevelPlayer"));
		Assert.Equal(750, PlayerPrefs.GetInt("kilometre"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedMission"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissionOnRoad"));
		Assert.Equal(2, PlayerPrefs.GetInt("choixSens"));
	}

	[Fact]
	public void MapChoiceLoadsTheGameAndLockedMapTakesNoClick()
	{
		Host.Start();
		Run("click Button_Play", "click Button_Infini", "click bouton_A3");
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("click bouton_Paris");
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		Assert.Equal("Paris", PlayerPrefs.GetString("CarteSelect"));
		// Map mode saves choixSens 3 and MissionOnRoad 0, where the level launch saved 2 and 1.
		Assert.Equal(3, PlayerPrefs.GetInt("choixSens"));
		Assert.Equal(0, PlayerPrefs.GetInt("MissionOnRoad"));
		Host.Start();
		// A3 is fourth in the map order, so Carte4 unlocks it. Both maps load Game_SceneParis and
		// differ only in the saved CarteSelect.
		PlayerPrefs.SetInt("Carte4", 1);
		Run("click Button_Play", "click Button_Infini", "click bouton_A3");
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		Assert.Equal("A3", PlayerPrefs.GetString("CarteSelect"));
	}

	[Fact]
	public void MissionButtonSavesItAndLoadsTheGame()
	{
		Host.Start();
		Run("click Button_Play", "click Button_Missions", "click Mission2");
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedMission"));
	}

	[Fact]
	public void MusicPlaysAcrossScenesOnlyWhenOn()
	{
		Host.Start();
		PlayerPrefs.SetString("Musique", "non");
		Application.LoadLevel("Menu");
		Run("frames 2");
		Assert.Null(GameObject.FindWithTag("musiqueSong"));
		PlayerPrefs.SetString("Musique", "oui");
		Application.LoadLevel("Menu");
		Run("frames 2");
		GameObject song = GameObject.FindWithTag("musiqueSong");
		Assert.NotNull(song);
		Assert.True(song.GetComponent<AudioSource>().isPlaying);
		Run("click Button_Play", "click Button_Infini", "click bouton_Paris");
		Assert.Equal("Game_SceneParis", Application.loadedLevelName);
		// The same music object carries into the game scene. After returning to the menu exactly
		// one exists, so reloading does not add a second.
		Assert.Same(song, GameObject.FindWithTag("musiqueSong"));
		Application.LoadLevel("Menu");
		Run("frames 2");
		Assert.Single(GameObject.FindGameObjectsWithTag("musiqueSong"));
	}

	[Fact]
	public void CoroutineDataKeepsTheRemainingDuration()
	{
		Host.Start();
		CoroutineData data = new CoroutineData();
		data.startTime = Time.time;
		data.duration = 5f;
		// For the 3-second assertion to hold, the 100 frames must advance Time.time by 2 seconds:
		// 5 minus 2 elapsed leaves 3, checked to three decimal places.
		Engine.Frames(100);
		data.calcuateNewDuration();
		Assert.Equal(3f, data.duration, 3);
	}
}
