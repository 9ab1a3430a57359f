/*
 * Runs the ad system as a single persistent object: the first instance registers itself as
 * AdsManager.instance, survives scene loads, measures the device, clones each configured banner,
 * icon, interstitial and wall prefab, and keeps references to their manager components. Ads are
 * then woken either at once through AdAwake or, when remote settings are on, by handing off to the
 * AdsWWW component. Banner and icon show or hide requests that arrive before AdAwake are stored in
 * the bAwakeLastShow arrays and replayed by AdAwake; afterwards they go straight to the
 * components. The test methods wrap the public controls for string arguments.
 */
using UnityEngine;
using UnityEngine.UI;


/* ==========
	_Script	AdsManager.cs
	
	_Data	Verwaltung aller Anzeigen.
========== */

public class AdsManager : MonoBehaviour {
	
	
	/// <summary>
	/// While true, OnGUI draws an empty text field at recOnGui each GUI pass.
	/// </summary>
	public bool bOnGui;
	public AdsDataClass.AdsWWWInfo C_AdsWWWInfo = new AdsDataClass.AdsWWWInfo();
	[HideInInspector] public AdsDataClass.AdsDeviceInfo C_AdsDeviceInfo = new AdsDataClass.AdsDeviceInfo();
	
	/// <summary>
	/// Pending show states, indexed one below the target number and resized in Awake from
	/// iBannerNumInspector and iIconNumInspector; ctrlShowBanner and ctrlShowIcon check targets
	/// against the prefab arrays, so these counts must cover every configured banner and icon.
	/// </summary>
	[HideInInspector] public bool[] bAwakeLastShowBanner = new bool[0];
	[HideInInspector] public bool[] bAwakeLastShowIcon = new bool[0];
	
	public AdsDataClass.AdsPropertyBanner[] CArr_AdsBanner = new AdsDataClass.AdsPropertyBanner[0];
	public AdsDataClass.AdsPropertyIcon[] CArr_AdsIcon = new AdsDataClass.AdsPropertyIcon[0];
	public AdsDataClass.AdsPropertyInters C_AdsInters = new AdsDataClass.AdsPropertyInters();
	public AdsDataClass.AdsPropertyWall C_AdsWall = new AdsDataClass.AdsPropertyWall();
	
	public GameObject goFelloPush;
	private GameObject goTmp;
	
	private static AdsManager AdsManagerInstance = null;
	/// <summary>
	/// False until AdAwake has woken the components; decides whether show requests are applied at
	/// once or stored.
	/// </summary>
	private bool bAdAwake;
	private Rect recOnGui;
	
	public int iBannerNumInspector;
	public int iIconNumInspector;
	
