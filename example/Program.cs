/*
 * Builds each scene the game scripts expect from named, tagged and parented objects, then drives
 * it with Engine.Frame and prints what happens over two coin levels and two races. Race alone
 * empties the scene before it builds. Behaviours wake only in the first frame played after they
 * are added. Main's scenarios share PlayerPrefs, Time and AudioListener.pause, so each one starts
 * from what the last one left.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's part: builds each scene in code as its scene file would, and plays it.
/// </summary>
public class Program {

	static GameObject Object (string name, bool active = true, GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.SetActive(active);
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static void AdsObject () {
		// The network must be set here, before any frame runs, because Ads.Awake, called in the
		// next Engine.Frame, passes itself to network.Init.
		Object("Ads").AddComponent<Ads>().network = new StandInAdNetwork();
	}

	/// <summary>
	/// Loads the race scene, index 2.
	/// </summary>
	public static CarToPoint Race () {
		Application.LoadLevel(2);
		AdsObject();
		Object("AdService").AddComponent<AdService>();
		GameObject points = Object("LevelPoints");
		// Level_i gets its start at x = i and its finish at z = 100. For example, Level_3 puts
		// StartPoint at (3, 0, 0) and FinishPoint at (3, 0, 100), where the tests expect the car
		// and cube when ToLevel is 3.
		for (int i = 1; i <= 3; i++) {
			GameObject level = Object("Level_" + i, true, points);
			Object("StartPoint", true, level).transform.position = new Vector3(i, 0, 0);
			Object("FinishPoint", true, level).transform.position = new Vector3(i, 0, 100);
		}
		CarToPoint race = Object("CarToPoint").AddComponent<CarToPoint>();
		race.Car = Object("Car");
		race.Cube = Object("Cube");
		race.PanelComplete = Object("PanelComplete", false);
		race.PanelFailed = Object("PanelFailed", false);
		race.PanelBack = Object("PanelBack", false);
		race.TempCrash = 10;
		Object("StartZone").AddComponent<Adzone>().StartPoint = true;
		Object("FinishZone").AddComponent<Adzone>();
		return race;
	}

	/// <summary>
	/// Level 1, as far as these scripts go.
	/// </summary>
	public static void Level1 () {
		AdsObject();
		Object("AdSource").AddComponent<AdSource>();
	}

	public static GameSettings NewWorld (int checkPoints) {
		AdsObject();
		GameSettings settings = Object("GameSettings").AddComponent<GameSettings>();
		// The coin template is inactive, so FindGameObjectsWithTag("Coin") returns only active
		// coins and never the template.
		settings.coin = Object("Coin", false);
		settings.coin.tag = "Coin";
		settings.perLevelCoinCount = 2;
		settings.perLevelTime = 10;
		for (int i = 0; i < checkPoints; i++)
			Object("CheckPoint").tag = "CheckPoint";
		settings.endGui = Object("endGui");
		settings.endMessage = Object("endMessage", false);
		// The Text child stays active under the inactive endMessage, and the stub's
		// GetComponentInChildren checks only the child's own flag, so End can read the message
		// text.
		Object("Text", true, settings.endMessage).AddComponent<Text>();
		return settings;
	}

	/// <summary>
	/// The car enters the zone.
	/// </summary>
	public static void Enter (string zone) {
		// The zone's behaviours get OnTriggerEnter with a null collider, and the zone must be
		// active for Find to reach it.
		GameObject.Find(zone).SendMessage("OnTriggerEnter", null);
	}

	public static void Play (float seconds, float frame = 0.1f) {
		for (float t = 0; t < seconds; t += frame) Engine.Frame(frame);
	}

	static void Say (string what) {
		Console.WriteLine("-- " + what);
	}

	static void End (GameSettings settings) {
		Say(settings.endMessage.GetComponentInChildren<Text>().text + " Level " + PlayerPrefs.GetInt("Level") + ", sound paused: " + AudioListener.pause);
	}

	static void Main () {
		Say("NewWorld, level 2: every coin collected");
		PlayerPrefs.SetInt("Level", 2);
		GameSettings settings = NewWorld(8);
		Engine.Frame(0.1f);
		// No active coin exists before the first frame, so the search follows that frame; each
		// coin is switched off with a frame played after it.
		foreach (GameObject coin in GameObject.FindGameObjectsWithTag("Coin")) {
			coin.SetActive(false);
			Engine.Frame(0.1f);
		}
		End(settings);
		Play(3, 1);
		Say("sound paused: " + AudioListener.pause);

		Say("NewWorld, level 3: time runs out");
		settings = NewWorld(8);
		Play(70, 10);
		End(settings);
		Play(10, 10);

		Say("Race, first run: start zone, finish zone, win twice, Next");
		CarToPoint race = Race();
		Engine.Frame(0.1f);
		Say("ToLevel " + PlayerPrefs.GetInt("ToLevel") + ", car at x " + race.Car.transform.position.x);
		Enter("StartZone");
		Enter("FinishZone");
		race.GameWin();
		race.GameWin();
		Say("complete panel up: " + race.PanelComplete.activeSelf + ", time scale " + Time.timeScale);
		Play(2);
		race.Next();
		Level1();
		Engine.Frame(0.1f);

		Say("Race on level 2: start zone, Escape, a crash, Retry, Yes");
		PlayerPrefs.SetInt("ToLevel", 2);
		race = Race();
		Engine.Frame(0.1f);
		Say("car at x " + race.Car.transform.position.x + ", cube at z " + race.Cube.transform.position.z + ", PlayedLevel " + PlayerPrefs.GetString("PlayedLevel"));
		Enter("StartZone");
		// Engine.Frame resets the key to None at its end, so the Escape counts for this one frame
		// only.
		Input.key = KeyCode.Escape;
		Engine.Frame(0.1f);
		PlayerPrefs.SetInt("tempCrash", 10);
		Play(2);
		Say("back panel up: " + race.PanelBack.activeSelf + ", failed panel up: " + race.PanelFailed.activeSelf);
		race.Retry();
		race.Yes();
	}
}
