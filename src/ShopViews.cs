/*
 * Shows the shop page for one of four item kinds chosen by m_Type, filling quantity labels from a
 * per-kind table, the player's current count and three localized price strings. Purchases use a
 * product id built from the kind and tier. While open, the page stays in BackButtonContrils' list
 * and, in the game scene, keeps the stop view shown; OnClose undoes both. RefreshView closes the
 * page and refreshes item counts for the active scene.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using XLua;
[LuaCallCSharp]
[Hotfix]
public class ShopViews : LuaMonobehaviour
{
    /// <summary>
    /// Quantity per tier, index 0 to 3; InitView indexes these tables by label position, so
    /// m_TextLists may hold at most four labels.
    /// </summary>
    private int[] healthNum = { 2, 12, 40, 70 };
    private int[] findNum = { 1, 12, 40, 70 };
    private int[] iceNum = { 1, 12, 40, 70 };
    private int[] keyNum = { 5, 220, 700, 1300 };
    /// <summary>
    /// Replaced in InitView by the table that matches m_Type.
    /// </summary>
    private int[] nums = new int[0];
    public int m_Type = 1;
    public List<Text> m_TextLists;
    public List<Text> m_PriceLists;
    public Text m_MyText;
    // Use this for initialization
    void Start() {
        BackButtonContrils.m_SecondType.Add(gameObject);
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
        {
            GameViews.Instance.ShowStopView(true);
        }
        InitView();
    }

    private void InitView()
    {
        int myNum = 0;
        if (m_Type == 1)
        {
            myNum =ControlsBase<UserBaseInfoControl>.Instance.getHealthNum();
            nums = healthNum;
        }
        else if(m_Type == 2)
        {
            myNum = ControlsBase<UserBaseInfoControl>.Instance.getFIndPropNum();
            nums = findNum;
        }
        else if (m_Type == 3)
        {
            myNum = ControlsBase<UserBaseInfoControl>.Instance.getIcePropNum();
            nums = iceNum;
        }
        else if (m_Type == 4)
        {
            myNum = ControlsBase<UserBaseInfoControl>.Instance.getKeyPropNum();
            nums = keyNum;
        }
        for (int i = 0; i < m_TextLists.Count; i++)
        {
            m_TextLists[i].text = nums[i].ToString();
        }
        m_MyText.text = myNum.ToString();

        // Only three price labels are filled, from language string ids 56 to 58, so m_PriceLists
        // needs at least three entries.
        m_PriceLists[0].text= ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(56);
        m_PriceLists[1].text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(57);
        m_PriceLists[2].text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(58);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void BuySuccess(int type)
    {
        IStorePay(type);
    }

    /// <summary>
    /// The prefix comes from m_Type and the type argument is appended as the tier: m_Type 4 with
    /// type 2 gives key02.
    /// </summary>
    public void IStorePay(int type)
    {
        string str = string.Empty;
        switch (m_Type)
        {
            case 1: str = "health0";
                break;
            case 2: str = "find0";
                break;
            case 3: str = "ice0";
                break;
            case 4: str = "key0";
                break;
        }
       ControlsBase<PurchaseControl>.Instance.OnPurchaseClicked(str+type);
    }

    public void RefreshView()
    {
        OnClose();
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
        {
            GameViews.Instance.RefreshPropNum();
        }
        // Theme and race scenes refresh both the theme prop counts and the hall key count.
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.THEME || Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.RACE)
        {
            ThemeViews.Instance.RefreshPropNum();
            HallViews.Instance.RefreshKeyNum();
        }
    }

    public void OnClose() {
        BackButtonContrils.m_SecondType.Remove(gameObject);
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME) {
            GameViews.Instance.ShowStopView(false);
        }
    }
}
