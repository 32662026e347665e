// Stand-in for the ad service plug-in: each call is only logged.
using UnityEngine;

public class AdsManager {
	public static AdsManager Instance = new AdsManager ();

	public void ShowInterstitial () { Debug.Log ("ad: ShowInterstitial"); }
	public void nativeaddLarge () { Debug.Log ("ad: nativeaddLarge"); }
	public void Nativealargedestroy () { Debug.Log ("ad: Nativealargedestroy"); }
	public void ShowUnityAdd () { Debug.Log ("ad: ShowUnityAdd"); }
	public void ShowBannerAtTop () { Debug.Log ("ad: ShowBannerAtTop"); }
	public void ShowHeyzappadd () { Debug.Log ("ad: ShowHeyzappadd"); }
}
