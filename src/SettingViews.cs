/*
 * Drives the settings panel: Start loads the saved music, sound, vibration and tip choices into
 * four toggles, then hooks each toggle to a handler that writes the new choice to GameSet, the
 * audio manager and local storage. The Click methods flip a toggle, which raises its
 * onValueChanged, so button presses and direct toggle taps follow the same path. Back and continue
 * remove the panel from BackButtonContrils' list in the game scene, then either return to the hall
 * after a mask effect or hide the stop view. It also opens the about page, a mail draft and a
 * store rating page.
 */
using System;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix]
public class SettingViews : LuaMonobehaviour
{
    [Header("设置页面")]
    public Toggle m_BgMusic;
    public Toggle m_Sound;
    public Toggle m_Shake;
    public Toggle m_Tip;

    // Use this for initialization
    void Start()
    {
        // ClickBack and ClickContinue remove this entry again in the game scene.
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
        {
            BackButtonContrils.m_SecondType.Add(gameObject);
        }
        // A stored value of exactly 0 means off; a missing key defaults to 1, so music starts on,
        // and any nonzero value such as the 5 written by ToggleBgMusic counts as on.
        if(Util.Singleton<LocalDataManager>.Instance.getFloatValue(LocalDataDefine.LOCAL_KEY_MUSIC,1) == 0)
        {
            m_BgMusic.isOn = false;
        }
        else
        {
            m_BgMusic.isOn = true;
        }

        if (Util.Singleton<LocalDataManager>.Instance.getFloatValue(LocalDataDefine.LOCAL_KEY_EFFECT, 1) == 0)
        {
            m_Sound.isOn = false;
        }
        else
        {
            m_Sound.isOn = true;
        }

        // Vibration defaults to off when nothing is stored.
        m_Shake.isOn= Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_SHAKE, false);

        

        // Listeners are added only after the saved isOn values are applied, so loading does not
        // fire the handlers, rewrite storage or vibrate.
        m_BgMusic.onValueChanged.AddListener(ToggleBgMusic);
        m_Sound.onValueChanged.AddListener(ToggleSound);
        m_Shake.onValueChanged.AddListener(ToggleShake);

