using UnityEngine;

/// <summary>
/// The store this build is for, and the banner ad, which never shows again once ads are removed.
/// </summary>
public class AD
{
	public static Version adVersion = Version.Default;

	public static void RemoveAD()
	{
		PlayerPrefs.SetInt("RemoveAD", 1);
		HideADBanner();
	}

	public static void HideADBanner()
	{
		HZBannerAd.hide();
	}

	public static void ShowADBanner()
	{
		if (PlayerPrefs.GetInt("RemoveAD", 0) == 0)
		{
			HZBannerAd.show();
		}
	}
}
