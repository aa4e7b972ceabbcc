/*
 * Shows how many keys the player still lacks: the key count required by the current theme's info
 * entry minus the keys already held.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyTipViews : MonoBehaviour {

    public Text m_TipKey;

	void Start () {

		// An empty language setting selects the English sentence; any other value selects the
		// Chinese one with the same count.
		if(ControlsBase<UserBaseInfoControl>.Instance.getLanguage() == string.Empty)
        {
            m_TipKey.text = "You need " + (ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].key - ControlsBase<UserBaseInfoControl>.Instance.getKeyPropNum()) + " more keys";
        }
        else
        {
            m_TipKey.text = "缺少" + (ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].key - ControlsBase<UserBaseInfoControl>.Instance.getKeyPropNum()) + "个钥匙";
        }
	}

	// Update is called once per frame
	void Update () {
		
	}
}
