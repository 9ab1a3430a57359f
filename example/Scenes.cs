// The scenes and prefabs that the Unity editor would hold, set up as the editor would: the
// inspector's values first, Awake after. Art is a blank placeholder (a sprite is only its name),
// and every sound that the code loads is a blank clip.
using System;
using System.Reflection;
using MyLibrary;
using NendUnityPlugin.AD;
using UnityEngine;
using EnumBtnTarget = MyLibrary.MyDataType.EnumBtnTarget;

public static class Scenes {
	/// <summary>
	/// Each name becomes a blank clip at Sounds/NAME; setOneShot and the food prefab load their
	/// sounds by these names.
	/// </summary>
	static readonly string[] arrSounds = { "food", "button", "coin_get", "coin_fall", "food_tap" };

	/// <summary>
	/// Scenes are registered by name for Engine.Load. The assets are made in the callback given to
	/// Engine.Build, with the sounds first, because Food reads Sounds/food_tap through
	/// Resources.Load while it is built.
	/// </summary>
	public static void Register() {
		Engine.AddScene("Main", MainScene);
		Engine.AddScene("Extension1", Extension1);
		Engine.Build(() => {
			foreach (string s in arrSounds) Engine.AddAsset("Sounds/" + s, new AudioClip { name = s });
			// Food1 to Food12 match GameMng.appearFood, whose Random.Range(1,13) never returns 13.
			for (int i = 1; i <= 12; i++) Engine.AddAsset("Prefabs/Food" + i, Food(i));
			Engine.AddAsset("Prefabs/Money", Money());
			// While each ads prefab is built, AdSdk also adds its network objects as Prefabs/
			// assets of their own.
			Engine.AddAsset("Prefabs/AdsBanner", AdsBanner());
			Engine.AddAsset("Prefabs/AdsIcon", AdsIcon());
			Engine.AddAsset("Prefabs/AdsInters", AdsInters());
			Engine.AddAsset("Prefabs/AdsWall", AdsWall());
		});
	}