        // The tip state reaches GameSet even when no tip toggle is assigned; tips default to on.
        GameSet.m_gameTipState= Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_TIP, true);
        if(m_Tip != null)
        {
            m_Tip.isOn = Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_KEY_TIP, true);
            m_Tip.onValueChanged.AddListener(ToggleTip);
        }
           
    }


    /// <summary>
    /// 背景音乐
    /// </summary>
    public void ClickBgMusic()
    {
        // Setting isOn raises onValueChanged, so this ends in ToggleBgMusic; the other Click
        // methods work the same way.
        if(m_BgMusic.isOn)
        {
            m_BgMusic.isOn = false;
        }
        else
        {
            m_BgMusic.isOn = true;
        }
    }
    /// <summary>
    /// 音效s
    /// </summary>
    public void ClickSound()
    {
        if (m_Sound.isOn)
        {
            m_Sound.isOn = false;
        }
        else
        {
            m_Sound.isOn = true;
        }
    }
    /// <summary>
    /// 震动
    /// </summary>
    public void ClickShake()
    {
        if (m_Shake.isOn)
        {
            m_Shake.isOn = false;
        }
        else
        {
            m_Shake.isOn = true;
        }
    }

    /// <summary>
    /// 提示
    /// </summary>
    public void ClickTip()
    {
        // Requires m_Tip to be assigned.
        if (m_Tip.isOn)
        {
            m_Tip.isOn = false;
        }
        else
        {
            m_Tip.isOn = true;
        }
    }


    /// <summary>
    /// 关于
    /// </summary>
    public void ClickAbout()
    {
        ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/About/About");
    }
    /// <summary>
    /// 帮助
    /// </summary>
    public void ClickHelp()
    {
        // Opens a mail draft addressed to the support mailbox through GotoEmail.
        GotoEmail("support@feedback.example");
    }
    /// <summary>
    /// 评分
    /// </summary>
    public void ClickScore()
    {
        OnRateToGoogle();

    }

    public void OnRateToGoogle()
    {
        RateToOther("com.google.android.apps.maps", "com.android.vending");
    }

    public static void RateToOther(string appPkg, string marketPkg)
    {
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
            intent.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
            AndroidJavaClass uri = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject url = uri.CallStatic<AndroidJavaObject>("parse", "market://details?id=" + appPkg);
            intent.Call<AndroidJavaObject>("setData", url);
            // setPackage makes only the named store app handle the intent.
            intent.Call<AndroidJavaObject>("setPackage", marketPkg);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intent);
        }
    }


    /// <summary>
    /// bgMusic
    /// </summary>
    /// <param name="isOn"></param>
    public void ToggleBgMusic(bool isOn)
    {
        // Reads m_BgMusic.isOn rather than the argument; the two agree when called from
        // onValueChanged. On stores volume 5 and off stores 0 in GameSet, the audio manager,
        // LocalDataManager and PlayerPrefs, and Start later reads 0 as off and 5 as on.
        if (m_BgMusic.isOn)
        {
            GameSet.m_gameMusicVolume = 5;
            AudioManager.SetBGMVolume(GameSet.m_gameMusicVolume);//设置为默认音量
            Util.Singleton<LocalDataManager>.Instance.setFloatgValue(LocalDataDefine.LOCAL_KEY_MUSIC, GameSet.m_gameMusicVolume);
            PlayerPrefs.SetFloat(GameSet.m_Key_MusicVolume, GameSet.m_gameMusicVolume);
        }
        else
        {
            GameSet.m_gameMusicVolume = 0;
            AudioManager.SetBGMVolume(GameSet.m_gameMusicVolume);
            Util.Singleton<LocalDataManager>.Instance.setFloatgValue(LocalDataDefine.LOCAL_KEY_MUSIC, GameSet.m_gameMusicVolume);
            PlayerPrefs.SetFloat(GameSet.m_Key_MusicVolume, GameSet.m_gameMusicVolume);
        }
    }
    /// <summary>
    /// 音效是否开
    /// </summary>
    /// <param name="isOn"></param>
    public void ToggleSound(bool isOn)
    {
        if (m_Sound.isOn)
        {
            // Effect volume is 1 for on and 0 for off, saved to the same three places as music.
            GameSet.m_toggleMusicEffect = 1;
            AudioManager.SetEffectVolum(GameSet.m_toggleMusicEffect);//设置为默认音量
            Util.Singleton<LocalDataManager>.Instance.setFloatgValue(LocalDataDefine.LOCAL_KEY_EFFECT, GameSet.m_toggleMusicEffect);
            PlayerPrefs.SetFloat(GameSet.m_Key_MusicEffect, GameSet.m_toggleMusicEffect);
        }
        else
        {
            GameSet.m_toggleMusicEffect = 0;
            AudioManager.SetEffectVolum(GameSet.m_toggleMusicEffect);
            Util.Singleton<LocalDataManager>.Instance.setFloatgValue(LocalDataDefine.LOCAL_KEY_EFFECT, GameSet.m_toggleMusicEffect);
            PlayerPrefs.SetFloat(GameSet.m_Key_MusicEffect, GameSet.m_toggleMusicEffect);
        }
    }
    /// <summary>
    /// 震动
    /// </summary>
    /// <param name="isOn"></param>
    public void ToggleShake(bool isOn)
    {
        if (m_Shake.isOn)
        {
            GameSet.m_gameShakeState = true;
            Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_SHAKE, true);
            // Gives one vibration as feedback when vibration is turned on.
            Handheld.Vibrate();
        }
        else
        {
            GameSet.m_gameShakeState = false;
            Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_SHAKE, false);
        }
    }

    public void ToggleTip(bool isOn)
    {
        if (m_Tip.isOn)
        {
            GameSet.m_gameTipState = true;
            Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_TIP, true);
        }
        else
        {
            GameSet.m_gameTipState = false;
            Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_KEY_TIP, false);
        }
    }




    public void ClickBack()
    {
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
        {
            BackButtonContrils.m_SecondType.Remove(gameObject);
        }
        // Shows the closing mask effect, then loads SeekHall after 0.6 seconds so the effect can
        // play before the scene changes.
        ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Effect_Seek/Prefab/Change_Mask_Close");
        Sequence finishSequence = DOTween.Sequence();
        finishSequence.AppendInterval(0.6f).AppendCallback(delegate
        {
            Util.Singleton<SceneManager>.Instance.LoadSceneAsync("SeekHall");
        });
    }

    public void ClickContinue()
    {
        if (Util.Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
        {
            BackButtonContrils.m_SecondType.Remove(gameObject);
        }

       
        // Resumes play by hiding the stop view; the scene stays as it is.
        GameViews.Instance.ShowStopView(false);
    }

    public void OnClose()
    {
        HallViews.Instance.CloseSetting();
    }

    //跳转带邮件到邮箱
    public static  void GotoEmail(string toMail)
    {
        // The subject is a fixed tag; the mailto Uri's AbsoluteUri is handed to
        // Application.OpenURL, which opens the system mail handler with recipient and subject
        // filled in.
        string Subject = "[USERFEED]" + "seekgame";
        var uri = new Uri(String.Format("mailto:{0}?subject={1}", toMail, Subject));
        Application.OpenURL(uri.AbsoluteUri);
    }
}
