/*
 * Runs the hall screen: it fits the scroll areas to the screen, builds the theme list, unlocks
 * themes with keys and slides the hall, theme and settings panels. Start shows the continue prompt
 * before ReStart. ReStart either returns straight to the theme view after a game, or counts the
 * login, posts the login request and shows ads. The list is rebuilt by InitLayoutGroup, which
 * clears it and calls LoadMenu, whose load callback adds the quick menu and then calls LoadTheme.
 * Game data lives in the UserBaseInfoControl and LocalDataManager singletons, and the login reply
 * stores like counts there and rebuilds the list.
 */
using BestHTTP;
using DG.Tweening;
using Engine;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
public class HallViews : LuaMonobehaviour
{
    public Text m_KeyNum;
    private bool m_timeIsReduce;
    public VerticalLayoutGroup m_ThemeContent;
    public Transform m_SettingTransform;
    private float time = 0;
    static HallViews myInstance;

    public GameObject m_ThemeViews;  //主题界面
    public GameObject m_HallViews;  //大厅界面


    public Transform m_ThemeScroll;//主题滚动物体

    public Transform m_LevelScroll;//关卡滚动物体


    /// <summary>
    /// Quick menu instance, assigned only when the prefab callback in LoadMenu runs;
    /// RefreshQuickMenu reads it, so it is null until that callback has happened.
    /// </summary>
    GameObject m_QuickMenu;
    List<Transform> m_Theme_bg = new List<Transform>();//主题背景集合

    /// <summary>
    /// When true, LoadTheme places theme items directly at x 0; when false they start at x 1090 and
    /// slide in over 0.7 seconds. LockSuceess sets it before rebuilding the list.
    /// </summary>
    public bool isFirstLogin;

