// Stand-ins for NGUI's label and the ad plugin, not the real ones: a label holds its text; the ads
// reach no ad network, they print what would be shown or hidden and count it.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class AndroidAdMobBannerInterstitial : MonoBehaviour {
	public static int Shown;

	public void ShowIntersitial() {
		Shown++;
		print("Interstitial ad shown");
	}
}

public class AndroidAdMobBanner : MonoBehaviour {
	public static int Hidden;

	public void HideBanner() {
		Hidden++;
		print("Banner ad hidden");
	}
}
