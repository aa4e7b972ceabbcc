/*
 * Opens a help dialog for a game element when its button is clicked, but only while tips are
 * enabled in GameSet.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
public class ShowTip : MonoBehaviour
{

    public int m_Type;

    private void Start()
    {
        // The listener is added once in Start, so the object must carry a Button component.
        this.gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        if (!GameSet.m_gameTipState)
            return;

        string path = string.Empty;

        // m_Type 1 to 6 picks the prefab name, and the language code is appended to it, so type 2
        // with language "C" loads Prefab/Tip/colorTipC.
        switch (m_Type)
        {
            case 1:
                path = "healthTip";
                break;
            case 2:
                path = "colorTip";
                break;
            case 3:
                path = "memoryTip";
                break;
            case 4:
                path = "propFindTip";
                break;
            case 5:
                path = "propIceTip";
                break;
            case 6:
                path = "lockTip";
                break;
            default:
                break;
        }

        ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Tip/" + path + ControlsBase<UserBaseInfoControl>.Instance.getLanguage());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