	/// <summary>
	/// GameMng.Awake later finds PPManager and Chara by tag and PopUpHelp with its Contents, Next
	/// and Close children by name, so those names and tags must stay as they are here.
	/// </summary>
	static void MainScene() {
		Obj("PPManager", null, 0f, 0f, "PPManager").AddComponent<PPMng>();
		GameObject goMng = Obj("Manager", null, 0f, 0f, "Manager");
		goMng.AddComponent<AudioSource>();
		GameMng gcGame = goMng.AddComponent<GameMng>();
		GameObject goMain = Obj("MainPanel", null, 0f, 0f, "MainPanel");
		goMain.AddComponent<Help>();
		// Panel2 becomes the parent of the character and of every food and coin that GameMng
		// makes.
		gcGame.goPanel2 = Obj("Panel2", goMain.transform);
		// The walls bound where food appears: y from WallDown + 100 (-220) up to WallTop (200).
		// Both are tagged Wall, the tag that Player.Hit looks up.
		gcGame.goWallTop = Obj("WallTop", null, 0f, 200f, "Wall");
		gcGame.goWallTop.AddComponent<BoxCollider>();
		gcGame.goWallDown = Obj("WallDown", null, 0f, -320f, "Wall");
		gcGame.goWallDown.AddComponent<BoxCollider>();
		gcGame.goAttackParticle = Effect("AttackParticle");
		gcGame.goCoinParticle = Effect("CoinParticle");
		gcGame.iMaxHelpNum = 3;

		// GameMng.setCharaProperty finds the character by its Chara tag and its children by the
		// names ImgChara and ImgSerif.
		GameObject goChara = Obj("Chara", gcGame.goPanel2.transform, 0f, -100f, "Chara");
		CharaCtrl gcChara = goChara.AddComponent<CharaCtrl>();
		EventDelegate.Add(Tween<TweenPosition>(goChara).onFinished, gcChara.setCharaObjTwpEnd);
		GameObject goImg = Obj("ImgChara", goChara.transform);
		Sprite(goImg, "chara01_00", 0);
		goImg.AddComponent<UISpriteAnimation>();
		// PingPong makes this tween run back and forth once a script plays it.
		Tween<TweenPosition>(goImg).style = UITweener.Style.PingPong;
		GameObject goSerif = Obj("ImgSerif", goChara.transform);
		Sprite(goSerif, "comment_mob1_1", 10000);
		goSerif.SetActive(false);

		// The help popup, open on page 1.
		GameObject goHelp = Obj("PopUpHelp", goMain.transform);
		// Depths from 10001 up draw the popup above the character (0) and the speech image
		// (10000).
		Sprite(Obj("Contents", goHelp.transform), "help1", 10001);
		GameObject goNext = Obj("Next", goHelp.transform, 200f, -250f);
		Sprite(goNext, "btn_next", 10002);
		// Next sends setHelpNext with the argument 1 to the MainPanel-tagged object, which holds
		// Help. Next and Close share one spot, and Close starts inactive, so only one of them
		// shows.
		Button(goNext, EnumBtnTarget.MainPanel, "setHelpNext", new string[] { "1" });
		GameObject goClose = Obj("Close", goHelp.transform, 200f, -250f);
		Sprite(goClose, "btn_close", 10002);
		// Close sends setHelpClose to the Manager-tagged object, where GameMng handles it.
		Button(goClose, EnumBtnTarget.Manager, "setHelpClose");
		goClose.SetActive(false);

		// The stage effects.
		GameObject goFog = Obj("Fog", goMain.transform);
		Sprite(goFog, "fog", -10);
		goFog.AddComponent<FogManager>();
		// The fog's tween is the only one that starts enabled, and it runs for 30 s.
		Tween<TweenPosition>(goFog, 30f).enabled = true;
		GameObject goSmog = Obj("Smog", goMain.transform);
		Sprite(goSmog, "smog", -11);
		goSmog.AddComponent<SmogScroll>();
		Tween<TweenPosition>(goSmog);
		GameObject goLeaf = Obj("Leaf", goMain.transform, -450f, 250f);
		Sprite(goLeaf, "bg05_11_yanagi1", -12);
		goLeaf.AddComponent<LeafChange>();
		GameObject goLight = Obj("Light", goMain.transform, 0f, 250f);
		Sprite(goLight, "light", -13);
		// The light's fade starts from alpha 0.
		TweenAlpha twaLight = Tween<TweenAlpha>(goLight);
		twaLight.from = 0f;
		goLight.AddComponent<LightChange>();
	}

	// The ads test scene: the ads manager and a button for each of its test handlers.
	static void Extension1() {
		// When ADS_URL is set, bUseWWW is switched on and AdsWWW fetches from that URL; otherwise
		// the fields keep their values.
		Obj("PPManager", null, 0f, 0f, "PPManager").AddComponent<PPMng>();
		GameObject goAds = Obj("AdsManager");
		AdsManager gcAds = goAds.AddComponent<AdsManager>();
		goAds.AddComponent<AdsWWW>();
		string strUrl = Environment.GetEnvironmentVariable("ADS_URL");
		if (!string.IsNullOrEmpty(strUrl)) {
			gcAds.C_AdsWWWInfo.bUseWWW = true;
			gcAds.C_AdsWWWInfo.URL = strUrl;
		}
		// One banner slot and one icon slot point at the prefabs from Register. Prefab loads them
		// through Resources, so Register must run before this scene is built.
		gcAds.iBannerNumInspector = 1;
		gcAds.iIconNumInspector = 1;
		gcAds.CArr_AdsBanner = new AdsDataClass.AdsPropertyBanner[] { new AdsDataClass.AdsPropertyBanner { goAdsBanner = Prefab("AdsBanner") } };
		gcAds.CArr_AdsIcon = new AdsDataClass.AdsPropertyIcon[] { new AdsDataClass.AdsPropertyIcon { goAdsIcon = Prefab("AdsIcon") } };
		gcAds.C_AdsInters.goAdsInters = Prefab("AdsInters");
		gcAds.C_AdsWall.goAdsWall = Prefab("AdsWall");

		// The buttons are stacked every 50 units from y 200 down to -150, and each one sends its
		// handler and arguments to the object named AdsManager.
		AdsButton("BannerShow", 200f, "testCtrlBanner", "Show", "1");
		AdsButton("BannerHide", 150f, "testCtrlBanner", "Hide", "1");
		AdsButton("IconShow", 100f, "testCtrlIcon", "Show", "1");
		AdsButton("IconHide", 50f, "testCtrlIcon", "Hide", "1");
		AdsButton("IntersFrequencyOn", 0f, "testIntersFrequencyOn");
		AdsButton("IntersFrequencyOff", -50f, "testIntersFrequencyOff");
		AdsButton("Wall", -100f, "testCtrlWall");
		AdsButton("MoveScene", -150f, "testMoveScene", "1");
	}

