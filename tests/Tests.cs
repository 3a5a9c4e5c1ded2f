/*
 * Checks the scripts' behaviour in the scenes Program builds, reading results from captured
 * console text, PlayerPrefs, panel flags and Time.timeScale. Before each test the constructor
 * resets the engine's static state: it clears prefs, empties the scene, restores the time scale
 * and sends console output to this test's writer, which Count searches. Time.time is not reset, so
 * each test starts at whatever time the previous one reached.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The engine stand-in is static: the tests stay in this one class, run one at a time.
/// </summary>
public class Tests {

	StringWriter output = new StringWriter();

	public Tests () {
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("");
		Time.timeScale = 1;
		// Redirecting after the load keeps its "Level loaded: " line out of output, which
		// ButtonsLoadTheirLevels compares whole.
		Console.SetOut(output);
	}

	int Count (string line) {
		// Counts occurrences as pieces minus one. For example, "x ab x" split on "x" gives three
		// pieces, so the count is 2.
		return output.ToString().Split(line).Length - 1;
	}

	[Fact]
	public void AdsPassOnlyChangesToTheNetwork () {
		Program.Race();
		Engine.Frame(0.1f);
		Application.LoadLevel(1);
		Program.Level1();
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		Assert.Equal(2, Count("Banner ad shown at Top"));
		Ads.ShowBanner();
		// The banner is already up, so ShowBanner adds nothing; the first HideBanner takes it down
		// and clears the flag, so the second HideBanner does nothing.
		Ads.HideBanner();
		Ads.HideBanner();
		Ads.ShowInterstitial();
		Assert.Equal(2, Count("Banner ad shown at Top"));
		Assert.Equal(1, Count("Banner ad hidden"));
		Assert.Equal(1, Count("Interstitial ad shown"));
	}

	[Fact]
	public void RacePlacesTheCarOnTheSavedLevel () {
		CarToPoint race = Program.Race();
		Engine.Frame(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("ToLevel"));
		Assert.Equal(new Vector3(), race.Car.transform.position);
		// The expected "3,2," lists level 3 once, although that level was loaded twice.
		foreach (int level in new[] { 3, 2, 3 }) {
			PlayerPrefs.SetInt("ToLevel", level);
			race = Program.Race();
			Engine.Frame(0.1f);
		}
		Assert.Equal(new Vector3(3, 0, 0), race.Car.transform.position);
		Assert.Equal(new Vector3(3, 0, 100), race.Cube.transform.position);
		Assert.Equal("3,2,", PlayerPrefs.GetString("PlayedLevel"));
	}

	[Fact]
	public void WinEndsTheRaceOnceWithOneLateAd () {
		CarToPoint race = Program.Race();
		Engine.Frame(0.1f);
		race.GameWin();
		race.GameWin();
		Assert.True(race.PanelComplete.activeSelf);
		// At a 0.05 time scale, each 0.1-second frame moves Time.time forward by only 0.005.
		Assert.Equal(0.05f, Time.timeScale);
		Program.Play(1.7f);
		Assert.Equal(0, Count("Interstitial ad shown"));
		Program.Play(0.3f);
		Input.key = KeyCode.Escape;
		PlayerPrefs.SetInt("tempCrash", 10);
		Program.Play(2);
		Assert.Equal(1, Count("Interstitial ad shown"));
		Assert.False(race.PanelBack.activeSelf);
		Assert.False(race.PanelFailed.activeSelf);
	}

	[Fact]
	public void EscapeShowsBackAndACrashFails () {
		CarToPoint race = Program.Race();
		Input.key = KeyCode.Escape;
		Engine.Frame(0.1f);
		Assert.True(race.PanelBack.activeSelf);
		PlayerPrefs.SetInt("tempCrash", 10);
		Program.Play(2);
		Assert.True(race.PanelFailed.activeSelf);
		Assert.Equal(1, Count("Interstitial ad shown"));
	}

	[Fact]
	public void ButtonsLoadTheirLevels () {
		CarToPoint race = Program.Race();
		race.Retry();
		race.Next();
		race.Yes();
		Assert.Equal("Level loaded: 2\nLevel loaded: 2\nLevel loaded: 1\nLevel loaded: 1\n", output.ToString());
	}

	/// <summary>
	/// The ads in each race load, the zone entered twice in each.
	/// </summary>
	string ZoneAds (string zone, int loads) {
		// Gives one digit per race load, holding the number of interstitials shown during it; for
		// example, "01001" means ads in the second and fifth loads.
		string ads = "";
		for (int i = 0; i < loads; i++) {
			int before = Count("Interstitial ad shown");
			Program.Race();
			Engine.Frame(0.1f);
			Program.Enter(zone);
			Program.Enter(zone);
			ads += Count("Interstitial ad shown") - before;
		}
		return ads;
	}

	[Fact]
	public void StartZoneShowsAnAdEveryThirdLoadFromTheSecond () {
		Assert.Equal("01001", ZoneAds("StartZone", 5));
	}

	[Fact]
	public void FinishZoneShowsAnAdEveryOtherLoad () {
		Assert.Equal("101", ZoneAds("FinishZone", 3));
	}

	[Fact]
	public void CollectingTheLastCoinWins () {
		PlayerPrefs.SetInt("Level", 3);
		GameSettings settings = Program.NewWorld(1);
		Engine.Frame(0.1f);
		Assert.Equal(1, Count("Time: 60"));
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
		Assert.Single(coins);
		coins[0].SetActive(false);
		Engine.Frame(0.1f);
		Assert.Equal("Excellent!", settings.endMessage.GetComponentInChildren<Text>().text);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.True(AudioListener.pause);
		Program.Play(2.8f);
		// The name is still the empty one from the constructor's load, so no level has loaded yet.
		Assert.Equal("", Application.loadedLevelName);
		Program.Play(0.3f);
		Assert.Equal("NewWorld", Application.loadedLevelName);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void RunningOutOfTimeLoses () {
		PlayerPrefs.SetInt("Level", 2);
		GameSettings settings = Program.NewWorld(1);
		Program.Play(50, 10);
		Assert.Equal("You Lose!", settings.endMessage.GetComponentInChildren<Text>().text);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Program.Play(10, 10);
		Assert.Equal("NewWorld", Application.loadedLevelName);
	}

	[Fact]
	public void BannerOnlyAfterLevel1WhenFewerThanThreeCoinsRemain () {
		Program.NewWorld(1);
		Engine.Frame(0.1f);
		// This load clears the first world, since NewWorld empties nothing itself.
		Application.LoadLevel("NewWorld");
		PlayerPrefs.SetInt("Level", 2);
		Program.NewWorld(1);
		// Two extra active coins are added to the world's own; the banner appears only after one
		// of them is switched off.
		new GameObject("Coin").tag = "Coin";
		GameObject coin = new GameObject("Coin");
		coin.tag = "Coin";
		Engine.Frame(0.1f);
		Assert.Equal(0, Count("Banner ad shown"));
		coin.SetActive(false);
		Engine.Frame(0.1f);
		Assert.Equal(1, Count("Banner ad shown"));
	}
}
