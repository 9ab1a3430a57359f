/*
 * Holds the plain data types the ad code shares: AdsDeviceInfo and AdsWWWInfo describe the device
 * and the optional remote settings fetch, the AdsProperty classes pair a prefab with the manager
 * component found on its clone, and the AdsData classes carry per-placement settings for banners,
 * icons, interstitials and walls. Nested inside a MonoBehaviour, they are reached as AdsDataClass
 * members, and the serializable enums let the inspector pick placement, banner type and language.
 * Constructors only set defaults; AdsManager fills the device metrics, the component references
 * and the icon index.
 */
using UnityEngine;

/* ==========
	_Script	AdsDataClass.cs

	_Data	Klasse f&uuml;r Dataset.
========== */


public class AdsDataClass : MonoBehaviour {
	
	
	/* ========================================= */
	/*                                           */
	/* ============= Public Class ============= */
	/*                                           */
	/* ========================================= */
	
	/* ==========
		_Class	AdsDeviceInfo
		
		_Data	Informationen zum Ger&auml;te.
	========== */
	public class AdsDeviceInfo {
		
		/// <summary>
		/// Screen width and height in density-independent units, rounded to the nearest whole;
		/// AdsManager.setDeviceInfo computes them, e.g. 1080 px at density 3.0 gives 360.
		/// </summary>
		public int iWDensity;
		public int iHDensity;
		/// <summary>
		/// Both DIP fields receive the display density factor itself from AdsManager.getDIP, so
		/// width and height hold the same value.
		/// </summary>
		public float fWDIP;
		public float fHDIP;
		/// <summary>
		/// Scale against a 320-unit-wide reference; it stays at the constructor's 1 unless the
		/// width exceeds 320, e.g. a width of 360 gives 1.125.
		/// </summary>
		public float fRatioCalc;
		/// <summary>
		/// The field shares its type's name; inside the constructor enumLanguage.English still
		/// resolves to the enum member.
		/// </summary>
		public enumLanguage enumLanguage;
		/// <summary>
		/// Screen diagonal in inches from AdsManager.getInch; stays 0.0 until setDeviceInfo runs.
		/// </summary>
		public double dInch;
		
		
		public AdsDeviceInfo	()
		{
			iWDensity = 0;
			iHDensity = 0;
			fWDIP = 0;
			fHDIP = 0;
			fRatioCalc = 1f;
			enumLanguage = enumLanguage.English;
			dInch = 0.0;
		}
		
	}
	
	
	/* ==========
		_Class	AdsWWWInfo
		
		_Data	Informationen &uuml;ber WWW usw.
	========== */
	[System.Serializable]
	public class AdsWWWInfo {
		
		/// <summary>
		/// When false, AdsManager.Awake wakes the ads at once; when true it calls
		/// AdsWWW.WWWConnectStart instead and does not call AdAwake itself.
		/// </summary>
		public bool bUseWWW;
		/// <summary>
		/// Selects whether AdsManager appends "Dev/" or "Pub/" to URL; the join adds no separator,
		/// so the base URL keeps its trailing slash, and each surviving Awake appends once.
		/// </summary>
		public bool bModeDev;
		public float fTimeOut;
		public string URL;
		/// <summary>
		/// Per-platform file names; Ver and Setting stay null until AdsManager.Awake copies the
		/// Android names into them on the remote path, in both Dev and Pub modes.
		/// </summary>
		[HideInInspector] public string Ver_Android;
		[HideInInspector] public string Ver_iOS;
		[HideInInspector] public string Ver;
		[HideInInspector] public string Setting_Android;
		[HideInInspector] public string Setting_iOS;
		[HideInInspector] public string Setting;
		
		
		public AdsWWWInfo	()
		{
			bUseWWW = false;
			bModeDev = false;
			fTimeOut = 30;
			URL = "http://ads.example/app-dev/AdsWWW/v1.2/~~/";
			Ver_Android = "Android_Ver.txt";
			Ver_iOS = "iOS_Ver.txt";
			Ver = null;
			Setting_Android = "Android_Setting.json";
			Setting_iOS = "iOS_Setting.json";
			Setting = null;
		}
		
	}
	
	
	/* ========================================= */
	/*                                           */
	/* =============== Support ================= */
	/*                                           */
	/* ========================================= */
	