	static GameObject Food(int iFoodType) {
		GameObject go = Obj("Food" + iFoodType);
		Sprite(go, "food" + iFoodType, 0);
		go.AddComponent<BoxCollider>();
		// The clip comes from Sounds/food_tap, so that sound must already be added.
		go.AddComponent<AudioSource>().clip = (AudioClip)Resources.Load("Sounds/food_tap");
		go.AddComponent<BtnMng>();
		Food gcFood = go.AddComponent<Food>();
		// Inspector sets these fields by name, as the editor would write its saved values.
		Inspector(gcFood, "fXPosMin", -400f);
		Inspector(gcFood, "fXPosMax", 400f);
		EventDelegate.Add(Tween<TweenPosition>(go).onFinished, gcFood.stopMove);
		// The tap tween runs 0.3 s, starting from scale 1.2, and endTapScale is called when it
		// ends.
		TweenScale tws = Tween<TweenScale>(go, 0.3f);
		tws.from = new Vector3(1.2f, 1.2f, 1f);
		EventDelegate.Add(tws.onFinished, gcFood.endTapScale);
		return go;
	}

	/// <summary>
	/// A tap on a coin sends getMoney to the coin itself. Depth 9000 draws coins above food (0) and
	/// below the speech image (10000).
	/// </summary>
	static GameObject Money() {
		GameObject go = Obj("Money");
		Sprite(go, "coin", 9000);
		go.AddComponent<Rigidbody>();
		go.AddComponent<AudioSource>();
		Button(go, EnumBtnTarget.Self, "getMoney");
		go.AddComponent<Money>();
		return go;
	}

	static GameObject AdsBanner() {
		GameObject go = Obj("AdsBanner");
		AdsDataClass.AdsDataBanner d = go.AddComponent<AdsManagerBanner>().C_AdsDataBanner;
		// With both rates at 1, the banner's setSwitch alternates: nend first (0*1 < 0*1 is
		// false), then Zucks (0*1 < 1*1), and so on.
		d.iRateNend = 1;
		d.iRateZucks = 1;
		d.goNend = AdSdk<NendAdBanner>("NendBanner");
		d.NendApiKey_Android = "nend-banner-key";
		d.NendSpotId_Android = 1;
		d.goZucks = AdSdk<ZucksAdStartShowRelativeBanner>("ZucksBanner");
		d.ZucksMediaID_Android = "zucks-banner";
		return go;
	}

	static GameObject AdsIcon() {
		GameObject go = Obj("AdsIcon");
		AdsDataClass.AdsDataIcon d = go.AddComponent<AdsManagerIcon>().C_AdsDataIcon;
		d.goNend = AdSdk<NendAdIcon>("NendIcon");
		d.NendApiKey_Android = "nend-icon-key";
		d.NendSpotId_Android = 2;
		return go;
	}

