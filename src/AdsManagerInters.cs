using UnityEngine;
using NendUnityPlugin.AD;


/* ==========
	_Script	AdsManagerInters.cs
	
	_Data	Verwaltung der Cover Screens (nend, i-mobile, Zucks).
========== */

public class AdsManagerInters : MonoBehaviour {
	
	
	public AdsDataClass.AdsDataInters C_AdsDataInters = new AdsDataClass.AdsDataInters();
	
	private GameObject goTmp;
	private IMobileAd gcIm;
	private float fLastDispTime;
	
	
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}
	
	
	/* ==========
		_Public	AwakeInters
		
		_Data	bereitet die Netzwerke vor; i-mobile ist auf diesem Objekt.
	========== */
	public void AwakeInters()
	{
		C_AdsDataInters.NendApiKey = C_AdsDataInters.NendApiKey_Android;
		C_AdsDataInters.NendSpotId = C_AdsDataInters.NendSpotId_Android;
		C_AdsDataInters.ImMediaId = C_AdsDataInters.ImMediaId_Android;
		C_AdsDataInters.ImSpotId = C_AdsDataInters.ImSpotId_Android;
		C_AdsDataInters.ZucksMediaID = C_AdsDataInters.ZucksMediaID_Android;
		
		if ( C_AdsDataInters.goNend != null )
		{
			goTmp = Instantiate( C_AdsDataInters.goNend );
			goTmp.name = C_AdsDataInters.goNend.name;
			goTmp.transform.parent = transform;
			
			C_AdsDataInters.gcNend = goTmp.GetComponent<NendAdInterstitial>();
		}
		
		if ( C_AdsDataInters.goZucks != null )
		{
			goTmp = Instantiate( C_AdsDataInters.goZucks );
			goTmp.name = C_AdsDataInters.goZucks.name;
			goTmp.transform.parent = transform;
			
			C_AdsDataInters.gcZucks = goTmp.GetComponent<ZucksAdStartShowInterstitial>();
		}
		
		// i-mobile is not instantiated; it must sit on this object.
		gcIm = GetComponent<IMobileAd>();
		
		C_AdsDataInters.bUseNend = ( C_AdsDataInters.goNend != null && 0 < C_AdsDataInters.iRateNend );
		C_AdsDataInters.bUseIm = ( gcIm != null && 0 < C_AdsDataInters.iRateIm );
		C_AdsDataInters.bUseZucks = ( C_AdsDataInters.goZucks != null && 0 < C_AdsDataInters.iRateZucks );
		
		goTmp = null;
	}
	
	
	/* ==========
		_Public	setDispersion
		
		_Arg	bFrequency:  nur jedes iFrequency-te Mal?
		_Arg	fInterval:  Mindestabstand in Sekunden, 9999 fuer den der Daten
		
		_Data	zeigt einen Cover Screen des Netzwerks, das am weitesten hinter seiner Rate liegt.
	========== */
	public void setDispersion( bool bFrequency, float fInterval )
	{
		// With iFrequency 3 the third call goes on and the count restarts; a value of 1 or less
		// lets every call through.
		if ( bFrequency == true )
		{
			C_AdsDataInters.iCountFrequency++;
			
			if ( C_AdsDataInters.iCountFrequency < C_AdsDataInters.iFrequency )
			{
				return;
			}
			
			// The turn is used up even when the interval check below then stops the showing.
			C_AdsDataInters.iCountFrequency = 0;
		}
		
		if ( fInterval == 9999f )
		{
			fInterval = C_AdsDataInters.fInterval;
		}
		
		// The interval counts only once bOnDisp is set; an fInterval of 0 never blocks.
		if ( C_AdsDataInters.bOnDisp == true && Time.time - fLastDispTime < fInterval )
		{
			return;
		}
		
		// The lag of a network is its showings per rate; the fewest wins, nend first on a tie.
		string strAdn = null;
		// Later networks must be strictly behind, so with rates 1:1:1 the order is nend, i-mobile,
		// Zucks.
		int iDispNum = 0;
		int iRate = 1;
		
		if ( C_AdsDataInters.bUseNend == true )
		{
			strAdn = "Nend";
			iDispNum = C_AdsDataInters.iDispNumNend;
			iRate = C_AdsDataInters.iRateNend;
		}
		
		if ( C_AdsDataInters.bUseIm == true && ( strAdn == null || C_AdsDataInters.iDispNumIm * iRate < iDispNum * C_AdsDataInters.iRateIm ) )
		{
			strAdn = "Im";
			iDispNum = C_AdsDataInters.iDispNumIm;
			iRate = C_AdsDataInters.iRateIm;
		}
		
		if ( C_AdsDataInters.bUseZucks == true && ( strAdn == null || C_AdsDataInters.iDispNumZucks * iRate < iDispNum * C_AdsDataInters.iRateZucks ) )
		{
			strAdn = "Zucks";
		}
		
		switch ( strAdn )
		{
			case "Nend":
				C_AdsDataInters.gcNend.Show();
				C_AdsDataInters.iDispNumNend++;
				break;
			
			case "Im":
				gcIm.Show( C_AdsDataInters.ImPublisherId, C_AdsDataInters.ImMediaId, C_AdsDataInters.ImSpotId );
				C_AdsDataInters.iDispNumIm++;
				break;
			
			case "Zucks":
				C_AdsDataInters.gcZucks.Show();
				C_AdsDataInters.iDispNumZucks++;
				break;
			
			// No usable network: neither bOnDisp nor the time changes.
			default:
				return;
		}
		
		C_AdsDataInters.bOnDisp = true;
		fLastDispTime = Time.time;
	}
	
}
