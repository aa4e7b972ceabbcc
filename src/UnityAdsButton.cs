/*
 * On a click, a rewarded video plays only while the stored ad allowance (default 5) is positive.
 * Only a Finished result spends one allowance and grants that kind's free amount.
 */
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
            if (ControlsBase<UserBaseInfoControl>.Instance.getAdTime() <= 0)
            {
                return;
            }
            MyDebug.Log("rewarded ad type " + type);
            Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = OnAdResult });
        });
    }

    private void OnAdResult(ShowResult result)
    {
        if (result != ShowResult.Finished)
        {
            return;
        }
        UserBaseInfoControl user = ControlsBase<UserBaseInfoControl>.Instance;
        // Types 1 to 3 map to health, find and ice. Types 4 and 5 both map to key, so type 5
        // grants getPropFreeNums()[3] = 5 keys.
        int kind = type == 5 ? 3 : type - 1;
        Util.Singleton<LocalDataManager>.Instance.setIntValue(LocalDataDefine.LOCAL_KEY_ADTIME, user.getAdTime() - 1);
        ControlsBase<PurchaseControl>.Instance.Grant(kind, user.getPropFreeNums()[kind]);
    }
}
