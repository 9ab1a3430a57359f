using UnityEngine;


/* ==========
	_Script	AdsManagerWall.cs
	
	_Data	Verwaltung der Wall (i-mobile).
========== */

public class AdsManagerWall : MonoBehaviour {
	
	
	public AdsDataClass.AdsDataWall C_AdsDataWall = new AdsDataClass.AdsDataWall();
	
	
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}
	
	
	/* ==========
		_Public	setShow
		
		_Data	zeigt die Wall mit ihren IDs an.
	========== */
	public void setShow()
	{
		// Looked up on each call; without an IMobileAd nothing shows and bUseIm turns false.
		IMobileAd gcIm = GetComponent<IMobileAd>();
		
		C_AdsDataWall.bUseIm = ( gcIm != null );
		
		if ( C_AdsDataWall.bUseIm == true )
		{
			gcIm.Show( C_AdsDataWall.ImPublisherId, C_AdsDataWall.ImMediaId, C_AdsDataWall.ImSpotId );
		}
	}
	
}
