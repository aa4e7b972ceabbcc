using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAdsButton : MonoBehaviour
{
    public int type;

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            MyDebug.Log("rewarded ad type " + type);
            Advertisement.Show("rewardedVideo");
        });
    }
}
