// Heyzap stand-in (ad service): there are no ads here; each call prints what it would show.
public static class HeyzapAds
{
	public static void showMediationTestSuite()
	{
		System.Console.WriteLine("Ads: mediation test suite");
	}
}

public static class HZBannerAd
{
	public static void show()
	{
		System.Console.WriteLine("Ads: banner shown");
	}

	public static void hide()
	{
		System.Console.WriteLine("Ads: banner hidden");
	}
}
