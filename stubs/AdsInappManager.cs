// Stand-in for the ad and in-app service: no ad network, no store. Each call prints what would be shown.
using UnityEngine;

public class AdsInappManager : MonoBehaviour
{
	public void showInterstitialAd ()
	{
		Debug.Log ("[ads] interstitial ad");
	}

	public void showMoreApps ()
	{
		Debug.Log ("[ads] more games page");
	}

	public void showRateUs ()
	{
		Debug.Log ("[ads] rate-us page");
	}
}
