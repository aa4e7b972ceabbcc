/*
 * Everything here persists through PlayerPrefs. LocalDataManager stores scalars, saves after every
 * write, and returns a default for absent keys. SaveDataManager stores objects as LitJson strings,
 * and its shortcuts write UserBaseInfoControl's lists and record under their LocalDataDefine keys.
 * SceneManager turns the active scene name into a SceneTag value.
 */
using LitJson;
using UnityEngine;

public class LocalDataManager
{
    public int getIntValue(string key, int def = 0)
    {
        // HasKey is checked so that def is returned for a missing key; GetInt alone would give 0.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : def;
    }

    public void setIntValue(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    public bool getBoolValue(string key, bool def)
    {
        // Any nonzero stored int reads as true.
        return getIntValue(key, def ? 1 : 0) != 0;
    }

    public void setBoolValue(string key, bool value)
    {
        setIntValue(key, value ? 1 : 0);
    }

    public float getFloatValue(string key, float def)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : def;
    }

    public void setFloatgValue(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }
}

public class SaveDataManager
{
    public T Load<T>(string key, T def)
    {
        // The def object itself is returned when the key is absent, so callers go on editing that
        // very instance.
        return PlayerPrefs.HasKey(key) ? JsonMapper.ToObject<T>(PlayerPrefs.GetString(key)) : def;
    }

    public void Save(string key, object data)
    {
        PlayerPrefs.SetString(key, JsonMapper.ToJson(data));
        PlayerPrefs.Save();
    }

    public void SaveLastPlayRecord()
    {
        Save(LocalDataDefine.LOCAL_LASTRECORD, UserBaseInfoControl.Instance.getLastPlayRecord());
    }

    public void SavaGamePlayTime()
    {
        Save(LocalDataDefine.LOCAL_PLAYTIME, UserBaseInfoControl.Instance.getGamePlayTimes());
    }

    public void SaveGameProgress()
    {
        Save(LocalDataDefine.LOCAL_PROGRESS, UserBaseInfoControl.Instance.geteGameProgress());
    }

    public void SaveLocalInfoData()
    {
        Save(LocalDataDefine.LOCAL_INFODATA, UserBaseInfoControl.Instance.getLocalInfoData());
    }
}

public class SceneManager
{
    public int SceneTag
    {
        get
        {
            string name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            if (name == "SeekGame")
            {
                return global::SceneTag.GAME;
            }
            // Any other scene name gives 0, which matches no SceneTag constant.
            return name == "SeekHall" ? global::SceneTag.THEME : 0;
        }
    }

    public void LoadSceneAsync(string name)
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name);
    }
}
