using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The engine stand-in is static, so all tests stay in this one class and run one at a time.
/// </summary>
public class Tests {

	StringWriter output = new StringWriter();

	public Tests () {
		PlayerPrefs.DeleteAll();
		Application.LoadLevel("");
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	int Count (string line) {
		return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
	}

	[Fact]
	public void AdsPassOnlyChangesToTheNetwork () {
		new GameObject("Ads").AddComponent<Ads>().network = new StandInAdNetwork();
		new GameObject("AdService").AddComponent<AdService>();
		Engine.Frame(0.1f);
		Application.LoadLevel(1);
		new GameObject("Ads").AddComponent<Ads>().network = new StandInAdNetwork();
		new GameObject("AdSource").AddComponent<AdSource>();
		Engine.Frame(0.1f);
		Engine.Frame(0.1f);
		Assert.Equal(2, Count("Banner ad shown at Top"));
		Ads.ShowBanner();
		Ads.HideBanner();
		Ads.HideBanner();
		Ads.ShowInterstitial();
		Assert.Equal(2, Count("Banner ad shown at Top"));
		Assert.Equal(1, Count("Banner ad hidden"));
		Assert.Equal(1, Count("Interstitial ad shown"));
	}
}
