// Stand-ins for the ad SDKs that the ads manager drives: nend (banner, icon, interstitial), Zucks
// (banner, interstitial) and i-mobile (full-screen and wall). Ad services are not rebuilt: no
// network and no real ad; each only keeps whether it shows and prints a line when it is shown
// or hidden.
using UnityEngine;

public class AdStandIn : MonoBehaviour {
	public bool bShow;

	public void Show() { Show(""); }
	public void Hide() {
		if (bShow) Debug.Log("ad: " + GetType().Name + " hidden");
		bShow = false;
	}
	protected void Show(string strIds) {
		bShow = true;
		Debug.Log("ad: " + GetType().Name + " shown" + strIds);
	}
}

namespace NendUnityPlugin.AD {
	public class NendAdBanner : AdStandIn { }
	public class NendAdIcon : AdStandIn { }
	public class NendAdInterstitial : AdStandIn { }
}

public class ZucksAdStartShowRelativeBanner : AdStandIn { }
public class ZucksAdStartShowInterstitial : AdStandIn { }

public class IMobileAd : AdStandIn {
	public void Show(string strPublisherId, string strMediaId, string strSpotId) {
		Show(" (" + strPublisherId + ", " + strMediaId + ", " + strSpotId + ")");
	}
}
