using UnityEngine;
using System.Collections;


/* ==========
	_Script	AdsWWW.cs
	
	_Data	Laedt die Einstellungen der Anzeigen vom Server, dann startet AdsManager.
========== */

public class AdsWWW : MonoBehaviour {
	
	
	/// <summary>
	/// The Setting file's form; its fields hold the slots' own data objects, so the JSON
	/// overwrites them in place.
	/// </summary>
	[System.Serializable]
	private class AdsSetting {
		public AdsDataClass.AdsDataBanner[] Banner;
		public AdsDataClass.AdsDataIcon[] Icon;
		public AdsDataClass.AdsDataInters Inters;
	}
	
	
	/* ==========
		_Public	WWWConnectStart
		
		_Data	startet den Abruf.
	========== */
	public void WWWConnectStart()
	{
		StartCoroutine( "scWWWConnect" );
	}
	
	
	/// <summary>
	/// Loads URL + Ver; a version other than the saved one loads URL + Setting and saves both,
	/// else the saved Setting is taken. A failed or timed-out fetch also ends in AdAwake.
	/// </summary>
	private IEnumerator scWWWConnect()
	{
		AdsDataClass.AdsWWWInfo C_AdsWWWInfo = AdsManager.instance.C_AdsWWWInfo;
		string strSetting = PlayerPrefs.GetString( "AdsSetting" );
		float fStartTime = Time.time;
		
		WWW wwwVer = new WWW( C_AdsWWWInfo.URL + C_AdsWWWInfo.Ver );
		
		do
		{
			yield return null;
		}
		while ( wwwVer.isDone == false && Time.time - fStartTime < C_AdsWWWInfo.fTimeOut );
		
		if ( wwwVer.isDone == true && string.IsNullOrEmpty( wwwVer.error ) && wwwVer.text != PlayerPrefs.GetString( "AdsVer" ) )
		{
			WWW wwwSetting = new WWW( C_AdsWWWInfo.URL + C_AdsWWWInfo.Setting );
			
			do
			{
				yield return null;
			}
			while ( wwwSetting.isDone == false && Time.time - fStartTime < C_AdsWWWInfo.fTimeOut );
			
			if ( wwwSetting.isDone == true && string.IsNullOrEmpty( wwwSetting.error ) )
			{
				strSetting = wwwSetting.text;
				
				PlayerPrefs.SetString( "AdsVer", wwwVer.text );
				PlayerPrefs.SetString( "AdsSetting", strSetting );
				PlayerPrefs.Save();
			}
		}
		
		if ( string.IsNullOrEmpty( strSetting ) == false )
		{
			setSetting( strSetting );
		}
		
		AdsManager.instance.AdAwake();
	}
	
	
	private void setSetting( string strSetting )
	{
		AdsManager gcAds = AdsManager.instance;
		AdsSetting C_AdsSetting = new AdsSetting();
		
		C_AdsSetting.Banner = new AdsDataClass.AdsDataBanner[ gcAds.CArr_AdsBanner.Length ];
		for ( int i = 0; i < gcAds.CArr_AdsBanner.Length; i++ )
		{
			C_AdsSetting.Banner[i] = gcAds.CArr_AdsBanner[i].gcAdsBanner.C_AdsDataBanner;
		}
		
		C_AdsSetting.Icon = new AdsDataClass.AdsDataIcon[ gcAds.CArr_AdsIcon.Length ];
		for ( int i = 0; i < gcAds.CArr_AdsIcon.Length; i++ )
		{
			C_AdsSetting.Icon[i] = gcAds.CArr_AdsIcon[i].gcAdsIcon.C_AdsDataIcon;
		}
		
		if ( gcAds.C_AdsInters.gcAdsInters != null )
		{
			C_AdsSetting.Inters = gcAds.C_AdsInters.gcAdsInters.C_AdsDataInters;
		}
		
		JsonUtility.FromJsonOverwrite( strSetting, C_AdsSetting );
	}
	
}
