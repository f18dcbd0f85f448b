// Stand-in for the ad service wrapper: it shows no ad and only logs each call.
using UnityEngine;

public class ShowAds
{
	public static readonly ShowAds Instance = new ShowAds ();

	public void ShowAdmobInterstitial ()
	{
		Engine.Log ("ShowAds.ShowAdmobInterstitial");
	}

	public void InitializeAdmobInterstitial ()
	{
		Engine.Log ("ShowAds.InitializeAdmobInterstitial");
	}

	public void ShowUnityAd ()
	{
		Engine.Log ("ShowAds.ShowUnityAd");
	}

	public void ShowChartboost ()
	{
		Engine.Log ("ShowAds.ShowChartboost");
	}
}
