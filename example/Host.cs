/*
 * Runs the game from typed commands. Start clears the engine, can open a prefs file, registers the
 * Menu and Game_SceneParis builders and the prefabs, builds the player car, loads Menu and runs
 * its first frames. Run splits each line into words and passes them to Command, which finds the
 * object named by the second word and sends NGUI messages, sets input or prints state. Bad input
 * prints the usage line instead of ending the program. A run ends on quit or once the application
 * asked to quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Plays the engine's part: loads the scenes, runs the frames and delivers the taps typed on standard input.
public static class Host
{
	/// <summary>
	/// Printed for an unknown command and whenever a command's words fail to parse.
	/// </summary>
	const string Usage = "commands: frames N | click NAME | hold NAME N | select NAME VALUE | toggle NAME on|off | tilt X"
		+ " | key Escape | send NAME METHOD [ARG] | show | objects TAG | prefs | quit";

	public static void Start(string prefsPath = null)
	{
		Engine.Reset();
		if (prefsPath != null)
			PlayerPrefs.Open(prefsPath);
		// Scenes are registered before LoadLevel("Menu") below, which needs the Menu builder.
		Engine.RegisterScene("Menu", MenuScene.Build);
		Engine.RegisterScene("Game_SceneParis", GameScene.Build);
		Prefabs.Register();
		// Built before any level loads; PlayerCar marks it DontDestroyOnLoad, so it lives on in
		// both scenes.
		PlayerCar.Build();
		Application.LoadLevel("Menu");
		Frame();
	}

	// One frame; when it loads a level, one more so that the new scene has started before the next tap.
	static void Frame()
	{
		bool loading = Application.isLoadingLevel;
		Engine.Frame();
		if (loading)
			Engine.Frame();
	}

	public static GameObject Find(string name)
	{
		GameObject found = null;
		// An active object is returned at once. Otherwise the first inactive one of that name is
		// kept, so commands can still reach a hidden panel. Returns null if no object has the
		// name.
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name != name)
				continue;
			if (go.activeInHierarchy)
				return go;
			if (found == null)
				found = go;
		}
		return found;
	}

	// One command; false once the program should end.
	public static bool Run(string line)
	{
		// For example, "  hold  accel 30 " gives ["hold", "accel", "30"]. A blank line does
		// nothing.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		try
		{
			if (!Command(w))
				return false;
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
		{
			// For example, "frames x" throws FormatException, "tilt" alone throws
			// IndexOutOfRangeException and "key Foo" throws ArgumentException. Each prints the
			// usage line and the program goes on.
			Console.WriteLine(Usage);
		}
		// Checked after every command, so a click that makes the application quit also ends the
		// loop.
		if (Application.quitRequested)
		{
			Console.WriteLine("(the application quit)");
			return false;
		}
		return true;
	}

	static bool Command(string[] w)
	{
		// Looked up for every command, even "frames 5", where the result is unused.
		GameObject go = w.Length > 1 ? Find(w[1]) : null;
		switch (w[0])
		{
		case "frames":
			Engine.Frames(w.Length > 1 ? int.Parse(w[1]) : 1);
			break;
		case "click":
			if (Tappable(go, w))
			{
				// Only OnClick is sent, with no press or release. The next Frame runs two frames
				// if the click started a level load.
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				Frame();
			}
			break;
		case "hold":
			if (Tappable(go, w))
			{
				// NGUI shows the button pressed (UIButton.state) while the touch lasts.
				UIButtonColor button = go.GetComponent<UIButtonColor>();
				if (button != null)
					button.state = UIButtonColor.State.Pressed;
				go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				// The button stays pressed for N frames (1 by default), then is released with
				// OnPress false.
				Engine.Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
				if (button != null)
					button.state = UIButtonColor.State.Normal;
				go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			}
			break;
		case "select":
			if (Has(go, w))
				go.GetComponent<UIPopupList>().value = string.Join(" ", w.Skip(2));
			break;
		case "toggle":
			if (Has(go, w))
				go.GetComponent<UIToggle>().value = w.Length > 2 && w[2] == "on";
			break;
		case "tilt":
			// Parsed with the invariant culture, so "-0.5" works whatever the system locale.
			// Setting a handheld device makes the tilt reach code that reads either the
			// accelerometer or the gyro.
			float x = float.Parse(w[1], CultureInfo.InvariantCulture);
			SystemInfo.deviceType = DeviceType.Handheld;
			Input.acceleration = new Vector3(x, 0f, 0f);
			Input.gyro.gravity = new Vector3(x, 0f, 0f);
			break;
		case "key":
			// The word is parsed as a KeyCode name such as Escape.
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			Frame();
			break;
		case "send":
			if (Has(go, w))
			{
				if (w.Length < 4)
					go.SendMessage(w[2]);
				else
					go.SendMessage(w[2], Arg(string.Join(" ", w.Skip(3))));
				// An extra frame runs only when the message started a level load.
				if (Application.isLoadingLevel)
					Frame();
			}
			break;
		case "show":
			Show();
			break;
		case "objects":
			foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && o.tag == w[1]))
				Console.WriteLine(o.name + " " + o.transform.position);
			break;
		case "prefs":
			foreach (string key in PlayerPrefs.Keys)
			{
				// NaN as the default shows when no float is stored. A key is printed as a string
				// if it is one, else as a float, else as an int.
				float f = PlayerPrefs.GetFloat(key, float.NaN);
				string value = PlayerPrefs.GetString(key, null) ?? (float.IsNaN(f) ? PlayerPrefs.GetInt(key).ToString()
					: f.ToString(CultureInfo.InvariantCulture));
				Console.WriteLine(key + " = " + value);
			}
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine(Usage);
			break;
		}
		return true;
	}

	static bool Has(GameObject go, string[] w)
	{
		if (go == null)
			Console.WriteLine("no object named " + (w.Length > 1 ? w[1] : "?"));
		return go != null;
	}

	// An NGUI tap reaches only an active object whose collider is enabled.
	static bool Tappable(GameObject go, string[] w)
	{
		if (!Has(go, w))
			return false;
		Collider c = go.GetComponent<Collider>();
		// An inactive object or a disabled or missing collider prints a message, and the tap is
		// not delivered.
		if (go.activeInHierarchy && c != null && c.enabled)
			return true;
		Console.WriteLine("nothing took the click on " + w[1]);
		return false;
	}

	// true/false, an int, a float, else the text.
	static object Arg(string s)
	{
		int i;
		float f;
		bool b;
		// Order matters: "1" becomes int 1, not float 1. "1.5" becomes a float and "true" a bool.
		if (bool.TryParse(s, out b))
			return b;
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		return s;
	}

	// The screen as text: the scene, the panels shown, the buttons that take taps and every label shown.
	static void Show()
	{
		List<GameObject> shown = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
		Console.WriteLine("scene: " + Application.loadedLevelName);
		// Only active objects whose names start with "Panel" are listed.
		Console.WriteLine("panels: " + string.Join(", ", shown.Where(o => o.name.StartsWith("Panel")).Select(o => o.name)));
		// A button whose UIButton is off shows its disabled sprite: "(off)".
		Console.WriteLine("buttons: " + string.Join(", ", shown.Where(o => o.GetComponent<UISprite>() != null
			&& o.GetComponent<Collider>() != null && o.GetComponent<Collider>().enabled)
			.Select(o => o.GetComponent<UIButton>() != null && !o.GetComponent<UIButton>().enabled ? o.name + " (off)" : o.name)));
		foreach (GameObject o in shown)
		{
			UILabel label = o.GetComponent<UILabel>();
			// Disabled labels are skipped even when their object is active.
			if (label != null && label.enabled)
				Console.WriteLine(o.name + ": " + label.text);
		}
	}
}
