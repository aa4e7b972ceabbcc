/*
 * Button script that opens the shop page for the item kind in m_Type, first pausing play by
 * showing the stop view when the game scene is active.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix]
public class OpenShop : MonoBehaviour {
    public int m_Type = 1;
    // Use this for initialization
    void Start () {
        // The click listener is attached only when AppConst.channel_type is 2; otherwise this
        // script leaves the button inert.
        if(AppConst.channel_type == 2)
        {
            gameObject.GetComponent<Button>().onClick.AddListener(Onclick);
        }
    }

    void Onclick()
    {
        if(Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
        {
            GameViews.Instance.ShowStopView(true);
        }
        // Values 1 to 4 pick the health, find, ice or key shop prefab; other values open no page.
        if (m_Type == 1)
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/healthshop");
        }
        else if (m_Type == 2)
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/findshop");
        }
        else if (m_Type == 3)
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/iceshop");
        }
        else if (m_Type == 4)
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/keyshop");
        }

    }

    // Update is called once per frame
    void Update () {

	}
}
