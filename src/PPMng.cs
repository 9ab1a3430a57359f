using UnityEngine;

/// <summary>
/// The saved play data over PlayerPrefs; every change is saved at once.
/// </summary>
public class PPMng : MonoBehaviour {

	public static PPMng Instance;
	[HideInInspector]	public
	int					iNowlv;
	[HideInInspector]	public
	int					iExp;
	[HideInInspector]	public
	int					iMoney;
	[HideInInspector]	public
	bool				bEnding;
	/// <summary>
	/// One character per food type 1 to 12, '1' once that type has been eaten.
	/// </summary>
	[HideInInspector]	public
	char[]				cArrGallery;
	/// <summary>
	/// One character per shop item, '1' when bought; index 4 is the ad removal.
	/// </summary>
	[HideInInspector]	public
	char[]				cPurchasedItems;
	private int			iCoinValue = 1;

	void Awake () {
		Instance = this;
		iNowlv = PlayerPrefs.GetInt ("NowLv", 1);
		iExp = PlayerPrefs.GetInt ("Exp", 0);
		iMoney = PlayerPrefs.GetInt ("Money", 0);
		bEnding = PlayerPrefs.GetInt ("Ending", 0) == 1;
		cArrGallery = PlayerPrefs.GetString ("Gallery", "000000000000").ToCharArray ();
		getPPPurchasedItem ();
	}

	public void getPPPurchasedItem () {
		cPurchasedItems = PlayerPrefs.GetString ("PurchasedItems", "00000").ToCharArray ();
	}

	public void setPPAddMoney () {
		iMoney += iCoinValue;
		PlayerPrefs.SetInt ("Money", iMoney);
		PlayerPrefs.Save ();
	}

	public void setPPDelFoodAppearNum (int iFoodType) {
		cArrGallery[iFoodType-1] = '1';
		PlayerPrefs.SetString ("Gallery", new string(cArrGallery));
		PlayerPrefs.Save ();
	}

	public void setPPExp (int iValue) {
		iExp = iValue;
		PlayerPrefs.SetInt ("Exp", iExp);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The next story level starts with no exp.
	/// </summary>
	public void setPPLvUp () {
		iNowlv++;
		PlayerPrefs.SetInt ("NowLv", iNowlv);
		setPPExp (0);
	}

	public void setPPEnding () {
		bEnding = true;
		PlayerPrefs.SetInt ("Ending", 1);
		setPPExp (0);
	}

}
