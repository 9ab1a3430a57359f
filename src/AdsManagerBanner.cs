using UnityEngine;
using System.Collections;
using NendUnityPlugin.AD;


/* ==========
	_Script	AdsManagerBanner.cs
	
	_Data	Verwaltung eines Banners.
========== */

public class AdsManagerBanner : MonoBehaviour {
	
	
	public AdsDataClass.AdsDataBanner C_AdsDataBanner = new AdsDataClass.AdsDataBanner();
	
	private GameObject goTmp;
	
	
	/// <summary>
	/// The copy that AdsManager makes stays with it across scenes.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}
	
	
	/* ==========
		_Public	AwakeBanner
		
		_Data	bereitet die Netzwerke vor.
	========== */
	public void AwakeBanner()
	{
		// Only the Android names are copied, as AdsManager does with Ver and Setting.
		C_AdsDataBanner.NendApiKey = C_AdsDataBanner.NendApiKey_Android;
		C_AdsDataBanner.NendSpotId = C_AdsDataBanner.NendSpotId_Android;
		C_AdsDataBanner.ZucksMediaID = C_AdsDataBanner.ZucksMediaID_Android;
		
		if ( C_AdsDataBanner.goNend != null )
		{
			// Children of this object survive scene loads with it; the name is copied to drop
			// Unity's "(Clone)" suffix.
			goTmp = Instantiate( C_AdsDataBanner.goNend );
			goTmp.name = C_AdsDataBanner.goNend.name;
			goTmp.transform.parent = transform;
			
			C_AdsDataBanner.gcNend = goTmp.GetComponent<NendAdBanner>();
		}
		
		if ( C_AdsDataBanner.goZucks != null )
		{
			goTmp = Instantiate( C_AdsDataBanner.goZucks );
			goTmp.name = C_AdsDataBanner.goZucks.name;
			goTmp.transform.parent = transform;
			
			C_AdsDataBanner.gcZucks = goTmp.GetComponent<ZucksAdStartShowRelativeBanner>();
		}
		
		// A rate of 0 turns a network off even when its prefab is set.
		C_AdsDataBanner.bUseNend = ( C_AdsDataBanner.goNend != null && 0 < C_AdsDataBanner.iRateNend );
		C_AdsDataBanner.bUseZucks = ( C_AdsDataBanner.goZucks != null && 0 < C_AdsDataBanner.iRateZucks );
		
		goTmp = null;
	}
	
	
	/* ==========
		_Public	setDispersion
		
		_Data	zeigt das Banner neu und wechselt alle fSwitchTime Sekunden das Netzwerk.
	========== */
	public void setDispersion()
	{
		// setHide stops a running switch and clears strNowAdn, so setSwitch shows anew and only
		// one coroutine runs.
		setHide();
		setSwitch();
		StartCoroutine( "scSwitch" );
	}
	
	
	private IEnumerator scSwitch()
	{
		while ( true )
		{
			yield return new WaitForSeconds( C_AdsDataBanner.fSwitchTime );
			setSwitch();
		}
	}
	
	
	/* ==========
		_Private	setSwitch
		
		_Data	w&auml;hlt das Netzwerk, das am weitesten hinter seiner Rate liegt; ein anderes als das
				gezeigte wird gewechselt, dasselbe bleibt stehen.
	========== */
	private void setSwitch()
	{
		string strAdn = null;
		
		// Ties go to nend. With rates 2:1 the order runs N, Z, N, N, Z, N.
		if ( C_AdsDataBanner.bUseNend == true )
		{
			strAdn = "Nend";
		}
		
		// Zucks lags more when its showings per rate are fewer than nend's.
		if ( C_AdsDataBanner.bUseZucks == true &&
		     ( strAdn == null || C_AdsDataBanner.iDispNumZucks * C_AdsDataBanner.iRateNend < C_AdsDataBanner.iDispNumNend * C_AdsDataBanner.iRateZucks ) )
		{
			strAdn = "Zucks";
		}
		
		// With neither network usable nothing is shown or counted.
		if ( strAdn == null )
		{
			return;
		}
		
		if ( strAdn == "Nend" )
		{
			// The count rises even when the same network stays shown.
			C_AdsDataBanner.iDispNumNend++;
		}
		else
		{
			C_AdsDataBanner.iDispNumZucks++;
		}
		
		C_AdsDataBanner.strPrevAdn = C_AdsDataBanner.strNowAdn;
		C_AdsDataBanner.strNowAdn = strAdn;
		
		if ( C_AdsDataBanner.strNowAdn == C_AdsDataBanner.strPrevAdn )
		{
			return;
		}
		
		// After a hide, or on the first show, no network was shown before.
		if ( C_AdsDataBanner.strPrevAdn == "Nend" )
		{
			C_AdsDataBanner.gcNend.Hide();
		}
		else if ( C_AdsDataBanner.strPrevAdn == "Zucks" )
		{
			C_AdsDataBanner.gcZucks.Hide();
		}
		
		if ( strAdn == "Nend" )
		{
			C_AdsDataBanner.gcNend.Show();
		}
		else
		{
			C_AdsDataBanner.gcZucks.Show();
		}
	}
	
	
	/// <summary>
	/// Ends the switching; no network is shown after this.
	/// </summary>
	public void setHide()
	{
		StopCoroutine( "scSwitch" );
		C_AdsDataBanner.strNowAdn = null;
		
		// Both are hidden, whichever was shown.
		if ( C_AdsDataBanner.gcNend != null )
		{
			C_AdsDataBanner.gcNend.Hide();
		}
		
		if ( C_AdsDataBanner.gcZucks != null )
		{
			C_AdsDataBanner.gcZucks.Hide();
		}
	}
	
}
