// Stand-in for the ad and store manager, which can't be had here: it shows no ad and opens no
// store, and prints one line for what was asked.
public static class TsAdsManager
{
	public static void InitializeAdmobInterstitial(){ System.Console.WriteLine("ads: interstitial set up (no ad here)"); }
	public static void ShowUnityAd(){ System.Console.WriteLine("ads: video ad asked for (no ad here)"); }
	public static void ShowChartboost(){ System.Console.WriteLine("ads: interstitial asked for (no ad here)"); }
	public static void RateUs(){ System.Console.WriteLine("store: rating page asked for (no store here)"); }
}
