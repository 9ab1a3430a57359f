using UnityEngine;
using NendUnityPlugin.AD;


/* ==========
	_Script	AdsManagerIcon.cs
	
	_Data	Verwaltung eines Symbols (nur nend).
========== */

public class AdsManagerIcon : MonoBehaviour {
	
	
	public AdsDataClass.AdsDataIcon C_AdsDataIcon = new AdsDataClass.AdsDataIcon();
	
	
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}
	
	
	/* ==========
		_Public	AwakeIcon
		
		_Data	bereitet nend vor.
	========== */
	public void AwakeIcon()
	{
		C_AdsDataIcon.NendApiKey = C_AdsDataIcon.NendApiKey_Android;
		C_AdsDataIcon.NendSpotId = C_AdsDataIcon.NendSpotId_Android;
		
		if ( C_AdsDataIcon.goNend != null )
		{
			GameObject goTmp = (GameObject) Instantiate( C_AdsDataIcon.goNend );
			goTmp.name = C_AdsDataIcon.goNend.name;
			goTmp.transform.parent = transform;
			
			C_AdsDataIcon.gcNend = goTmp.GetComponent<NendAdIcon>();
		}
		
		C_AdsDataIcon.bUseNend = ( C_AdsDataIcon.goNend != null );
	}
	
	
	public void setDispersion()
	{
		if ( C_AdsDataIcon.bUseNend == false )
		{
			return;
		}
		
		C_AdsDataIcon.gcNend.Show();
		C_AdsDataIcon.iDispNumNend++;
		
		C_AdsDataIcon.strPrevAdn = C_AdsDataIcon.strNowAdn;
		C_AdsDataIcon.strNowAdn = "Nend";
	}
	
	
	public void setHide()
	{
		if ( C_AdsDataIcon.gcNend != null )
		{
			C_AdsDataIcon.gcNend.Hide();
		}
	}
	
}