	/*　==========
		_Public
		
		_Data	Typ der Anzeige fuer Banner
	========== */
	[System.Serializable]
	public enum enumBannerType
	{
		/// <summary>
		/// Serialized enums are stored by number, so inserting or reordering members shifts what
		/// saved inspector settings mean.
		/// </summary>
		Banner = 0,
		Rectangle
	};
	
	
	/*　==========
		_Public
		
		_Data	Position Vetikal im Ber&auml;ch des Bildschirms
	========== */
	[System.Serializable]
	public enum enumAdsPosH
	{
		/// <summary>
		/// BOTTOM is 0 and is the banner default; icons default to TOP instead.
		/// </summary>
		BOTTOM = 0,
		TOP
	};
	
	
	/*　==========
		_Public
		
		_Data	Sprache des Ger&auml;tes.
	========== */
	[System.Serializable]
	public enum enumLanguage
	{
		/// <summary>
		/// AdsManager.setDeviceInfo only ever picks Japanese, English, Chinese, Korean, French,
		/// German, Italian or Spanish, mapping every other system language to English, so the
		/// Chinese variants and Unknown are never chosen there.
		/// </summary>
		Japanese = 0,
		English,
		Chinese,
		Chinese_Simplified,
		Chinese_Traditional,
		Korean,
		French,
		German,
		Italian,
		Spanish,
		Unknown
	};
	
	
	/* ==========
		_Enum
		
		_Data	Position Horizontal im Ber&auml;ch des Bildschirms.
	========== */
	[System.Serializable]
	public enum enumAdsPosW
	{
		/// <summary>
		/// CENTER is 0 and is the icon default.
		/// </summary>
		CENTER = 0,
		LEFT,
		RIGHT
	};
	
	
	/* ==========
		_Class	AdsPropertyBanner
		
		_Data	Eigenschaft aller Banner
	========== */
	[System.Serializable]
	public class AdsPropertyBanner {
		
		/// <summary>
		/// Prefab reference; AdsManager.Awake clones it and gives the clone the prefab's name.
		/// </summary>
		public GameObject goAdsBanner;
		/// <summary>
		/// After AdsManager.Awake this points at the clone's AdsManagerBanner, not the prefab's;
		/// AdsManager.AdAwake calls through it for every array entry, so each entry needs its
		/// prefab assigned.
		/// </summary>
		[HideInInspector] public AdsManagerBanner gcAdsBanner;
		
		
		public AdsPropertyBanner	()
		{
			goAdsBanner = null;
			gcAdsBanner = null;
		}
		
	}
	
	
	/* ==========
		_Class	AdsDataBanner
		
		_Data	Daten zu einem Banner
	========== */
	[System.Serializable]
	public class AdsDataBanner {
		
		public enumBannerType E_BannerType;
		/// <summary>
		/// Hidden fields from here on are runtime state that starts at 0, false or null and is
		/// never set from the inspector.
		/// </summary>
		[HideInInspector] public int iNumber;
		public int iPinchNum;
		/// <summary>
		/// Defaults to 20, while icons default to 10; both Nend and Zucks rates start at 0.
		/// </summary>
		public float fSwitchTime;
		public int iRateNend;
		public int iRateZucks;
		public bool bAdjust;
		[HideInInspector] public int iDispNumNend;
		[HideInInspector] public int iDispNumZucks;
		public enumAdsPosH E_AdsPosH;
		public int iMarginBottom;
		public int iMarginTop;
		[HideInInspector] public bool bPreparaNend;
		[HideInInspector] public bool bPreparaZucks;
		[HideInInspector] public bool bUseNend;
		[HideInInspector] public bool bUseZucks;
		[HideInInspector] public string strNowAdn;
		[HideInInspector] public string strPrevAdn;
		
		public GameObject goNend;
		/// <summary>
		/// Component types come from the ad plugins; banners and icons hold spot ids as int, while
		/// AdsDataInters holds them as strings.
		/// </summary>
		public NendUnityPlugin.AD.NendAdBanner gcNend;
		public string NendApiKey_Android;
		public int NendSpotId_Android;
		public string NendApiKey_iOS;
		public int NendSpotId_iOS;
		/// <summary>
		/// Hidden unsuffixed counterparts of the per-platform key and id, starting at null and 0.
		/// </summary>
		[HideInInspector] public string NendApiKey;
		[HideInInspector] public int NendSpotId;
		