	static GameObject AdsInters() {
		GameObject go = Obj("AdsInters");
		go.AddComponent<IMobileAd>();
		AdsDataClass.AdsDataInters d = go.AddComponent<AdsManagerInters>().C_AdsDataInters;
		// When a call counts frequency, the first two calls return early, and the third shows an
		// ad and resets the count.
		d.iFrequency = 3;
		d.iRateIm = 1;
		d.iRateZucks = 1;
		d.goNend = AdSdk<NendAdInterstitial>("NendInters");
		d.NendApiKey_Android = "nend-inters-key";
		d.NendSpotId_Android = "3";
		d.ImPublisherId = "im-publisher";
		d.ImMediaId_Android = "im-media";
		d.ImSpotId_Android = "im-inters";
		d.goZucks = AdSdk<ZucksAdStartShowInterstitial>("ZucksInters");
		d.ZucksMediaID_Android = "zucks-inters";
		return go;
	}

	static GameObject AdsWall() {
		GameObject go = Obj("AdsWall");
		// AwakeInters and setShow look up IMobileAd with GetComponent, so it must be on the same
		// object.
		go.AddComponent<IMobileAd>();
		AdsDataClass.AdsDataWall d = go.AddComponent<AdsManagerWall>().C_AdsDataWall;
		d.ImPublisherId = "im-publisher";
		d.ImMediaId = "im-media";
		d.ImSpotId = "im-wall";
		return go;
	}

	/// <summary>
	/// Makes an object that holds the SDK component and registers it as Prefabs/NAME. The returned
	/// object is stored in the ads data, and the ads managers instantiate copies of it.
	/// </summary>
	static GameObject AdSdk<T>(string name) where T : Component, new() {
		GameObject go = Obj(name);
		go.AddComponent<T>();
		Engine.AddAsset("Prefabs/" + name, go);
		return go;
	}

	static GameObject Prefab(string name) { return (GameObject)Resources.Load("Prefabs/" + name); }

	/// <summary>
	/// Every scene object is made here. The tag defaults to Untagged, and x and y set the position
	/// relative to the parent, or the world position when the parent is null.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static void Sprite(GameObject go, string strSprite, int iDepth) {
		UISprite uis = go.AddComponent<UISprite>();
		uis.spriteName = strSprite;
		uis.depth = iDepth;
	}

	// A tween as the scene holds it: disabled until a script plays it.
	static T Tween<T>(GameObject go, float fDuration = 1f) where T : UITweener, new() {
		T tw = go.AddComponent<T>();
		tw.duration = fDuration;
		tw.enabled = false;
		return tw;
	}

	/// <summary>
	/// Adds the collider that a tap needs and the BtnMng that handles it. setBm is given the
	/// message, the target, the arguments and the object name used for an Other target.
	/// </summary>
	static void Button(GameObject go, EnumBtnTarget target, string strFunc, string[] strArrArg = null, string strTOName = null) {
		go.AddComponent<BoxCollider>();
		go.AddComponent<BtnMng>();
		MyMethod.setBm(ref go, strFunc, target, strArrArg, false, strTOName);
	}

	/// <summary>
	/// An empty argument list is passed on as null, so BtnMng sends the message with no parameter
	/// instead of an empty array.
	/// </summary>
	static void AdsButton(string name, float y, string strFunc, params string[] strArrArg) {
		GameObject go = Obj(name, null, 0f, y);
		go.AddComponent<UILabel>().text = name;
		Button(go, EnumBtnTarget.Other, strFunc, strArrArg.Length == 0 ? null : strArrArg, "AdsManager");
	}

	/// <summary>
	/// The particles loop and start inactive, so Player.Show lists them only after a script turns
	/// them on.
	/// </summary>
	static GameObject Effect(string name) {
		GameObject go = Obj(name);
		go.AddComponent<ParticleSystem>().loop = true;
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Sets a public or private field by name. A wrong name makes GetField return null, and
	/// SetValue then throws.
	/// </summary>
	static void Inspector(object o, string strField, object value) {
		o.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
	}
}
