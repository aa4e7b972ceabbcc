using System;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using DG.Tweening;
using Engine;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class ThemeViews : LuaMonobehaviour {
    public class HttpLikeStatu {
        public string cmd;
        public String themeid;
        public String machineCode;
        public int status;
        public String appKey;
        public String sign;
    }

    public class HttpChangeStatu {
        public int cmd;
        public int themeid;
        public int status;
    }

    public VerticalLayoutGroup m_LevelContent;
    private int levelLayoutNum;
    private int m_Model;
    public GameObject m_NormalBtn;
    public GameObject m_MemoryBtn;
    public GameObject m_ColorBtn;
    private InfoDefine m_ThisThemeInfo;
    public Text m_FindPropNum;
    public Text m_IcePropNum;
    public bool m_IsThemeView;
    public Transform m_Introduce;
    private Dictionary<int, GameObject> m_GameObjectDir = new Dictionary<int, GameObject>();
    private bool m_IsClickGood;
    public GameObject m_ZanEffect;

    public ThemeViews() {
        m_Model = GameModleType.MODLE_COMMON;
    }

    private static ThemeViews myInstance;

    public static ThemeViews Instance {
        get {
            if (myInstance == null) {
                myInstance = FindObjectOfType(typeof (ThemeViews)) as ThemeViews;
            }
            return myInstance;
        }
    }

    private void Start() {
    }

    public void StartTheme() {
        ControlsBase<SDKShowAds>.Instance.isShowAds(7);
        BackButtonContrils.type = 3;
        m_ThisThemeInfo = ControlsBase<UserBaseInfoControl>.Instance.getLocalInfoData()[
            ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()];
        if (ControlsBase<UserBaseInfoControl>.Instance.getIsGameBack()) {
            m_Model = ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle();
            ControlsBase<UserBaseInfoControl>.Instance.setIsGameBack(false);
        }

        // 初始位置设置为零
        m_LevelContent.transform.localPosition = new Vector3(0, 0, 0);
        m_LevelContent.transform.parent.GetComponent<ScrollRect>().vertical = true;
        RefreshPropNum();
        InitModelBtn();
        LevelLayoutGrounp(m_Model);
        m_IsThemeView = true;
        Introduce();
        m_IsClickGood = false;
        double X = 24;
        var Y = 0.2899*X*X*X*X - 6.475*X*X*X + 95.823*X*X + 116.41*X + 1628.2;
        MyDebug.Log("Y==========" + Y);
    }

    public void Introduce() {
        m_Introduce.Find("Title").GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(
            ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[
                ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].nameid);
        m_Introduce.Find("IntroduceContent").GetComponent<Text>().text =
            ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(
                ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[
                    ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].contextid);
        m_Introduce.Find("author").GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(
            ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[
                ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].authorId);
        if (ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo() != null &&
            ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo().Count > 0) {
            if (
                ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo()[
                    ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].status == 0)
            {
                m_Introduce.Find("muzhihui").gameObject.SetActive(true);
                m_Introduce.Find("muzhihong").gameObject.SetActive(false);
            } else {
                m_Introduce.Find("muzhihui").gameObject.SetActive(false);
                m_Introduce.Find("muzhihong").gameObject.SetActive(true);
            }
            m_Introduce.Find("Text").GetComponent<Text>().text =
                ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo()[
                    ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].num.ToString();
        }
        else
        {
            m_Introduce.Find("muzhihui").gameObject.SetActive(false);
            m_Introduce.Find("muzhihong").gameObject.SetActive(false);
            m_Introduce.Find("Text").GetComponent<Text>().text = string.Empty;
        }

    }

    public void onClickGoode(int status) {
        if (m_IsClickGood) {
            return;
        }

        if (Application.internetReachability == NetworkReachability.NotReachable) {
            return;
        }
        m_IsClickGood = true;
        HTTPRequest request = new HTTPRequest(
            new Uri(AppConst.CheckUpdate_Url),
            HTTPMethods.Post, OnRequestFinished);
        HttpLikeStatu likeStatu = new HttpLikeStatu {
            cmd = "2002",
            themeid = (ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme() + 1) + "",
            machineCode = SystemInfo.deviceUniqueIdentifier,
            appKey = AppConst.appKey,
            status = status,
            sign =
                SystemManager.EncryptByMD5(
                    "appKey=" + AppConst.appKey + "&" + "cmd=2002" + "&" + "machineCode="
                    + SystemInfo.deviceUniqueIdentifier + "&" + "status=" + (status) + "&" + "themeid="
                    + (ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme() + 1) + "" +
                    "YOUR_SIGN_KEY").ToUpper()
        };
        request.RawData = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(likeStatu));
        request.SetHeader("Content-Type", "application/json");
        request.Send();
    }

    private void OnRequestFinished(HTTPRequest request, HTTPResponse response) {
        m_IsClickGood = false;
        if (response != null && response.StatusCode == 200) {
            HttpChangeStatu statu = JsonUtility.FromJson<HttpChangeStatu>(TextUtil.DataToData(response.DataAsText));
            if (statu.cmd == 2002 && (statu.themeid == ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme() + 1)) {
                if (statu.status == 0) {
                    m_Introduce.Find("muzhihui").gameObject.SetActive(true);
                    m_Introduce.Find("muzhihong").gameObject.SetActive(false);
                } else {
                    m_Introduce.Find("muzhihui").gameObject.SetActive(false);
                    m_Introduce.Find("muzhihong").gameObject.SetActive(true);
                    playZanEffect();
                }
                ControlsBase<UserBaseInfoControl>.Instance.setLikeInfoStatus(ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme(), statu.status);
                ControlsBase<UserBaseInfoControl>.Instance.setLikeInfonum(ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme(), statu.status);
                m_Introduce.Find("Text").GetComponent<Text>().text =
               ControlsBase<UserBaseInfoControl>.Instance.getLikeInfo()[
                   ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].num.ToString();
                HallViews.Instance.InitLayoutGroup();
            }
        }
    }

    public void playZanEffect() {
        m_ZanEffect.SetActive(true);
        m_ZanEffect.transform.DOLocalMoveY(96, 0.5f);
        m_ZanEffect.GetComponent<Text>().DOFade(0.7f, 0.5f).OnComplete(() => {
            m_ZanEffect.SetActive(false);
            m_ZanEffect.transform.DOLocalMoveY(76f, 0);
        });
    }

    private void InitModelBtn() {
        m_NormalBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Checked);
        if (m_ThisThemeInfo.memory > 0) {
            m_MemoryBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal_On);
        } else {
            m_MemoryBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal);
        }
        if (m_ThisThemeInfo.color > 0) {
            m_ColorBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal_On);
        } else {
            m_ColorBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal);
        }
    }

    public void LevelLayoutGrounp(int type) {
        RectTransform[] childrenTransforms = m_LevelContent.GetComponentsInChildren<RectTransform>();
        foreach (RectTransform childs in childrenTransforms) {
            if (childs.name != "LevleContent") {
                Destroy(childs.gameObject);
            }
        }
        LoadThemeInfo();
        currentNum = 0;
        int maxLevelNum = 0;
        int levelUnlockNum = 0;
        var themeInfo = ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()];
        String type_str = "common";
        if (type == GameModleType.MODLE_COMMON) {
            maxLevelNum = themeInfo.common;
            levelUnlockNum = m_ThisThemeInfo.common;
            type_str = "common";
        } else if (type == GameModleType.MODLE_COLOR) {
            maxLevelNum = themeInfo.color;
            levelUnlockNum = m_ThisThemeInfo.color;
            type_str = "color";
        } else if (type == GameModleType.MODLE_MEMORY) {
            maxLevelNum = themeInfo.memory;
            levelUnlockNum = m_ThisThemeInfo.memory;
            type_str = "memory";
        }
        m_GameObjectDir.Clear();
        LoadLevleItem(maxLevelNum, type_str, levelUnlockNum);
        ChanggeModelBtn(type);
    }

    private void LoadLevleItem(int num, String str, int unlockNum) {
        if (currentNum >= num) {
            return;
        }
        PrefabLoader.LoadPrefab("Prefab/Theme/" + (ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme() + 1) + "/" + str + "/Levle_item_" + (currentNum + 1), (o, data) => {
            var levleItemObj = (GameObject)Instantiate(o);
            levleItemObj.transform.localRotation = Quaternion.identity;
            levleItemObj.transform.localScale = Vector3.one;
            levleItemObj.transform.localPosition = new Vector3(0, 0, 0);
            var cur = currentNum;
            m_GameObjectDir.Add(cur, levleItemObj);
            levleItemObj.transform.SetParent(m_LevelContent.transform, false);
            Transform[] childrenTransforms =
                levleItemObj.transform.GetComponentsInChildren<Transform>();
            foreach (Transform childs in childrenTransforms) {
                switch (childs.name) {
                    case "bg":
                        if (cur < unlockNum) {
                            childs.GetComponent<Button>().onClick.AddListener(() => {
                                ClickLevle(m_Model, cur);
                            });
                        }
                        break;
                    case "num":
                        childs.GetComponent<Text>().text = (cur + 1) + ".";
                        break;
                    case "meng":
                        if (cur >= unlockNum) {
                            childs.gameObject.SetActive(true);
                            childs.gameObject.AddComponent<Button>().onClick.AddListener(() => {
                                LockTip(cur);
                            });
                        } else {
                            childs.gameObject.SetActive(false);
                        }
                        break;
                    case "play":
                        if (cur >= unlockNum) {
                            childs.gameObject.SetActive(false);
                        } else {
                            childs.gameObject.SetActive(true);
                            childs.GetComponent<Button>().onClick.AddListener(() => {
                                ClickLevle(m_Model, cur);
                            });
                        }
                        break;
                    case "lock":
                        if (cur < unlockNum) {
                            childs.gameObject.SetActive(false);
                        } else {
                            childs.gameObject.AddComponent<Button>().onClick.AddListener(() => {
                                LockTip(cur);
                            });
                        }
                        break;
                    case "startBtn":
                        if (cur >= unlockNum) {
                        } else {
                            childs.GetComponent<Button>().onClick.AddListener(() => {
                                ClickLevle(m_Model, cur);
                            });
                        }
                        break;
                }
            }
            currentNum++;
            LoadLevleItem(num, str, unlockNum);
        }, null);
    }

    // 未解锁关卡，屏蔽操作
    public void LockTip(int level) {
        if (!GameSet.m_gameTipState) {
            return;
        }
        GameObject SecondUI = GameObject.Find("Second_UI");
        if (SecondUI != null) {
            GameObject prefab =
                Instantiate(ResourcesLoad.Load("Prefab/Tip/lockTip" + ControlsBase<UserBaseInfoControl>.Instance.getLanguage()), Vector3.zero, Quaternion.identity) as
                    GameObject;
            SecondUI.SetActive(true);
            prefab.SetActive(true);
            var ts = -UnityEngine.Screen.height * (720f / UnityEngine.Screen.width) - 385.0f - 222 * (level - 1);
            var vec = m_LevelContent.GetComponent<RectTransform>().localPosition;
            float h = ts + vec.y;
            prefab.transform.Find("Image").localPosition = new Vector3(0, h, 0);
            prefab.transform.SetParent(SecondUI.transform, false);
        }
    }

    public void LoadGameObject() {
        if (m_GameObjectDir.Count <= 0) {
            return;
        }
        Dictionary<int, GameObject> dict =
            m_GameObjectDir.OrderBy(o => o.Key).ToDictionary(p => p.Key, p => p.Value);
        for (int i = 0; i < dict.Count; i++) {
            MyDebug.Log("y:" + i);
            dict[i].transform.SetParent(m_LevelContent.transform, false);
        }

    }

    public void LoadThemeInfo() {
        GameObject chooseGameObj =
            Instantiate(ResourcesLoad.Load("Prefab/Theme/Choose"), Vector3.zero, Quaternion.identity) as GameObject;
        chooseGameObj.transform.SetParent(m_LevelContent.transform, false);
        m_NormalBtn = chooseGameObj.transform.Find("ChooseContent").Find("normal").gameObject;
        m_MemoryBtn = chooseGameObj.transform.Find("ChooseContent").Find("memory").gameObject;
        m_ColorBtn = chooseGameObj.transform.Find("ChooseContent").Find("color").gameObject;
        m_NormalBtn.GetComponent<Button>().onClick.AddListener(() => {
            clickChanggeModelBtn(GameModleType.MODLE_COMMON);
        });
        m_ColorBtn.GetComponent<Button>().onClick.AddListener(() => {
            clickChanggeModelBtn(GameModleType.MODLE_COLOR);
        });
        m_MemoryBtn.GetComponent<Button>().onClick.AddListener(() => {
            clickChanggeModelBtn(GameModleType.MODLE_MEMORY);
        });
    }

    public void clickChanggeModelBtn(int model) {
        if ((model == GameModleType.MODLE_COLOR && m_ThisThemeInfo.color <= 0) ||
            (model == GameModleType.MODLE_MEMORY && m_ThisThemeInfo.memory <= 0)) {
                if (!GameSet.m_gameTipState) {
                    return;
                }
                if (model == GameModleType.MODLE_COLOR) {
                    ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Tip/colorTip" + ControlsBase<UserBaseInfoControl>.Instance.getLanguage());
                }
                if (model == GameModleType.MODLE_MEMORY) {
                    ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Tip/memoryTip" + ControlsBase<UserBaseInfoControl>.Instance.getLanguage());
                }
                return;
            }
        if ((Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_COLOR, true) && model == GameModleType.MODLE_COLOR)) {
            Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_COLOR, false);
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Guild/colorGuildTip");
        }
        if ((Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_MEMORY, true) && model == GameModleType.MODLE_MEMORY)) {
            Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_MEMORY, false);
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Guild/memoryGuildTip");
        }
        m_Model = model;
        LevelLayoutGrounp(model);
    }

    public void ChanggeModelBtn(int type) {
        if ((type == GameModleType.MODLE_COLOR && m_ThisThemeInfo.color <= 0) ||
            (type == GameModleType.MODLE_MEMORY && m_ThisThemeInfo.memory <= 0)) {
                return;
            }
        if (m_ThisThemeInfo.memory <= 0) {
            m_MemoryBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal);
        } else {
            m_MemoryBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal_On);
        }
        if (m_ThisThemeInfo.color <= 0) {
            m_ColorBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal);
        } else {
            m_ColorBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal_On);
        }
        if (type == GameModleType.MODLE_COMMON) {
            m_NormalBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Checked);
        }

        if (type == GameModleType.MODLE_MEMORY) {
            m_NormalBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal_On);
            if (m_ThisThemeInfo.memory <= 0) {
                m_MemoryBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal);
            } else {
                m_MemoryBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Checked);
            }
        }
        if (type == GameModleType.MODLE_COLOR) {
            m_NormalBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal_On);
            if (m_ThisThemeInfo.color <= 0) {
                m_ColorBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Normal);
            } else {
                m_ColorBtn.GetComponent<ModleBtnType>().RefreshState(ModleBtnType.ModleBtnStatus.ModleBtnStatus_Checked);
            }
        }
    }

    private int currentNum;

    void Update() {
        if (!m_IsThemeView) {
            return;
        }
        if (UnityEngine.Input.touchCount == 1) { // 这里先做单点处理
            if (UnityEngine.Input.touches[0].phase == TouchPhase.Began) {
                m_BeganPt = UnityEngine.Input.touches[0].position;
                float realValue = UnityEngine.Input.touches[0].position.x * (720f / UnityEngine.Screen.width);
                if (realValue <= 120f) {
                    isMoveing = true;
                } else {
                    isMoveing = false;
                }
            } else if (UnityEngine.Input.touches[0].phase == TouchPhase.Moved && isMoveing) {
                m_LevelContent.transform.parent.GetComponent<ScrollRect>().vertical = false;
                float realValue = UnityEngine.Input.touches[0].position.x * (720f / UnityEngine.Screen.width);
                HallViews.Instance.m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(-180 + realValue / 4f, 0.1f);
                HallViews.Instance.m_ThemeViews.GetComponent<RectTransform>().DOLocalMoveX(realValue, 0.1f);
            } else if (UnityEngine.Input.touches[0].phase == TouchPhase.Ended && isMoveing) {
                m_EndedPt = UnityEngine.Input.touches[0].position;
                float X = m_EndedPt.x - m_BeganPt.x;
                if (X < 1) {
                    HallViews.Instance.m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(-180, 0.15f);
                    HallViews.Instance.m_ThemeViews.GetComponent<RectTransform>().DOLocalMoveX(0, 0.15f);
                    m_IsThemeView = true;
                    m_LevelContent.transform.parent.GetComponent<ScrollRect>().vertical = true;
                    return;
                }
                float realValue = UnityEngine.Input.touches[0].position.x * (720f / UnityEngine.Screen.width);
                if (realValue > 360) {
                    HallViews.Instance.m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(0, 0.15f);
                    HallViews.Instance.m_ThemeViews.GetComponent<RectTransform>().DOLocalMoveX(720, 0.15f).OnComplete(() => {
                            m_LevelContent.transform.parent.GetComponent<ScrollRect>().vertical = true;
                        });
                    m_IsThemeView = false;
                } else {
                    HallViews.Instance.m_HallViews.GetComponent<RectTransform>().DOLocalMoveX(-180, 0.15f);
                    HallViews.Instance.m_ThemeViews.GetComponent<RectTransform>().DOLocalMoveX(0, 0.15f).OnComplete(() =>{
                        m_LevelContent.transform.parent.GetComponent<ScrollRect>().vertical = true;
                    });
                    m_IsThemeView = true;
                }
                isMoveing = false;
                m_LevelContent.transform.parent.GetComponent<ScrollRect>().vertical = true;
            }
        }
    }

    private void ClickLevle(int model, int level) {
        if (!ControlsBase<UserBaseInfoControl>.Instance.HealthIsEnough()) {
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/healthshop");
            return;
        }
        if (!m_IsClick) {
            m_IsClick = true;
            ControlsBase<UserBaseInfoControl>.Instance.setCurrentModle(model);
            ControlsBase<UserBaseInfoControl>.Instance.setCurrentLevel(level);
            ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Effect_Seek/Prefab/Change_Mask_Close");
            DOTween.Sequence().AppendInterval(0.6f).AppendCallback(() => {
                Util.Singleton<SceneManager>.Instance.LoadSceneAsync("SeekGame");
            });
        }
    }

    public void RefreshPropNum() {
        m_FindPropNum.text = ControlsBase<UserBaseInfoControl>.Instance.getFIndPropNum() + "";
        m_IcePropNum.text = ControlsBase<UserBaseInfoControl>.Instance.getIcePropNum() + "";
    }

    private bool m_IsClick;
    private Vector2 m_BeganPt = Vector2.zero;
    private Vector2 m_EndedPt = Vector2.zero;
    public Boolean isMoveing = false;

    public void Showshop() {
        ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/shop");
    }

    public void setModel(int num) {
        m_Model = num;
    }


}
