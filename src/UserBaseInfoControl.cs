/*
 * Holds the player's data for the session. The constructor loads the configured theme info from
 * Resources and the saved progress, last play record and play times through SaveDataManager. The
 * current theme, mode and level chosen in the UI also live here. Health and prop counts are never
 * cached: each getter reads PlayerPrefs and each Add writes it back at once. The lists are
 * returned by reference, so callers such as DataControl edit them in place and then call a
 * SaveDataManager shortcut to persist them.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class UserBaseInfoControl : ControlsBase<UserBaseInfoControl>
{
    private List<InfoDefine> m_InfoData;
    private List<InfoDefine> m_LocalInfoData;
    private List<GameProgress> m_GameProgress;
    private LastPlayRecord m_LastPlayRecord;
    private List<GamePlayTime> m_GamePlayTimes;
    private List<GoodDefine> m_LikeInfo;
    private Dictionary<string, string> m_Language;
    /// <summary>
    /// Free reward amounts per kind, in PurchaseControl's order: health, find, ice, key.
    /// </summary>
    private int[] m_PropFreeNums = { 1, 1, 1, 5 };
    private int m_CurrentTheme;
    private int m_CurrentModle = GameModleType.MODLE_COMMON;
    private int m_CurrentLevel;
    private int m_LockChooseTheme;
    private bool m_IsGameBack;

    public UserBaseInfoControl()
    {
        SaveDataManager save = Util.Singleton<SaveDataManager>.Instance;
        // ThemeInfo sets the theme count. The loops below pad the saved lists to that count, so a
        // theme newly added to the config gets an entry while saved entries keep their values.
        // Saved lists that are longer are not trimmed.
        m_InfoData = JsonMapper.ToObject<List<InfoDefine>>(Resources.Load<TextAsset>("Config/ThemeInfo").text);
        m_LocalInfoData = save.Load(LocalDataDefine.LOCAL_INFODATA, new List<InfoDefine>());
        m_GameProgress = save.Load(LocalDataDefine.LOCAL_PROGRESS, new List<GameProgress>());
        for (int i = m_LocalInfoData.Count; i < m_InfoData.Count; i++)
        {
            // A new theme starts with common level 1 unlocked. Color and memory stay at 0 until
            // DataControl opens them.
            m_LocalInfoData.Add(new InfoDefine { common = 1 });
        }
        for (int i = m_GameProgress.Count; i < m_InfoData.Count; i++)
        {
            // A theme whose configured key is 0 gets isLock 1 and any other gets 0; only padded
            // entries are set this way.
            m_GameProgress.Add(new GameProgress { isLock = m_InfoData[i].key == 0 ? 1 : 0 });
        }
        m_LastPlayRecord = save.Load(LocalDataDefine.LOCAL_LASTRECORD, new LastPlayRecord());
        m_GamePlayTimes = save.Load(LocalDataDefine.LOCAL_PLAYTIME, new List<GamePlayTime>());
        // All three Chinese system languages load Language_C; any other language loads Language.
        string language = getLanguage() == "C" ? "Config/Language_C" : "Config/Language";
        m_Language = JsonMapper.ToObject<Dictionary<string, string>>(Resources.Load<TextAsset>(language).text);
    }

    private LocalDataManager Local
    {
        get { return Util.Singleton<LocalDataManager>.Instance; }
    }

    public List<InfoDefine> getInfoData()
    {
        return m_InfoData;
    }

    public List<InfoDefine> getLocalInfoData()
    {
        return m_LocalInfoData;
    }

    public List<GameProgress> geteGameProgress()
    {
        return m_GameProgress;
    }

    public string getLanguage()
    {
        SystemLanguage language = Application.systemLanguage;
        return language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional ? "C" : "";
    }

    public string getLanguageStr(int id)
    {
        string text;
        // An id missing from the language table gives an empty string.
        return m_Language.TryGetValue(id.ToString(), out text) ? text : string.Empty;
    }

    public List<GoodDefine> getLikeInfo()
    {
        // This stays null until setLikeInfo is called, and it is never saved.
        return m_LikeInfo;
    }

    public void setLikeInfo(List<GoodDefine> likeInfo)
    {
        m_LikeInfo = likeInfo;
    }

    public void setLikeInfoStatus(int theme, int status)
    {
        m_LikeInfo[theme].status = status;
    }

    public void setLikeInfonum(int theme, int status)
    {
        // Status 1 adds one; any other status subtracts one.
        m_LikeInfo[theme].num += status == 1 ? 1 : -1;
    }

    public int getCurrentTheme()
    {
        return m_CurrentTheme;
    }

    public void setCurrentTheme(int theme)
    {
        m_CurrentTheme = theme;
    }

    public int getCurrentModle()
    {
        return m_CurrentModle;
    }

    public void setCurrentModle(int modle)
    {
        m_CurrentModle = modle;
    }

    public int getCurrentLevel()
    {
        return m_CurrentLevel;
    }

    public void setCurrentLevel(int level)
    {
        m_CurrentLevel = level;
    }

    public bool getIsGameBack()
    {
        return m_IsGameBack;
    }

    public void setIsGameBack(bool isGameBack)
    {
        m_IsGameBack = isGameBack;
    }

    public int getLockChooseTheme()
    {
        return m_LockChooseTheme;
    }

    public void setLockChooseTheme(int theme)
    {
        m_LockChooseTheme = theme;
    }

    public LastPlayRecord getLastPlayRecord()
    {
        return m_LastPlayRecord;
    }

    public void setLastPlayRecord(LastPlayRecord record)
    {
        m_LastPlayRecord = record;
    }

    public List<GamePlayTime> getGamePlayTimes()
    {
        return m_GamePlayTimes;
    }

    public void setGamePalyTimes(List<GamePlayTime> times)
    {
        m_GamePlayTimes = times;
    }

    public int getAdTime()
    {
        // With nothing stored, the ad allowance is 5.
        return Local.getIntValue(LocalDataDefine.LOCAL_KEY_ADTIME, 5);
    }

    public int[] getPropFreeNums()
    {
        return m_PropFreeNums;
    }

    public int getHealthNum()
    {
        // CheckData applies any regeneration due first, so the value read includes points earned
        // while away.
        TimeHealth.Instance.CheckData(0);
        return Local.getIntValue(LocalDataDefine.LOCAL_KEY_HEALTH, LocalDataDefine.LOCAL_KEY_HEALTH_UP);
    }

    public void AddHealth(int num)
    {
        int health = getHealthNum();
        Local.setIntValue(LocalDataDefine.LOCAL_KEY_HEALTH, health + num);
        // The timer restarts only when health drops from the cap or above to below it: 5 - 1 = 4
        // starts it, while 3 - 1 = 2 keeps the running one. Nothing caps additions here, so a
        // purchase can raise 5 to 17.
        if (health >= LocalDataDefine.LOCAL_KEY_HEALTH_UP && health + num < LocalDataDefine.LOCAL_KEY_HEALTH_UP)
        {
            TimeHealth.Instance.StartTime();
        }
    }

    public bool HealthIsEnough()
    {
        return getHealthNum() >= 1;
    }

    public int getFIndPropNum()
    {
        // Find and ice default to 3 and key to 0 when nothing is stored.
        return Local.getIntValue(LocalDataDefine.LOCAL_KEY_FIND, 3);
    }

    public void AddFindProp(int num)
    {
        Local.setIntValue(LocalDataDefine.LOCAL_KEY_FIND, getFIndPropNum() + num);
    }

    public bool FindPropIsEnough()
    {
        return getFIndPropNum() >= 1;
    }

    public int getIcePropNum()
    {
        return Local.getIntValue(LocalDataDefine.LOCAL_KEY_ICE, 3);
    }

    public void AddIceProp(int num)
    {
        Local.setIntValue(LocalDataDefine.LOCAL_KEY_ICE, getIcePropNum() + num);
    }

    public bool IcePropIsEnough()
    {
        return getIcePropNum() >= 1;
    }

    public int getKeyPropNum()
    {
        return Local.getIntValue(LocalDataDefine.LOCAL_KEY_KEY, 0);
    }

    public void AddKeyProp(int num)
    {
        Local.setIntValue(LocalDataDefine.LOCAL_KEY_KEY, getKeyPropNum() + num);
    }
}