	[HideInInspector] public bool bBannerFit;
	
	
	void OnGUI()
	{
		if ( bOnGui == true )
		{
			GUI.TextField( recOnGui, string.Empty );
		}
	}
	
	
	public static AdsManager instance
	{
		get { return AdsManagerInstance; }
	}
	
	
	void Awake()
	{
		// A later copy destroys its own GameObject and returns before any setup, so instance keeps
		// pointing at the first manager.
		if ( AdsManagerInstance != null )
		{
			Destroy ( gameObject );
			return;
		}
		
		AdsManagerInstance = this;
		
		DontDestroyOnLoad( gameObject );
		
		// Sized before any ctrlShow call can store into them.
		bAwakeLastShowBanner = new bool[iBannerNumInspector];
		bAwakeLastShowIcon = new bool[iIconNumInspector];
		
		if ( goFelloPush != null )
		{
			goTmp = Instantiate( goFelloPush );
		}
		
		// The device is measured before any ad prefab is cloned.
		setDeviceInfo();
		
		if ( 0 < CArr_AdsBanner.Length )
		{
			for ( int i = 0; i < CArr_AdsBanner.Length; i++ )
			{
				if ( CArr_AdsBanner[i].goAdsBanner != null )
				{
					CArr_AdsBanner[i].gcAdsBanner = CArr_AdsBanner[i].goAdsBanner.GetComponent<AdsManagerBanner>();
					
					goTmp = Instantiate( CArr_AdsBanner[i].goAdsBanner );
					goTmp.name = CArr_AdsBanner[i].goAdsBanner.name;
					
					// Replaces the prefab's component reference with the clone's, so later calls
					// act on the live copy.
					CArr_AdsBanner[i].gcAdsBanner = goTmp.GetComponent<AdsManagerBanner>();
				}
			}
		}
		
		if ( 0 < CArr_AdsIcon.Length )
		{
			for ( int i = 0; i < CArr_AdsIcon.Length; i++ )
			{
				if ( CArr_AdsIcon[i].goAdsIcon != null )
				{
					CArr_AdsIcon[i].gcAdsIcon = CArr_AdsIcon[i].goAdsIcon.GetComponent<AdsManagerIcon>();
					// Writes the zero-based index on the prefab's component before cloning, e.g.
					// the second icon gets 1.
					CArr_AdsIcon[i].gcAdsIcon.C_AdsDataIcon.iNumber = i;
					
					goTmp = Instantiate( CArr_AdsIcon[i].goAdsIcon );
					goTmp.name = CArr_AdsIcon[i].goAdsIcon.name;
					
					CArr_AdsIcon[i].gcAdsIcon = goTmp.GetComponent<AdsManagerIcon>();
				}
			}
		}
		
		if ( C_AdsInters.goAdsInters != null )
		{
			goTmp = Instantiate ( C_AdsInters.goAdsInters );
			goTmp.name = C_AdsInters.goAdsInters.name;
			
			C_AdsInters.gcAdsInters = goTmp.GetComponent<AdsManagerInters>();
		}
		
		if ( C_AdsWall.goAdsWall != null )
		{
			goTmp = Instantiate ( C_AdsWall.goAdsWall );
			goTmp.name = C_AdsWall.goAdsWall.name;
			
			C_AdsWall.gcAdsWall = goTmp.GetComponent<AdsManagerWall>();
		}
		
		// Without remote settings the ads wake now; otherwise URL gets a Dev/ or Pub/ suffix, Ver
		// and Setting take the Android file names in both modes, and the AdsWWW component on this
		// object starts its connection, with AdAwake not called here.
		if ( C_AdsWWWInfo.bUseWWW == false )
		{
			AdAwake();
		}
		else
		{
			if ( C_AdsWWWInfo.bModeDev == true )
			{
				C_AdsWWWInfo.URL = C_AdsWWWInfo.URL + "Dev/";
			}
			else
			{
				C_AdsWWWInfo.URL = C_AdsWWWInfo.URL + "Pub/";
			}
			
			C_AdsWWWInfo.Ver = C_AdsWWWInfo.Ver_Android;
			C_AdsWWWInfo.Setting = C_AdsWWWInfo.Setting_Android;
			
			gameObject.GetComponent<AdsWWW>().WWWConnectStart();
		}
		
		// Clears the scratch reference so it keeps no clone after setup.
		goTmp = null;
	}
	
	
	public void AdAwake()
	{
		if ( 0 < CArr_AdsBanner.Length )
		{
			for ( int i = 0; i < CArr_AdsBanner.Length; i++ )
			{
				// Called for every entry, so each banner and icon needs a clone component from
				// Awake; the interstitial is woken only when present.
				CArr_AdsBanner[i].gcAdsBanner.AwakeBanner();
			}
		}
		
		if ( 0 < CArr_AdsIcon.Length )
		{
			for ( int i = 0; i < CArr_AdsIcon.Length; i++ )
			{
				CArr_AdsIcon[i].gcAdsIcon.AwakeIcon();
			}
		}
		
		if ( C_AdsInters.gcAdsInters != null )
		{
			C_AdsInters.gcAdsInters.AwakeInters();
		}
		
		// Set before the replay below so the replayed calls apply immediately instead of being
		// stored again.
		bAdAwake = true;
		
		PPMng.Instance.getPPPurchasedItem();
		
		// Read right after getPPPurchasedItem; when character 4 of cPurchasedItems is '1' the
		// replay is skipped, otherwise each stored state is sent with a one-based target, e.g.
		// bAwakeLastShowBanner[0] = true becomes ctrlShowBanner(1, true).
		if ( PPMng.Instance.cPurchasedItems[4] != '1' )
		{
			for ( int i = 0; i < bAwakeLastShowBanner.Length; i++ )
			{
				ctrlShowBanner( i + 1, bAwakeLastShowBanner[i] );
			}
			
			for ( int i = 0; i < bAwakeLastShowIcon.Length; i++ )
			{
				ctrlShowIcon( i + 1, bAwakeLastShowIcon[i] );
			}
		}
	}
	
	
	public void ctrlShowBanner( int iTarget, bool bShow )
	{
		// iTarget is one-based; with two banners, 3 returns here while 2 maps to index 1.
		if ( CArr_AdsBanner.Length < iTarget )
		{
			return;
		}
		
		if ( bAdAwake == true )
		{
			if ( bShow == true )
			{
				// Anzeigen
				CArr_AdsBanner[iTarget - 1].gcAdsBanner.setDispersion();
			}
			else
			{
				// Hidden
				CArr_AdsBanner[iTarget - 1].gcAdsBanner.setHide();
			}
		}
		else
		{
			// Each request before AdAwake overwrites the stored state, so only the last one per
			// banner reaches the replay.
			bAwakeLastShowBanner[iTarget - 1] = bShow;
		}
	}
	
	
	public void ctrlShowIcon( int iTarget, bool bShow )
	{
		// Same one-based bounds check and storing rule as ctrlShowBanner, applied to icons.
		if ( CArr_AdsIcon.Length < iTarget )
		{
			return;
		}
		
		if ( bAdAwake == true )
		{
			if ( bShow == true )
			{
				// Anzeigen
				CArr_AdsIcon[iTarget - 1].gcAdsIcon.setDispersion();
			}
			else
			{
				// Hidden
				CArr_AdsIcon[iTarget - 1].gcAdsIcon.setHide();
			}
		}
		else
		{
			bAwakeLastShowIcon[iTarget - 1] = bShow;
		}
	}
	
	
	/* ==========
		_Public	ctrlShowInters
		
		_Arg	bFrequency:  nach Haeufigkeit?
		_Arg	fInterval:  Zeitintervalanzeigen
		
		_Data	zeigt Cover Screen an.
	========== */
	public void ctrlShowInters( bool bFrequency = true, float fInterval = 9999f )
	{
		// Interstitials are never stored for later: before AdAwake, when character 4 of
		// cPurchasedItems is '1', or with no interstitial clone, the call does nothing; otherwise
		// both arguments pass unchanged to setDispersion.
		if ( PPMng.Instance.cPurchasedItems[4] != '1' )
		{
			if ( bAdAwake == true )
			{
				if ( C_AdsInters.gcAdsInters != null )
				{
					C_AdsInters.gcAdsInters.setDispersion( bFrequency, fInterval );
				}
			}
		}
	}
	
	
	public void ctrlShowWall()
	{
		// Unlike ctrlShowInters, there is no awake, purchase or null check before showing the
		// wall.
		C_AdsWall.gcAdsWall.setShow();
	}
	
	
	private void setDeviceInfo()
	{
		// Geraetsprache:
		switch ( Application.systemLanguage )
		{
			case SystemLanguage.Japanese:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.Japanese;
				break;
			
			case SystemLanguage.English:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.English;
				break;
			
			case SystemLanguage.Chinese:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.Chinese;
				break;
			
			case SystemLanguage.Korean:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.Korean;
				break;
			
			case SystemLanguage.French:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.French;
				break;
			
			case SystemLanguage.German:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.German;
				break;
			
			case SystemLanguage.Italian:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.Italian;
				break;
			
			case SystemLanguage.Spanish:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.Spanish;
				break;
			
			// default as English
			default:
				C_AdsDeviceInfo.enumLanguage = AdsDataClass.enumLanguage.English;
				break;
		}
		
		// Ger&auml;te Aufloesung:
		C_AdsDeviceInfo.iWDensity = getDensitySizePub( Screen.width );
		C_AdsDeviceInfo.iHDensity = getDensitySizePub( Screen.height );
		
		// Ger&auml;te DIP:
		C_AdsDeviceInfo.fWDIP = getDIP( Screen.width );
		C_AdsDeviceInfo.fHDIP = getDIP( Screen.height );
		
		// Relativeberechnung:
		if ( 320 < C_AdsDeviceInfo.iWDensity )
		{
			C_AdsDeviceInfo.fRatioCalc = C_AdsDeviceInfo.iWDensity/320f;
		}
		
		// Display-inch:
		C_AdsDeviceInfo.dInch = getInch();
	}
	
	
	// Tabletauflosung:
	private static int getDensitySizePub( int size )
	{
		// Each of these helpers reads fresh DisplayMetrics from the current Android activity's
		// default display through AndroidJavaObject calls.
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
		
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject windowManager = currentActivity.Call<AndroidJavaObject>("getWindowManager");
		AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
		display.Call("getMetrics", displayMetrics);
		
		float density = displayMetrics.Get<float>("density");
		// Adding 0.5 before the int cast rounds positive results to the nearest whole, e.g. 400 /
		// 1.5 = 266.67 becomes 267.
		return (int)( size/density + 0.5f );
	}
	
	
	// DIP
	private static float getDIP( int size )
	{
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
		
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject windowManager = currentActivity.Call<AndroidJavaObject>("getWindowManager");
		AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
		display.Call("getMetrics", displayMetrics);
		
		// Returns the density factor alone, whatever size is passed.
		return displayMetrics.Get<float>("density");
	}
	
	
	// Mittel Displaygrosse
	private static double getInch()
	{
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
		
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject windowManager = currentActivity.Call<AndroidJavaObject>("getWindowManager");
		AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
		display.Call("getMetrics", displayMetrics);
		
		float fXDpi = displayMetrics.Get<float>("xdpi");
		float fYDpi = displayMetrics.Get<float>("ydpi");
		
		int iWidthPixels = displayMetrics.Get<int>("widthPixels");
		int iHeightPixels = displayMetrics.Get<int>("heightPixels");
		
		// Pixels over dots per inch give inches per side, and the diagonal follows Pythagoras,
		// e.g. 1080 × 1920 at 420 dpi gives about 2.57 and 4.57 inches, a diagonal of about 5.25.
		float fWIn = iWidthPixels/fXDpi;
		float fHIn = iHeightPixels/fYDpi;
		
		return System.Math.Sqrt( ( fWIn * fWIn ) + ( fHIn * fHIn ) );
	}
	
	
	public void testMoveScene( string[] strArrArg )
	{
		// Loads the scene named Extension plus the first argument, e.g. "2" loads Extension2.
		Application.LoadLevel( "Extension" + strArrArg[0] );
	}
	
	
	public void testCtrlBanner( string[] strArr )
	{
		bool bShow = false;
		
		// Only the exact text "Show" shows; any other first argument hides, and a non-numeric
		// second argument makes int.Parse throw before ctrlShowBanner runs.
		if ( strArr[0] == "Show" )
		{
			bShow = true;
		}
		
		ctrlShowBanner( int.Parse( strArr[1] ), bShow );
	}
	
	
	public void testCtrlIcon( string[] strArr )
	{
		bool bShow = false;
		
		if ( strArr[0] == "Show" )
		{
			bShow = true;
		}
		
		// Same parsing as testCtrlBanner, routed to the icon control.
		ctrlShowIcon( int.Parse( strArr[1] ), bShow );
	}
	
	
	public void testIntersFrequencyOn()
	{
		// Uses the defaults: frequency on and an interval of 9999.
		ctrlShowInters();
	}
	
	
	public void testIntersFrequencyOff()
	{
		// Frequency off, with the default interval of 9999.
		ctrlShowInters( false );
	}
	
	
	public void testCtrlWall( string[] strArr )
	{
		// The argument array is not used.
		ctrlShowWall();
	}
	
	
	public void testWallAdn( string[] strArr )
	{
		
	}
	
}
