/*
 * Checks the menu's rate and play buttons, and which level the loading level (12) leads to,
 * against GameManager.Instance.adcount.
 */
using UnityEngine;
using Xunit;

public class MenuAndLoadingTests
{
	[Fact]
	public void RateWorksOnlyOnceShownAndPlayLoadsLevelOne ()
	{
		Play.Start (0, "wait 0.5", "click rateBtn", "wait 1.4");
		// The rate button does nothing at 0.5 s; clicked again at 2.1 s it opens a Play Store URL.
		Assert.DoesNotContain (Engine.log, e => e.text.StartsWith ("OpenURL"));
		Play.Do ("wait 0.2", "click rateBtn", "wait 0.1");
		Assert.Contains (Engine.log, e => e.text.StartsWith ("OpenURL https://play.google.com/store/apps/details?id="));
		Play.Near (0.91f, Play.Find ("title").transform.position.y);
		Play.Do ("wait 0.5", "click playBtn", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LoadingGoesOnToLevelTwoFirstAndToLevelTenTheSecondTime ()
	{
		GameManager.Instance.adcount = 0;
		Play.Start (12, "wait 5.9");
		Assert.True (Play.Logged ("ShowAds.ShowAdmobInterstitial"));
		Assert.Equal (12, Application.loadedLevel);
		Play.Do ("wait 0.2");
		// With adcount 0, the interstitial is shown by 5.9 s and set up again at 6.00 s, and
		// loading goes on to level 2. The second run goes on to 10.
		Assert.Equal (6, Play.At ("ShowAds.InitializeAdmobInterstitial"), 2);
		Assert.Equal (2, Application.loadedLevel);
		Play.Start (12, "wait 6.1");
		Assert.Equal (10, Application.loadedLevel);
	}
}