    public static HallViews Instance
    {
        get
        {
            // Lazily finds the scene's HallViews and caches it; once the cached component is
            // destroyed, Unity's overloaded null comparison is true, so the next read searches the
            // scene again.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(HallViews)) as HallViews;
            }
            return myInstance;
        }
    }

    void Start()
    {
        // The continue prompt is popped before ReStart builds the hall and sends the login
        // request.
        startContinuSec();
        ReStart();
    }

    public void ReStart()
    {
        // BackButtonContrils.type follows the current screen as this class sets it: 2 for the
        // hall, 3 for the theme view, 4 for settings.
        BackButtonContrils.type = 2;
        // Heights are converted to a 720-wide reference: on a 1080x1920 screen, 1920 * 720 / 1080
        // = 1280, giving 1180 for the theme scroll and 927 for the level scroll.
        m_ThemeScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(720, Screen.height * (720f / Screen.width) - 100);


        m_LevelScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(720, Screen.height * (720f / Screen.width) - 353f);

        InitLayoutGroup();
        RefreshKeyNum();
        // Coming back from a game skips login counting and the request: the transition mask is
        // shown, the theme view jumps to x 0 with a zero-length tween and the theme is started
        // again.
        if (ControlsBase<UserBaseInfoControl>.Instance.getIsGameBack())
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Effect_Seek/Prefab/Change_Mask_Open");
            m_ThemeViews.GetComponent<RectTransform>().DOLocalMoveX(0, 0);
            ThemeViews.Instance.StartTheme();
        }
        else
        {
            startData();
            startLogin();

            // Ads are shown from here only for channel 1.
            if (AppConst.channel_type == 1)
            {
                ControlsBase<SDKShowAds>.Instance.ShowAds(1, 0);
            }

            Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLogin);
        }
        TimeHealth.Instance.CheckData(1);

        m_ThemeScroll.GetComponent<ScrollRect>().onValueChanged.AddListener(ListenerMethod);

    }



    public void ListenerMethod(Vector2 value)
    {

    }
    


    public void startContinuSec()
    {
        // Nothing is offered for resuming when returning from a game.
        if (ControlsBase<UserBaseInfoControl>.Instance.getIsGameBack())
        {
            return;
        }
        // A negative theme in the last play record means there is none, and the check also keeps
        // the progress index non-negative; the prompt appears only when that theme's isComplect is
        // 0.
        if (ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().theme >= 0 && ControlsBase<UserBaseInfoControl>.Instance.geteGameProgress()[ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().theme].isComplect == 0)
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Hall/ContinuTip");
        }


    }

    IEnumerator loadContinu()
    {
        yield return null;
    }

    /// <summary>
    /// Shape of the login reply; only likeInfo is read, in startLogin.
    /// </summary>
    public class HttpLoginHead
    {
        public int cmd;
        public int randomtheme;
        public GoodDefine[] likeInfo;
    }

    public void startLogin()
    {
        // Posts a JSON body carrying command 2001, the device identifier and the app key; the
        // reply is handled in this callback.
        HTTPRequest request = new HTTPRequest(new Uri(AppConst.CheckUpdate_Url), HTTPMethods.Post, (req, response) =>
        {
            // The this != null check uses Unity's overloaded equality, so a reply arriving after
            // this component is destroyed does nothing; replies with any status other than 200 are
            // ignored as well.
            if (this != null && response != null && response.StatusCode == 200)
            {
                // The reply text passes through TextUtil.DataToData before JSON parsing; the like
                // list replaces the stored one, and the rebuild lets the like icons and counts,
                // hidden while the list was empty, be drawn.
                ControlsBase<UserBaseInfoControl>.Instance.setLikeInfo(new List<GoodDefine>(JsonUtility.FromJson<HttpLoginHead>(TextUtil.DataToData(response.DataAsText)).likeInfo));
                InitLayoutGroup();
                // If the theme view is already open, its introduction is refreshed as well.
                if (ThemeViews.Instance.m_IsThemeView)
                {
                    ThemeViews.Instance.Introduce();
                }
            }
        });
        request.RawData = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(new ThemeViews.HttpLikeStatu { cmd = "2001", machineCode = SystemInfo.deviceUniqueIdentifier, appKey = AppConst.appKey }));
        request.SetHeader("Content-Type", "application/json");
        request.Send();
    }

    public void startData()
    {
        // The counter only grows, so each equality branch below runs at most once. The first call
        // reads 1 and seeds the records. The third call reaches 3, shows the notification prompt
        // and leaves 4. Later calls go 5, 6, 7, and the 7 is bumped to 8.
        Util.Singleton<LocalDataManager>.Instance.setIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM, Util.Singleton<LocalDataManager>.Instance.getIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM) + 1);
        // The first login seeds one zero-time record for every level of every theme and model,
        // then saves them.
        if (Util.Singleton<LocalDataManager>.Instance.getIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM) == 1)
        {
            List<GamePlayTime> lastgame = new List<GamePlayTime>();

            for (int theme = 0; theme < ControlsBase<UserBaseInfoControl>.Instance.getInfoData().Count; theme++)
            {
                // i selects the model: 0 common, 1 color, 2 memory. Stored theme, model and level
                // are 1-based; a first theme with common 2, color 1, memory 0 yields (1,1,1),
                // (1,1,2) and (1,2,1).
                for (int i = 0; i < 3; i++)
                {
                    int levelCount = 0;
                    if (i == 0)
                    {
                        levelCount = ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[theme].common;
                    }
                    else if (i == 1)
                    {
                        levelCount = ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[theme].color;
                    }
                    else if (i == 2)
                    {
                        levelCount = ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[theme].memory;
                    }
                    for (int l = 0; l < levelCount; l++)
                    {
                        GamePlayTime gptime = new GamePlayTime();
                        gptime.theme = theme + 1;
                        gptime.model = i + 1;
                        gptime.level = l + 1;
                        gptime.time = 0;
                        lastgame.Add(gptime);
                    }
                }
            }
            ControlsBase<UserBaseInfoControl>.Instance.setGamePalyTimes(lastgame);
            Util.Singleton<SaveDataManager>.Instance.SavaGamePlayTime();

        }

        if (Util.Singleton<LocalDataManager>.Instance.getIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM) == 3)
        {
            // Each delegate stores its own value of the notification flag, true in the first and
            // false in the second.
            ControlsBase<PopDialogControl>.Instance.popTipsDialog(ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(55),
          delegate ()
          {
              Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_NOTIFICATION, true);
          },
          delegate ()
          {
              Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_NOTIFICATION, false);
          }

          );
            Util.Singleton<LocalDataManager>.Instance.setIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM, Util.Singleton<LocalDataManager>.Instance.getIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM) + 1);
        }

        if (Util.Singleton<LocalDataManager>.Instance.getIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM) == 7)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {

            }
            Util.Singleton<LocalDataManager>.Instance.setIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM, Util.Singleton<LocalDataManager>.Instance.getIntValue(LocalDataDefine.LOCAL_KEY_LOGINNUM) + 1);
        }
    }


    public void InitLayoutGroup()
    {
        // GetComponentsInChildren also returns the content's own RectTransform, which the name
        // check keeps; every other RectTransform under it, the quick menu and theme rows included,
        // is destroyed before LoadMenu rebuilds.
        RectTransform[] rectTransarr = m_ThemeContent.GetComponentsInChildren<RectTransform>();
        for (int i = 0; i < rectTransarr.Length; i++)
        {
            if (rectTransarr[i].name != "Theme_Content")
            {
                Destroy(rectTransarr[i].gameObject);
            }
        }
        LoadMenu();
    }


    #region 主题视图加载
    public void LoadTheme()
    {
        // Row containers are created and parented in data order inside this loop, so rows keep
        // this order whatever order the item prefab loads complete in.
        for (int i = 0; i < ControlsBase<UserBaseInfoControl>.Instance.getInfoData().Count; i++)
        {
            GameObject goView = Instantiate(ResourcesLoad.Load("Prefab/Hall/theme_bg"), Vector3.zero, Quaternion.identity) as GameObject;
            goView.SetActive(true);
            goView.transform.SetParent(m_ThemeContent.transform, false);

            // The rankid of row i picks which theme the row shows, turned into the 0-based index
            // used for every lookup below.
            int thisTheme = ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[i].rankid - 1;
            // Progress compares level totals: info counts 10, 10, 10 give 29, local counts 1, 1, 1
            // give 2, so the bar fills to 2/29, about 0.069, and the text reads 7.
            float denominator = ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[thisTheme].color + ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[thisTheme].common + ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[thisTheme].memory - 1;
            float numerator = ControlsBase<UserBaseInfoControl>.Instance.getLocalInfoData()[thisTheme].color + ControlsBase<UserBaseInfoControl>.Instance.getLocalInfoData()[thisTheme].common + ControlsBase<UserBaseInfoControl>.Instance.getLocalInfoData()[thisTheme].memory - 1;
           
            // thisTheme, goView, numerator and denominator are declared inside the loop body, so
            // each load callback and click handler captures its own row's values.
            PrefabLoader.LoadPrefab("Prefab/Theme/"+ (thisTheme+1)+"/theme_item_"+ (thisTheme + 1), delegate (UnityEngine.Object obj, object data)
            {
                GameObject itemView = Instantiate(obj) as GameObject;
                itemView.transform.localRotation = Quaternion.identity;
                itemView.transform.localScale = Vector3.one;

                // Rebuilds after an unlock show the items in place; other builds slide them in
                // from the right.
                if (isFirstLogin)
                {
                    itemView.transform.localPosition = new Vector3(0, 165, 0);
                    itemView.transform.SetParent(goView.transform, false);
                }
                else
                {
					itemView.transform.localPosition = new Vector3(1090, 165, 0);
					itemView.transform.SetParent(goView.transform, false);
					itemView.transform.DOLocalMoveX(0, 0.7f);
				}
                // The item, its pic, go and lockBtn children, and the lock overlay while locked
                // all route to ClickThem, which chooses between opening the theme and the unlock
                // flow.
                itemView.GetComponent<Button>().onClick.AddListener(() => { this.ClickThem(thisTheme); });

                Transform[] itemListView = itemView.transform.GetComponentsInChildren<Transform>();

                foreach (Transform trans in itemListView)
                {
                    // Children are matched by name; any other name is left untouched.
                    switch (trans.name)
                    {
                        case "pic":
                            trans.GetComponent<Button>().onClick.AddListener(() => { this.ClickThem(thisTheme); });
                            break;
                        case "tip":
                            break;
                        case "muzhihui":
                            // Without like info, before the login reply or with an empty list,
                            // both like icons and the count are hidden; otherwise status 0 shows
                            // muzhihui and status 1 shows muzhihong.
                            if (ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo() != null && ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo().Count > 0)
                            {
                                if (ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo()[thisTheme].status == 0)
                                {
                                    trans.gameObject.SetActive(true);
                                }
                                else
                                {
                                    trans.gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                trans.gameObject.SetActive(false);
                            }
                            break;
                        case "muzhihong":
                            if (ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo() != null && ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo().Count > 0)
                            {
                                if (ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo()[thisTheme].status == 1)
                                {
                                    trans.gameObject.SetActive(true);
                                }
                                else
                                {
                                    trans.gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                trans.gameObject.SetActive(false);
                            }
                            break;
                        case "Text":
                            if (ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo() != null && ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo().Count > 0)
                            {
                                trans.gameObject.GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo()[thisTheme].num.ToString();
                            }
                            else
                            {
                                trans.gameObject.SetActive(false);
                            }
                            break;
                        case "name":
                            trans.gameObject.GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[thisTheme].nameid);
                            break;
                        case "zuozhe":
                            trans.gameObject.GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[thisTheme].authorId);
                            break;
                        case "progress":
                            // The zero-length interval defers the 1-second fill tween until the
                            // sequence's callback runs.
                            DOTween.Sequence().AppendInterval(0).AppendCallback(() =>
                            {
                                trans.gameObject.GetComponent<Image>().DOFillAmount(numerator / denominator, 1);
                            });
                            break;
                        case "progressText":
                            TextProgress tp = trans.gameObject.GetComponent<TextProgress>();
                            tp.m_ProgressText = (int)Math.Round((numerator / denominator) * 100);
                            break;
                        case "go":
                            trans.GetComponent<Button>().onClick.AddListener(() => { this.ClickThem(thisTheme); });
                            break;
                        case "lock":
                            // isLock equal to 0 means the theme is still locked; LockSuceess sets
                            // it to 1.
                            bool isLock = ControlsBase<UserBaseInfoControl>.Instance.geteGameProgress()[thisTheme].isLock == 0;
                            trans.gameObject.SetActive(isLock);
                            if (isLock)
                            {
                                // A Button is added to the overlay so taps on a locked row still
                                // reach ClickThem.
                                trans.gameObject.AddComponent<Button>().onClick.AddListener(() => { this.ClickThem(thisTheme); });
                            }
                            break;
                        case "lockBtn":
                            trans.GetComponent<Button>().onClick.AddListener(() => { this.ClickThem(thisTheme); });
                            break;
                    }
                }
                MyDebug.Log("Time2:" + TimeUtil.GetTimeStamp());
            }, goView.transform);
        }
    }

    #endregion

    #region 快捷模式加载

    public void LoadMenu()
    {

        // Themes are loaded only from this callback, so the quick menu is parented to the content
        // before any theme row is added.
        PrefabLoader.LoadPrefab("Prefab/Ui/Hall/QuickMenu", delegate (UnityEngine.Object obj, object data)
        {
            GameObject gocView = Instantiate(obj) as GameObject;
            gocView.transform.localRotation = Quaternion.identity;
            gocView.transform.localScale = Vector3.one;
            gocView.transform.localPosition = new Vector3(0, 0, 0);
            gocView.transform.SetParent(m_ThemeContent.transform, false);
            m_QuickMenu = gocView;

            LoadTheme();
        });
    }


    public void RefreshQuickMenu()
    {
        // FREEADS counts as true when unset; only a stored false hides the quick start button.
        if (!Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_FREEADS, true))
        {
            m_QuickMenu.transform.Find("MenuItem").Find("QuickStarBtn").gameObject.SetActive(false);
        }
    }

    public void CallBackLoadMenu(UnityEngine.Object obj, object data)
    {

    }

    #endregion

    #region 主题
    public void ClickThem(int theme)
    {
        // The current theme is recorded even when it turns out to be locked.
        ControlsBase<UserBaseInfoControl>.Instance.setCurrentTheme(theme);
        bool isLock = ControlsBase<UserBaseInfoControl>.Instance.geteGameProgress()[theme].isLock == 0;
        // Locked themes go to the key check instead of opening.
        if (isLock)
        {
            lockKey(theme);
            return;
        }
        BackButtonContrils.type = 3;
        // Opening a theme always starts in the common model.
        ThemeViews.Instance.setModel(GameModleType.MODLE_COMMON);
        ThemeViews.Instance.StartTheme();
        HallThemeMove(1);
        ThemeViews.Instance.m_IsThemeView = true;
    }
    #endregion
    #region 锁
    public void lockKey(int theme)
    {
        // Keys suffice when the theme's cost is at most the owned count: the chosen theme is
        // stored and the unlock dialog opens; otherwise the key tip opens.
        if (ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[theme].key <= ControlsBase<UserBaseInfoControl>.Instance.getKeyPropNum())
        {
            ControlsBase<UserBaseInfoControl>.Instance.setLockChooseTheme(theme);
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Key/LockViews");

        }
        else
        {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Tip/KeyTip");
        }

    }

    public void LockSuceess(int theme)
    {
        // The cost is deducted as a negative amount: a cost of 3 with 5 keys leaves 2, which the
        // label then shows.
        ControlsBase<UserBaseInfoControl>.Instance.AddKeyProp(-(ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[theme].key));
        m_KeyNum.text = ControlsBase<UserBaseInfoControl>.Instance.getKeyPropNum().ToString();
        // Marked unlocked and saved before the rebuild, so the new list draws the theme without
        // its lock overlay.
        ControlsBase<UserBaseInfoControl>.Instance.geteGameProgress()[theme].isLock = 1;
        Util.Singleton<SaveDataManager>.Instance.SaveGameProgress();
        // Set before InitLayoutGroup so the rebuilt rows appear in place instead of sliding in.
        isFirstLogin = true;
        InitLayoutGroup();
        ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Key/LockSuceess");
        // The rating flag, true when unset, is turned off after an unlock.
        if (Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_PINGFEN, true))
        {
            Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_PINGFEN, false);
        }
        // Both analytics calls report the theme's key cost.
        Umeng.GA.Use("key", ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[theme].key, 0);

        Firebase.Analytics.FirebaseAnalytics.LogEvent(
        Firebase.Analytics.FirebaseAnalytics.EventSpendVirtualCurrency,
        new Firebase.Analytics.Parameter[]{
		new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterItemName, "Seek"),
		new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterVirtualCurrencyName, "key"),
		new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterValue, ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[theme].key)}
        );
    }
    #endregion
    #region 商店
    public void BackHall()
    {
        BackButtonContrils.type = 2;
        // The theme-view flag is cleared before sliding back, so a later login reply no longer
        // refreshes the introduction.
        ThemeViews.Instance.m_IsThemeView = false;
        ThemeViews.Instance.isMoveing = false;
        HallThemeMove(2);
        ControlsBase<SDKShowAds>.Instance.isShowAds(6);
    }

    public void ClickShop()
    {
        ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/shop");
    }
    public void ClickAbout()
    {
        ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/About/About");
    }
    #endregion
    #region 设置
    public void OpenSetting()
    {
        BackButtonContrils.type = 4;
        HallThemeMove(3);
        // The background is shown here and hidden again by HallThemeMove(4).
        m_SettingTransform.Find("bigbg").gameObject.SetActive(true);
    }

    public void CloseSetting()
    {
        BackButtonContrils.type = 2;
        // The hall slides back here, because HallThemeMove(4) only moves the settings panel out.
        m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(0, 0.6f).SetEase(Ease.OutQuart);
        HallThemeMove(4);
    }
    #endregion

    public void RefreshKeyNum()
    {
        // Concatenating an empty string turns the key count into text.
        m_KeyNum.text = ControlsBase<UserBaseInfoControl>.Instance.getKeyPropNum() + "";
    }
    /// <summary>
    /// 启动提示活动
    /// </summary>
    public void StartUpdateTip()
    {
        ControlsBase<PopDialogControl>.Instance.OpenSecPrefab("Prefab/Ui/Update/UpdateTip");
    }


    /// <summary>
    /// 大厅主题移动
    /// </summary>
    /// <param name="type">1、主题，2、大厅滑动，3、设置，4：设置返回</param>
    public void HallThemeMove(int type)
    {

        // Case 1 pushes the hall to -180 while the theme view slides to -1; case 2 returns the
        // hall to 0 and parks the theme view at 720, one reference width to the right; case 3
        // shifts the hall right and brings settings to -650; case 4 sends settings to -852. Other
        // values do nothing.
        switch (type)
        {
            case 1:
                m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(-180, 0.4f);
                m_ThemeViews.GetComponent<RectTransform>().DOLocalMoveX(-1, 0.4f);
                break;
            case 2:
                m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(0, 0.4f);
                m_ThemeViews.GetComponent<RectTransform>().DOLocalMoveX(720f, 0.4f);
                break;
            case 3:
                m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(180, 0.6f).SetEase(Ease.OutQuart);
                m_SettingTransform.transform.DOLocalMoveX(-650, 0.6f).SetEase(Ease.OutQuart);
                break;
            case 4:
                m_SettingTransform.transform.DOLocalMoveX(-852, 0.6f).SetEase(Ease.OutQuart);
                m_SettingTransform.Find("bigbg").gameObject.SetActive(false);
                break;
        }
    }


}
