/*
 * Fills an ad-reward tip panel when it starts: in the GAME scene it pauses the game view, then
 * shows the remaining ad count and the free count for the prop at index m_Type, and gives the ad
 * button a matching type. OcClickBtn lifts the pause again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using XLua;
using Util;

[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag.No)]
public class AdTipViews : MonoBehaviour {

	// 显示剩余广告次数
	public Text NumText;
	public Text m_Nums;
	// 确定显示哪个广告次数type
    public List<GameObject> m_TypeImages;
	public int m_Type;
	public GameObject m_Button;


	private void Start() {
		if (Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME) {
			GameViews.Instance.ShowStopView(true);
		}
			
		NumText.text = ControlsBase<UserBaseInfoControl>.Instance.getAdTime().ToString();

		for (int i = 0; i < m_TypeImages.Count; i++) {
			// Only the image at index m_Type stays active; all others are hidden.
			m_TypeImages[i].SetActive(i == m_Type);
		}

		m_Nums.text = "X" + ControlsBase<UserBaseInfoControl>.Instance.getPropFreeNums()[m_Type];
		// Type 3 maps to button type 5, and every other type moves up by one: 0 gives 1 and 2
		// gives 3.
		if (m_Type == 3) {
			m_Button.GetComponent<UnityAdsButton>().type = 5;
		} else {
			m_Button.GetComponent<UnityAdsButton>().type = m_Type + 1;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void OcClickBtn()
	{
		if (Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
		{
			GameViews.Instance.ShowStopView(false);
		}
	}
}
