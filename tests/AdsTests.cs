/*
 * Exercises the ads manager that the Extension1 scene loads: banner rotation between nend and
 * Zucks, interstitial frequency and interval, the i-mobile wall, device metrics and fetching and
 * caching of remote settings. Settings come from a temporary folder that Folder builds and the
 * ADS_URL variable points to. Each test begins with Play.Fresh, so state and saved prefs from
 * earlier tests are gone. Tests then drive the game only through taps and timed engine runs. Each
 * test ends by checking that the engine logged no errors.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AdsTests {
	/// <summary>
	/// These getters read through AdsManager.instance on every access, so after an engine reset and
	/// reload they reach the newly loaded manager.
	/// </summary>
	static AdsDataClass.AdsDataBanner Banner { get { return AdsManager.instance.CArr_AdsBanner[0].gcAdsBanner.C_AdsDataBanner; } }
	static AdsDataClass.AdsDataInters Inters { get { return AdsManager.instance.C_AdsInters.gcAdsInters.C_AdsDataInters; } }
	/// <summary>
	/// Sums the display counters of all three networks, so zero means no interstitial was shown by
	/// any of them.
	/// </summary>
	static int IntersShown { get { return Inters.iDispNumNend + Inters.iDispNumIm + Inters.iDispNumZucks; } }

	// A local folder that serves the ads settings, as the server's Pub/ folder would.
	static string Folder(string strVer, string strSetting) {
		// A new GUID names each folder, so one test's files never reach another's.
		string strDir = Path.Combine(Path.GetTempPath(), "ads-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(strDir, "Pub"));
		File.WriteAllText(Path.Combine(strDir, "Pub", "Android_Ver.txt"), strVer);
		File.WriteAllText(Path.Combine(strDir, "Pub", "Android_Setting.json"), strSetting);
		// The trailing slash lets callers append "Pub/..." directly, as the settings test does.
		return "file://" + strDir + "/";
	}

	[Fact]
	public void ShowsWishedBeforeStartAreAppliedAtAdAwake() {
		Play.Fresh();
		Environment.SetEnvironmentVariable("ADS_URL", Folder("1", "{}"));
		Engine.Load("Extension1");
		Player.Tap("BannerShow");
		Player.Tap("IconShow");
		// The nend banner object does not exist until the ads wake during the engine run, so the
		// show taps above can only take effect afterwards.
		Assert.Null(Banner.gcNend);
		Engine.Run(0.2f);
		Assert.True(Banner.gcNend.bShow);
		Assert.True(AdsManager.instance.CArr_AdsIcon[0].gcAdsIcon.C_AdsDataIcon.gcNend.bShow);
		Player.Tap("IconHide");
		Assert.False(AdsManager.instance.CArr_AdsIcon[0].gcAdsIcon.C_AdsDataIcon.gcNend.bShow);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Taps BannerShow iTimes and records the first letter of the network chosen each time. After
	/// each tap it checks that the chosen network is shown and the other is hidden.
	/// </summary>
	static string Turns(int iTimes) {
		string str = "";
		for (int i = 0; i < iTimes; i++) {
			Player.Tap("BannerShow");
			str += Banner.strNowAdn[0];
			Assert.True(Banner.strNowAdn == "Nend" ? Banner.gcNend.bShow && !Banner.gcZucks.bShow : Banner.gcZucks.bShow && !Banner.gcNend.bShow);
		}
		return str;
	}

	[Fact]
	public void BannersTakeTurnsByRates() {
		Play.Fresh();
		Engine.Load("Extension1");
		// With the inspector's rates the picks alternate, starting with nend.
		Assert.Equal("NZNZ", Turns(4));
		// Left shown, it switches once fSwitchTime (20 s) has passed, and only once.
		Engine.Run(19.9f);
		Assert.True(Banner.gcZucks.bShow);
		Engine.Run(0.2f);
		Assert.True(Banner.gcNend.bShow && !Banner.gcZucks.bShow);
		// Three nend shows: the first and third taps, plus the timed switch away from Zucks.
		Assert.Equal(3, Banner.iDispNumNend);
		Player.Tap("BannerHide");
		// 45 s covers two more switch periods, yet a hidden banner is not brought back by a
		// switch.
		Engine.Run(45f);
		Assert.False(Banner.gcNend.bShow || Banner.gcZucks.bShow);

		Play.Fresh();
		((GameObject)Resources.Load("Prefabs/AdsBanner")).GetComponent<AdsManagerBanner>().C_AdsDataBanner.iRateNend = 2;
		// The prefab is edited after the reset and before the load, so the manager created by the
		// load starts with iRateNend 2.
		Engine.Load("Extension1");
		// With nend's rate raised to 2 the picks run N Z N N Z N.
		Assert.Equal("NZNNZN", Turns(6));
		// Chosen again, nend stays shown: not hidden and shown anew.
		Assert.Equal("", Play.Printed(() => Engine.Run(20.1f)));
		// Five nend shows: four from the taps and one from the switch that picked nend again.
		Assert.Equal(5, Banner.iDispNumNend);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NothingShowsOnceAdRemovalIsBought() {
		Play.Fresh();
		// The purchase record is saved before the load, so the ads see it when they start.
		PlayerPrefs.SetString("PurchasedItems", "00001");
		Environment.SetEnvironmentVariable("ADS_URL", Folder("1", "{}"));
		Engine.Load("Extension1");
		Player.Tap("BannerShow");
		Engine.Run(0.2f);
		Assert.False(Banner.gcNend.bShow || Banner.gcZucks.bShow);
		// Three On taps would reach the count that shows an interstitial in the frequency test
		// below.
		for (int i = 0; i < 3; i++) Player.Tap("IntersFrequencyOn");
		Player.Tap("IntersFrequencyOff");
		Assert.Equal(0, IntersShown);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IntersShowByFrequencyAndInterval() {
		Play.Fresh();
		Engine.Load("Extension1");
		Player.Tap("IntersFrequencyOn");
		Player.Tap("IntersFrequencyOn");
		Assert.Equal(0, IntersShown);
		Player.Tap("IntersFrequencyOn");
		// The third frequency tap shows the first interstitial, from nend.
		Assert.Equal(1, Inters.iDispNumNend);
		// Not again within fInterval (1.4 s), with or without the frequency.
		for (int i = 0; i < 3; i++) Player.Tap("IntersFrequencyOn");
		Player.Tap("IntersFrequencyOff");
		Assert.Equal(1, IntersShown);
		// 1.5 s is past the interval, so the next show goes to the next network, i-mobile, and the
		// direct call after it goes to Zucks.
		Engine.Run(1.5f);
		Player.Tap("IntersFrequencyOff");
		Assert.Equal(1, Inters.iDispNumIm);
		AdsManager.instance.ctrlShowInters(false, 0f);
		Assert.Equal(1, Inters.iDispNumZucks);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WallShowsTheIMobileWall() {
		Play.Fresh();
		Engine.Load("Extension1");
		Assert.Contains("(im-publisher, im-media, im-wall)", Play.Printed(() => Player.Tap("Wall")));
		Assert.True(AdsManager.instance.C_AdsWall.gcAdsWall.GetComponent<IMobileAd>().bShow);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DeviceInfoComesFromTheDisplay() {
		Play.Fresh();
		Screen.width = 720;
		Screen.height = 1280;
		Screen.dpi = 320f;
		Application.systemLanguage = SystemLanguage.Japanese;
		Engine.Load("Extension1");
		AdsDataClass.AdsDeviceInfo info = AdsManager.instance.C_AdsDeviceInfo;
		Assert.Equal(AdsDataClass.enumLanguage.Japanese, info.enumLanguage);
		Assert.Equal(360, info.iWDensity);
		Assert.Equal(640, info.iHDensity);
		Assert.Equal(2f, info.fWDIP);
		Assert.Equal(1.125f, info.fRatioCalc);
		// 720/320 = 2.25 and 1280/320 = 4.0 inches, and their diagonal is compared to five places.
		Assert.Equal(Math.Sqrt(2.25 * 2.25 + 4.0 * 4.0), info.dInch, 5);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsAreFetchedThenTakenFromSavedUntilTheVersionChanges() {
		// The fetched settings give the first banner a nend rate of 0 and a Zucks rate of 2, and
		// set the interstitial frequency to 1.
		string strUrl = Folder("1", "{\"Banner\":[{\"iRateNend\":0,\"iRateZucks\":2}],\"Inters\":{\"iFrequency\":1}}");
		// LocalPath turns the file URL back into a disk path, so the test can rewrite the served
		// file.
		string strSettingFile = new Uri(strUrl + "Pub/Android_Setting.json").LocalPath;
		Play.Fresh();
		Environment.SetEnvironmentVariable("ADS_URL", strUrl);
		Engine.Load("Extension1");
		Engine.Run(0.2f);
		Assert.Equal(2, Banner.iRateZucks);
		// A nend rate of 0 switches nend off, so BannerShow can only choose Zucks.
		Assert.False(Banner.bUseNend);
		Assert.Equal("1", PlayerPrefs.GetString("AdsVer"));
		Player.Tap("BannerShow");
		Assert.True(Banner.gcZucks.bShow);

		// Same version: the saved Setting is used, not the changed file.
		File.WriteAllText(strSettingFile, "{\"Banner\":[{\"iRateNend\":3}]}");
		// Unlike Play.Fresh, this reset keeps PlayerPrefs, so the saved version and settings
		// survive into the reload.
		Engine.Reset();
		Scenes.Register();
		Engine.Load("Extension1");
		Engine.Run(0.2f);
		Assert.Equal(0, Banner.iRateNend);
		Assert.Equal(1, Inters.iFrequency);
		// Bumping the served version to 2 makes the next load fetch the settings file anew.
		File.WriteAllText(strSettingFile.Replace("Setting.json", "Ver.txt"), "2");
		Engine.Reset();
		Scenes.Register();
		Engine.Load("Extension1");
		Engine.Run(0.2f);
		Assert.Equal(3, Banner.iRateNend);

		// A fetch that fails still starts the ads, with the inspector's values.
		Play.Fresh();
		Environment.SetEnvironmentVariable("ADS_URL", "file:///nonexistent/");
		Engine.Load("Extension1");
		Engine.Run(0.2f);
		Assert.Equal(1, Banner.iRateNend);
		Player.Tap("BannerShow");
		Assert.True(Banner.gcNend.bShow);
		Assert.Empty(Engine.Errors);
	}
}
