/*
 * Unlocks levels and regenerates health over stored player data. DataControl compares the player's
 * local unlock progress with the configured level counts in ThemeInfo, per theme and per mode.
 * Each mode has its own InfoDefine field. TimeHealth refills one health point per m_RecoverSeconds
 * measured from a stored timestamp, and HealthTimeControl reports whether health is below the cap.
 */
using System;
using UnityEngine;

public class DataControl : ControlsBase<DataControl>
{
    public int GetInfoLevel(int theme, int model)
    {
        return GetLevel(UserBaseInfoControl.Instance.getInfoData()[theme], model);
    }

    public void LocalInfoAddLevle()
    {
        UserBaseInfoControl user = UserBaseInfoControl.Instance;
        int theme = user.getCurrentTheme();
        int model = user.getCurrentModle();
        int level = user.getCurrentLevel();
        InfoDefine local = user.getLocalInfoData()[theme];
        // Progress moves only when the finished level is the newest unlocked one, meaning the
        // local count equals level + 1. Replaying an older level returns here without saving.
        if (level + 1 != GetLevel(local, model))
        {
            return;
        }
        // Example with 10 configured levels: finishing level 8 gives 9 < 10 and unlocks 10.
        // Finishing level 9 gives 10 < 10, so the code falls through to the next mode.
        if (level + 1 < GetInfoLevel(theme, model))
        {
            SetLevel(local, model, level + 2);
        }
        else if (model < GameModleType.MODLE_MEMORY && GetLevel(local, model + 1) == 0 && GetInfoLevel(theme, model + 1) > 0)
        {
            SetLevel(local, model + 1, 1);
        }
        Util.Singleton<SaveDataManager>.Instance.SaveLocalInfoData();
    }

    /// <summary>
    /// Any model other than color or memory, common included, maps to the common field.
    /// </summary>
    private int GetLevel(InfoDefine info, int model)
    {
        if (model == GameModleType.MODLE_COLOR)
        {
            return info.color;
        }
        return model == GameModleType.MODLE_MEMORY ? info.memory : info.common;
    }

    private void SetLevel(InfoDefine info, int model, int num)
    {
        if (model == GameModleType.MODLE_COLOR)
        {
            info.color = num;
        }
        else if (model == GameModleType.MODLE_MEMORY)
        {
            info.memory = num;
        }
        else
        {
            info.common = num;
        }
    }
}

public class HealthTimeControl : ControlsBase<HealthTimeControl>
{
    public bool getIsReduce()
    {
        return UserBaseInfoControl.Instance.getHealthNum() < LocalDataDefine.LOCAL_KEY_HEALTH_UP;
    }
}

public class TimeHealth : ControlsBase<TimeHealth>
{
    public static int m_RecoverSeconds = 600;

    public void CheckData(int type)
    {
        LocalDataManager local = Util.Singleton<LocalDataManager>.Instance;
        int health = local.getIntValue(LocalDataDefine.LOCAL_KEY_HEALTH, LocalDataDefine.LOCAL_KEY_HEALTH_UP);
        if (health >= LocalDataDefine.LOCAL_KEY_HEALTH_UP)
        {
            return;
        }
        // With no stored start, the timer starts now, so the points below come out 0 and the
        // method returns.
        if (!PlayerPrefs.HasKey(LocalDataDefine.LOCAL_KEY_HEALTH_TIME))
        {
            StartTime();
        }
        long start = long.Parse(PlayerPrefs.GetString(LocalDataDefine.LOCAL_KEY_HEALTH_TIME));
        // Example: start 1000, now 2300 and 600 seconds per point give 2 points. Health 3 becomes
        // 5 (capped), and start moves to 2200, so the leftover 100 seconds count toward the next
        // point.
        long points = (TimeUtil.GetTimeStamp() - start) / m_RecoverSeconds;
        if (points <= 0)
        {
            return;
        }
        local.setIntValue(LocalDataDefine.LOCAL_KEY_HEALTH, (int)Math.Min(LocalDataDefine.LOCAL_KEY_HEALTH_UP, health + points));
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_HEALTH_TIME, (start + points * m_RecoverSeconds).ToString());
        PlayerPrefs.Save();
    }

    public void StartTime()
    {
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_HEALTH_TIME, TimeUtil.GetTimeStamp().ToString());
        PlayerPrefs.Save();
    }
}