		public GameObject goZucks;
		public ZucksAdStartShowRelativeBanner gcZucks;
		public string ZucksMediaID_Android;
		public string ZucksMediaID_iOS;
		[HideInInspector] public string ZucksMediaID;
		
		
		public AdsDataBanner	()
		{
			E_BannerType = enumBannerType.Banner;
			iNumber = 0;
			iPinchNum = 0;
			fSwitchTime = 20;
			iRateNend = 0;
			iRateZucks = 0;
			bAdjust = false;
			iDispNumNend = 0;
			iDispNumZucks = 0;
			E_AdsPosH = enumAdsPosH.BOTTOM;
			iMarginBottom = 0;
			iMarginTop = 0;
			bPreparaNend = false;
			bPreparaZucks = false;
			bUseNend = false;
			bUseZucks = false;
			strNowAdn = null;
			strPrevAdn = null;
			
			goNend = null;
			gcNend = null;
			NendApiKey_Android = null;
			NendSpotId_Android = 0;
			NendApiKey_iOS = null;
			NendSpotId_iOS = 0;
			NendApiKey = null;
			NendSpotId = 0;
			
			goZucks = null;
			gcZucks = null;
			ZucksMediaID_Android = null;
			ZucksMediaID_iOS = null;
			ZucksMediaID = null;
		}
		
	}
	
	
	/* ==========
		_Class	AdsPropertyIcon
		
		_Data	Einstellungen fuer alle Symbole.
	========== */
	[System.Serializable]
	public class AdsPropertyIcon {
		
		public GameObject goAdsIcon;
		/// <summary>
		/// Set by AdsManager.Awake to the clone's AdsManagerIcon; AdsManager.AdAwake and
		/// ctrlShowIcon call through it.
		/// </summary>
		[HideInInspector] public AdsManagerIcon gcAdsIcon;
		
		
		public AdsPropertyIcon	()
		{
			goAdsIcon = null;
			gcAdsIcon = null;
		}
		
	}
	
	
	/* ==========
		_Class	AdsDataIcon
		
		_Data	Einstellung fuer das Symbol.
	========== */
	[System.Serializable]
	public class AdsDataIcon {
		
		/// <summary>
		/// AdsManager.Awake writes the icon's zero-based array position here on the prefab's
		/// component before cloning, while ctrlShowIcon takes one-based targets, so icon target 1
		/// has iNumber 0.
		/// </summary>
		[HideInInspector] public int iNumber;
		public float fSwitchTime;
		public int iPinchNum;
		[HideInInspector] public int iDispNumNend;
		public enumAdsPosH E_AdsPosH;
		public enumAdsPosW E_AdsPosW;
		public int iIconNum;
		/// <summary>
		/// Defaults to 50, with all four margins at 0 and TOP, CENTER placement.
		/// </summary>
		public int iIconSize;
		public int iMarginBottom;
		public int iMarginTop;
		public int iMarginLeft;
		public int iMarginRight;
		[HideInInspector] public bool bUseNend;
		[HideInInspector] public string strNowAdn;
		[HideInInspector] public string strPrevAdn;
		
		public GameObject goNend;
		public NendUnityPlugin.AD.NendAdIcon gcNend;
		/// <summary>
		/// Icons have only Android key and spot id fields, unlike banners and interstitials, which
		/// also carry iOS values.
		/// </summary>
		public string NendApiKey_Android;
		public int NendSpotId_Android;
		[HideInInspector] public string NendApiKey;
		[HideInInspector] public int NendSpotId;
		
		
		public AdsDataIcon	()
		{
			iNumber = 0;
			fSwitchTime = 10;
			iPinchNum = 0;
			iDispNumNend = 0;
			E_AdsPosH = enumAdsPosH.TOP;
			E_AdsPosW = enumAdsPosW.CENTER;
			iIconNum = 0;
			iIconSize = 50;
			iMarginBottom = 0;
			iMarginTop = 0;
			iMarginLeft = 0;
			iMarginRight = 0;
			bUseNend = false;
			strNowAdn = null;
			strPrevAdn = null;
			
			goNend = null;
			gcNend = null;
			NendApiKey_Android = null;
			NendSpotId_Android = 0;
			NendApiKey = null;
			NendSpotId = 0;
		}
		
	}
	
	
	/* ==========
		_Class	AdsPropertyInters
		
		_Data	Einstellung fuer Cover Screens.
	========== */
	[System.Serializable]
	public class AdsPropertyInters {
		
		public GameObject goAdsInters;
		/// <summary>
		/// Set from the clone in AdsManager.Awake; AdAwake and ctrlShowInters skip the interstitial
		/// while this is null.
		/// </summary>
		[HideInInspector] public AdsManagerInters gcAdsInters;
		
		
		public AdsPropertyInters	()
		{
			goAdsInters = null;
			gcAdsInters = null;
		}
		
	}
	
	
	/* ==========
		_Class	AdsDataInters
		
		_Data	Einstellung fuer Cover Screens.
	========== */
	[System.Serializable]
	public class AdsDataInters {
		
