using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : GameTest
{
	static bool cached { get { return Chartboost.hasInterstitial(CBLocation.GameOver); } }

	// The ad server does not resolve: wait for the 3 retries and the built-in list.
	static AdManager LoadAds()
	{
		Chartboost.showInterstitial(CBLocation.GameOver);
		Advertisement.isInitialized = false;
		AdManager.showPerUser = AdManager.step = 0;
		Menu();
		WaitFor(() => AdManager.Instance.levelInterstitials.Count == 2);
		Program.Run(0.5f);
		return AdManager.Instance;
	}

	static string[] Networks(List<Ad> ads)
	{
		return ads.Select(a => a.network).ToArray();
	}

	[Fact]
	public void WithoutTheServerTheBuiltInListSetsTheCapsStartsBothNetworksAndALevelCachesChartboost()
	{
		AdManager ads = LoadAds();
		Assert.Equal(3, AdManager.showPerUser);
		Assert.Equal(2, AdManager.step);
		Assert.True(ads.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(Advertisement.isInitialized);
		GameManager.Instance.GoToScene("Arena");
		Program.Run(1);
		Assert.True(cached);
	}

	[Fact]
	public void NetworksAreOrderedPerLocationAndShowInterstitialFallsThroughToTheNextReady()
	{
		AdManager ads = LoadAds();
		Assert.Equal(new[] { "Chartboost", "UnityAds" }, Networks(ads.menuInterstitials));
		Assert.Equal(new[] { "UnityAds", "Chartboost" }, Networks(ads.levelInterstitials));
		ads.CacheInterstitial(AdLocation.Level);
		ads.ShowInterstitial(AdLocation.Level);
		// Unity Ads comes first and is ready: it is shown, Chartboost's ad stays.
		Assert.True(cached);
		Advertisement.isInitialized = false;
		ads.ShowInterstitial(AdLocation.Level);
		Assert.False(cached);
	}
}
