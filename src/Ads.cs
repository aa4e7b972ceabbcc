/*
 * Thin calls into Unity Ads: the banner shows or hides on placement "banner" and videos use
 * placement "video". ShowAds only logs place and type. isShowAds plays a video only when
 * AppConst.channel_type is 1, so with its initial 2 it does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class SDKShowAds : ControlsBase<SDKShowAds>
{
    public void ShowBanner(bool isShow)
    {
        if (isShow)
        {
            Advertisement.Banner.Show("banner");
        }
        else
        {
            Advertisement.Banner.Hide();
        }
    }

    public void isShowAds(int place)
    {
        if (AppConst.channel_type == 1)
        {
            ShowAds(place, 0);
        }
    }

    public void ShowAds(int place, int type)
    {
        MyDebug.Log("ad place " + place + " type " + type);
        Advertisement.Show("video");
    }
}

public class UnityAdsControl : ControlsBase<UnityAdsControl>
{
    public void showAds()
    {
        Advertisement.Show("video");
    }
}
