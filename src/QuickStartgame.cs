/*
 * Hides its button on channel 1 or when the ad-free flag is false, and on channel 2 opens the ad
 * removal dialog when clicked.
 */
using UnityEngine;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
public class QuickStartgame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (AppConst.channel_type == 1)
        {
            this.gameObject.SetActive(false);
        }
        else if (!Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_FREEADS, true))
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        // Clicks do nothing on channels other than 2.
        if (AppConst.channel_type == 2)
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Guild/AdRemove");
        }
    }
}
