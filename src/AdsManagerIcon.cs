using UnityEngine;
using System.Collections;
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
			// A child of this object, so it survives scene loads with it.
			GameObject goTmp = Instantiate( C_AdsDataIcon.goNend );
			goTmp.name = C_AdsDataIcon.goNend.name;
			goTmp.transform.parent = transform;
			
			C_AdsDataIcon.gcNend = goTmp.GetComponent<NendAdIcon>();
		}
		
		// Unlike the banner, no rate is checked: the prefab alone turns nend on.
		C_AdsDataIcon.bUseNend = ( C_AdsDataIcon.goNend != null );
	}
	
	
	/* ==========
		_Public	setDispersion
		
		_Data	zeigt das Symbol neu und w&auml;hlt alle fSwitchTime Sekunden wieder.
	========== */
	public void setDispersion()
	{
		// setHide clears strNowAdn, so setSwitch calls Show again.
		setHide();
		setSwitch();
		StartCoroutine( "scSwitch" );
	}
	
	
	private IEnumerator scSwitch()
	{
		while ( true )
		{
			yield return new WaitForSeconds( C_AdsDataIcon.fSwitchTime );
			setSwitch();
		}
	}
	
	
	/// <summary>
	/// nend is the only network, so it is shown only where none was shown before and then stays.
	/// </summary>
	private void setSwitch()
	{
		if ( C_AdsDataIcon.bUseNend == false )
		{
			return;
		}
		
		// Counted on every switch, though the icon stays shown.
		C_AdsDataIcon.iDispNumNend++;
		
		C_AdsDataIcon.strPrevAdn = C_AdsDataIcon.strNowAdn;
		C_AdsDataIcon.strNowAdn = "Nend";
		
		if ( C_AdsDataIcon.strNowAdn != C_AdsDataIcon.strPrevAdn )
		{
			C_AdsDataIcon.gcNend.Show();
		}
	}
	
	
	/// <summary>
	/// Ends the switching; no network is shown after this.
	/// </summary>
	public void setHide()
	{
		StopCoroutine( "scSwitch" );
		C_AdsDataIcon.strNowAdn = null;
		
		if ( C_AdsDataIcon.gcNend != null )
		{
			C_AdsDataIcon.gcNend.Hide();
		}
	}
	
}