		/// <summary>
		/// Defaults give a frequency of 1 with the counter at 0, an interval of 1.4, and rates of 1
		/// for Nend and 0 for Im and Zucks.
		/// </summary>
		public int iFrequency;
		[HideInInspector] public int iCountFrequency;
		public float fInterval;
		public int iRateNend;
		public int iRateIm;
		public int iRateZucks;
		[HideInInspector] public int iDispNumNend;
		[HideInInspector] public int iDispNumIm;
		[HideInInspector] public int iDispNumZucks;
		[HideInInspector] public bool bOnDisp;
		[HideInInspector] public bool bUseNend;
		[HideInInspector] public bool bUseIm;
		[HideInInspector] public bool bUseZucks;
		
		public GameObject goNend;
		public NendUnityPlugin.AD.NendAdInterstitial gcNend;
		public string NendApiKey_Android;
		/// <summary>
		/// Spot ids are strings here, unlike the int ids in AdsDataBanner and AdsDataIcon.
		/// </summary>
		public string NendSpotId_Android;
		public string NendApiKey_iOS;
		public string NendSpotId_iOS;
		[HideInInspector] public string NendApiKey;
		[HideInInspector] public string NendSpotId;
		
		/// <summary>
		/// A single publisher id serves both platforms, while media and spot ids are split by
		/// platform with hidden unsuffixed counterparts.
		/// </summary>
		public string ImPublisherId;
		public string ImMediaId_Android;
		public string ImMediaId_iOS;
		public string ImSpotId_Android;
		public string ImSpotId_iOS;
		[HideInInspector] public string ImMediaId;
		[HideInInspector] public string ImSpotId;
		
		public GameObject goZucks;
		public ZucksAdStartShowInterstitial gcZucks;
		public string ZucksMediaID_Android;
		public string ZucksMediaID_iOS;
		[HideInInspector] public string ZucksMediaID;
		
		
		public AdsDataInters	()
		{
			iFrequency = 1;
			iCountFrequency = 0;
			fInterval = 1.4f;
			iRateNend = 1;
			iRateIm = 0;
			iRateZucks = 0;
			iDispNumNend = 0;
			iDispNumIm = 0;
			iDispNumZucks = 0;
			bOnDisp = false;
			bUseNend = false;
			bUseIm = false;
			bUseZucks = false;
			
			goNend = null;
			gcNend = null;
			NendApiKey_Android = null;
			NendSpotId_Android = null;
			NendApiKey_iOS = null;
			NendSpotId_iOS = null;
			NendApiKey = null;
			NendSpotId = null;
			
			ImPublisherId = null;
			ImMediaId_Android = null;
			ImMediaId_iOS = null;
			ImMediaId = null;
			ImSpotId_Android = null;
			ImSpotId_iOS = null;
			ImSpotId = null;
			
			ZucksMediaID_Android = null;
			ZucksMediaID_iOS = null;
			ZucksMediaID = null;
		}
		
	}
	
	
	/* ==========
		_Class	AdsPropertyWall
		
		_Data	Einstellung fuer Walls.
	========== */
	[System.Serializable]
	public class AdsPropertyWall {
		
		public GameObject goAdsWall;
		/// <summary>
		/// Set by AdsManager.Awake to the clone's AdsManagerWall; AdsManager.ctrlShowWall calls
		/// through it without a null check, so the wall prefab must be assigned before any wall is
		/// shown.
		/// </summary>
		[HideInInspector] public AdsManagerWall gcAdsWall;
		
		
		public AdsPropertyWall	()
		{
			goAdsWall = null;
			gcAdsWall = null;
		}
		
	}
	
	
	/* ==========
		_Class	AdsDataWall
		
		_Data	Einstellung fuer Walls.
	========== */
	[System.Serializable]
	public class AdsDataWall {
		
		/// <summary>
		/// Wall data has no platform split: one publisher, media and spot id, all null by default.
		/// </summary>
		[HideInInspector] public bool bUseIm;
		
		public string ImPublisherId;
		public string ImMediaId;
		public string ImSpotId;
		
		
		public AdsDataWall	()
		{
			bUseIm = false;
			
			ImPublisherId = null;
			ImMediaId = null;
			ImSpotId = null;
		}
		
	}
	
}
