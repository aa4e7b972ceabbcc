/// <summary>
/// Shared constants and the plain records that are saved. GameModleType values 1 to 3 choose which
/// InfoDefine field holds a level. LocalDataDefine names PlayerPrefs keys, except
/// LOCAL_KEY_HEALTH_UP, which is the health cap of 5. GameSet reads and writes PlayerPrefs on every
/// property access, with both volumes defaulting to 1, shake off and tips on. The records are
/// LitJson-serialized, so their public fields are the saved format.
/// </summary>
public static class AppConst
{
    /// <summary>
    /// SDKShowAds.isShowAds plays ads only when this is 1.
    /// </summary>
    public static int channel_type = 2;
    public static string appKey = "seek";
    public static string CheckUpdate_Url = "http://localhost:8090/";
}

public static class GameModleType
{
    /// <summary>
    /// DataControl treats model + 1 as the next mode and MODLE_MEMORY as the last, so these values
    /// must stay consecutive and in this order.
    /// </summary>
    public const int MODLE_COMMON = 1;
    public const int MODLE_COLOR = 2;
    public const int MODLE_MEMORY = 3;
}

public static class SceneTag
{
    public const int THEME = 2;
    /// <summary>
    /// SceneManager.SceneTag never returns RACE.
    /// </summary>
    public const int RACE = 3;
    public const int GAME = 4;
}

public static class LocalDataDefine
{
    public const int LOCAL_KEY_HEALTH_UP = 5;
    public const string LOCAL_KEY_LOGINNUM = "local_loginnum";
    public const string LOCAL_KEY_NOTIFICATION = "local_notification";
    public const string LOCAL_KEY_COLOR = "local_color_guide";
    public const string LOCAL_KEY_MEMORY = "local_memory_guide";
    public const string LOCAL_FIRSTPLAYICE = "local_first_ice";
    public const string LOCAL_BOXGUILD = "local_box_guide";
    public const string LOCAL_KEY_FREEADS = "local_freeads";
    public const string LOCAL_KEY_MUSIC = "local_music";
    public const string LOCAL_KEY_EFFECT = "local_effect";
    public const string LOCAL_KEY_SHAKE = "local_shake";
    public const string LOCAL_KEY_TIP = "local_tip";
    public const string LOCAL_PINGFEN = "local_pingfen";
    public const string LOCAL_KEY_HEALTH = "local_health";
    public const string LOCAL_KEY_HEALTH_TIME = "local_health_time";
    public const string LOCAL_KEY_FIND = "local_find";
    public const string LOCAL_KEY_ICE = "local_ice";
    public const string LOCAL_KEY_KEY = "local_key";
    public const string LOCAL_KEY_ADTIME = "local_adtime";
    public const string LOCAL_INFODATA = "local_infodata";
    public const string LOCAL_PROGRESS = "local_progress";
    public const string LOCAL_LASTRECORD = "local_lastrecord";
    public const string LOCAL_PLAYTIME = "local_playtime";
}

public static class GameSet
{
    public const string m_Key_MusicVolume = LocalDataDefine.LOCAL_KEY_MUSIC;
    public const string m_Key_MusicEffect = LocalDataDefine.LOCAL_KEY_EFFECT;

    private static LocalDataManager Local
    {
        get { return Util.Singleton<LocalDataManager>.Instance; }
    }

    public static float m_gameMusicVolume
    {
        get { return Local.getFloatValue(LocalDataDefine.LOCAL_KEY_MUSIC, 1); }
        set { Local.setFloatgValue(LocalDataDefine.LOCAL_KEY_MUSIC, value); }
    }

    public static float m_toggleMusicEffect
    {
        get { return Local.getFloatValue(LocalDataDefine.LOCAL_KEY_EFFECT, 1); }
        set { Local.setFloatgValue(LocalDataDefine.LOCAL_KEY_EFFECT, value); }
    }

    public static bool m_gameShakeState
    {
        get { return Local.getBoolValue(LocalDataDefine.LOCAL_KEY_SHAKE, false); }
        set { Local.setBoolValue(LocalDataDefine.LOCAL_KEY_SHAKE, value); }
    }

    public static bool m_gameTipState
    {
        get { return Local.getBoolValue(LocalDataDefine.LOCAL_KEY_TIP, true); }
        set { Local.setBoolValue(LocalDataDefine.LOCAL_KEY_TIP, value); }
    }
}

public class InfoDefine
{
    /// <summary>
    /// InfoDefine holds configured level counts per mode when loaded from ThemeInfo, and the
    /// highest unlocked level per mode in the local copy.
    /// </summary>
    public int common;
    public int color;
    public int memory;
    public int rankid;
    public int nameid;
    public int contextid;
    public int authorId;
    public int key;
}

public class GoodDefine
{
    public int status;
    public int num;
}

public class GamePlayTime
{
    public int theme;
    public int model;
    public int level;
    public int time;
}

public class LastPlayRecord
{
    /// <summary>
    /// -1 marks that no game has been recorded yet.
    /// </summary>
    public int theme = -1;
    public int model;
    public int level;
    public int iscomplect;
}

public class GameProgress
{
    public int isLock;
    public int isComplect;
}
