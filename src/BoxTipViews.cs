/*
 * Grants key props when a reward box tip opens. The effect object is picked by language, and the
 * play-time records for the current theme, mode and level are looked up. Keys are then awarded
 * from m_times according to the first record's time, so a smaller time earns more keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag.No)]
public class BoxTipViews : LuaMonobehaviour
{
    public Text m_KeyNum;
    public int[] m_times = { 10, 4, 3, 2, 1 };
    public List<GamePlayTime> info;

    public GameObject m_ChineseEffect;
    public GameObject m_EnglishEffect;

    private void Start()
    {
        
		if (ControlsBase<UserBaseInfoControl>.Instance.getLanguage() == "C") {

			m_ChineseEffect.SetActive(true);
			m_EnglishEffect.SetActive(false);
		} else {

			m_ChineseEffect.SetActive(false);
			m_EnglishEffect.SetActive(true);
		}

        // Theme and level are matched one above the current values, while the mode is compared as
        // it is.
        info = ControlsBase<UserBaseInfoControl>.Instance.getGamePlayTimes()
                    .Where(a => a.theme.Equals(ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme() + 1) && a.model.Equals(ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle())
                     && a.level.Equals(ControlsBase<UserBaseInfoControl>.Instance.getCurrentLevel() + 1)).ToList();
        InitViews();
    }

    public void InitViews()
    {
		
        // With no matching record, nothing is shown and no keys are awarded.
        if(info.Count > 0)
        {
            int time = info[0].time;
            
            // Times 1 to 4 index m_times directly, so time 2 gives m_times[1] = 4 keys. Time 5 or
            // more uses the last entry, which is 1 key.
            if (time < 5)
            {
                m_KeyNum.text = "x" + m_times[time - 1];
                ControlsBase<UserBaseInfoControl>.Instance.AddKeyProp(m_times[time - 1]);
            }
            else
            {
                m_KeyNum.text = "x" + m_times[4];
                ControlsBase<UserBaseInfoControl>.Instance.AddKeyProp(m_times[4]);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
