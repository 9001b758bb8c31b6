/*
 * Stand-in for the ad service (not rebuilt): the calls that the game makes to show banners,
 * native and interstitial ads. It shows nothing.
 */
public class AdsManager
{
    public static AdsManager Instance = new AdsManager();
    public static bool isFirstTimeAdsShow;

    public void nativeaddLarge() { }
    public void Nativealargedestroy() { }
    public void HideBanner() { }
    public void ShowBannerAtTop() { }
    public void ShowSmartBannerAtTop() { }
    public void ShowInterstitial() { }
    public void Level_Complete_Ads() { }
    public void Game_Pause_Ads() { }
    public void Quit_Press_Ads() { }
}
