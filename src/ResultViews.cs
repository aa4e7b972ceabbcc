/*
 * Builds the result screen after a level. Start draws one progress dot per level of the current
 * theme and mode, then sets up the next button depending on whether the current level was the last
 * one. After the last level it either offers the next mode or, after the memory mode, hides the
 * button, marks the theme complete and moves the other buttons. Back, next, replay and revive
 * share the isClose guard and end in onClick, which destroys the screen. The box button grants a
 * key reward counted per level and saves play times.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
public class ResultViews : LuaMonobehaviour
{
  public GameObject m_BackBtn;
  public GameObject m_NextBtn;
  public GameObject m_RePlayBtn;
  public GameObject m_PassParent;
  public GameObject m_BoxBtn;
  public GameObject m_GuildBox;
  /// <summary>
  /// Set once a closing action is taken, so later button presses on the same screen do nothing.
  /// </summary>
  private bool isClose;
  /// <summary>
  /// Set after a box claim succeeds, so the box pays out once per screen.
  /// </summary>
  private bool isClickBox;
  private GameObject SecPage;

  private void Start()
  {
    // Each path off this screen sets BackButtonContrils.type again: to 3 when going back and to 5
    // in onClick.
    BackButtonContrils.type = 100;
    this.SecPage = this.transform.Find("bg").gameObject;
    for (int index = 0; index < ControlsBase<DataControl>.Instance.GetInfoLevel(ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme(), ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle()); ++index)
    {
      GameObject dot = UnityEngine.Object.Instantiate(ResourcesLoad.Load("Prefab/Game/dian"), UnityEngine.Vector3.zero, Quaternion.identity) as GameObject;
      // Levels after the current one hide their complete mark. With current level 2, dots 0 to 2
      // show it.
      if (index > ControlsBase<UserBaseInfoControl>.Instance.getCurrentLevel())
        dot.transform.Find("complete").gameObject.SetActive(false);
      dot.transform.SetParent(this.m_PassParent.transform, false);
    }
    // With 5 levels, level 4 or higher counts as the last. The m_NextBtn check lets layouts
    // without a next button skip this whole branch.
    if (ControlsBase<UserBaseInfoControl>.Instance.getCurrentLevel() >= ControlsBase<DataControl>.Instance.GetInfoLevel(ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme(), ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle()) - 1 && this.m_NextBtn != null)
    {
      if (ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle() < GameModleType.MODLE_MEMORY)
      {
        if (ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle() == GameModleType.MODLE_COMMON)
          this.m_NextBtn.transform.Find("Text").GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(61);
        else if (ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle() == GameModleType.MODLE_COLOR)
          this.m_NextBtn.transform.Find("Text").GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(62);
        this.m_NextBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
          // With enough health, mode and level are set before RePalyGame, so the replay loads level
          // 0 of the new mode. Without it they stay, and RePalyGame opens the health shop.
          if (ControlsBase<UserBaseInfoControl>.Instance.HealthIsEnough())
          {
            ControlsBase<UserBaseInfoControl>.Instance.setCurrentModle(ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle() + 1);
            ControlsBase<UserBaseInfoControl>.Instance.setCurrentLevel(0);
          }
          this.RePalyGame();
        });
      }
      else
      {
        if (this.m_NextBtn != null)
        {
          this.m_NextBtn.SetActive(false);
          // No mode follows the memory mode, so finishing its last level marks the whole theme
          // complete and saves progress at once.
          ControlsBase<UserBaseInfoControl>.Instance.geteGameProgress()[ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].isComplect = 1;
          Util.Singleton<SaveDataManager>.Instance.SaveGameProgress();
        }
        // With the next button hidden, replay and back are moved to fixed positions.
        if (this.m_RePlayBtn != null)
          this.m_RePlayBtn.transform.localPosition = new Vector3(0.0f, -240f, 0.0f);
        if (this.m_BackBtn != null)
          this.m_BackBtn.transform.localPosition = new Vector3(0.0f, -94f, 0.0f);
      }
    }
    else if (this.m_NextBtn != null)
    {
      this.m_NextBtn.transform.Find("Text").GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(21);
      this.m_NextBtn.GetComponent<Button>().onClick.AddListener(() => this.NextLevel());
    }
    // The box guide shows until the first box click clears this local flag, which reads as true
    // when unset.
    if (Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_BOXGUILD, true) && this.m_GuildBox != null)
    {
      this.m_GuildBox.SetActive(true);
      // Only one of the two box animations is active, chosen by the language code.
      if (ControlsBase<UserBaseInfoControl>.Instance.getLanguage() == "C")
      {
        this.m_GuildBox.transform.Find("box").Find("Jiang_Box_Ani").gameObject.SetActive(true);
        this.m_GuildBox.transform.Find("box").Find("Jiang_Box_Ani_EN").gameObject.SetActive(false);
      }
      else
      {
        this.m_GuildBox.transform.Find("box").transform.Find("Jiang_Box_Ani").gameObject.SetActive(false);
        this.m_GuildBox.transform.Find("box").transform.Find("Jiang_Box_Ani_EN").gameObject.SetActive(true);
      }
      // The opened box stays hidden until BoxClick.
      this.m_BoxBtn.transform.Find("openBox").gameObject.SetActive(false);
    }
    // Without a box button, the language setup for the box is skipped.
    if (this.m_BoxBtn == null)
      return;
    if (ControlsBase<UserBaseInfoControl>.Instance.getLanguage() == "C")
    {
      this.m_BoxBtn.transform.Find("Jiang_Box_Ani").gameObject.SetActive(true);
      this.m_BoxBtn.transform.Find("Jiang_Box_Ani_EN").gameObject.SetActive(false);
    }
    else
    {
      this.m_BoxBtn.transform.Find("Jiang_Box_Ani").gameObject.SetActive(false);
      this.m_BoxBtn.transform.Find("Jiang_Box_Ani_EN").gameObject.SetActive(true);
    }
    this.m_BoxBtn.transform.Find("openBox").gameObject.SetActive(false);
  }

  private void Update()
  {
  }

  public void BackHall()
  {
    if (this.isClose)
      return;
    // Unlike next and replay, going back needs no health check.
    BackButtonContrils.type = 3;
    ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Effect_Seek/Prefab/Change_Mask_Close");
    // The hall scene loads 0.6 seconds after the closing mask, while onClick destroys this screen
    // straight away.
    DOTween.Sequence().AppendInterval(0.6f).AppendCallback(() => Util.Singleton<SceneManager>.Instance.LoadSceneAsync("SeekHall"));
    this.isClose = true;
    this.onClick();
  }

  public void NextLevel()
  {
    if (this.isClose)
      return;
    // Without enough health the shop opens and isClose stays false, so the player can press again
    // after buying.
    if (!ControlsBase<UserBaseInfoControl>.Instance.HealthIsEnough())
    {
      ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/healthshop");
    }
    else
    {
      this.isClose = true;
      GameViews.Instance.NextLevleGame();
      this.onClick();
    }
  }

  public void RePalyGame()
  {
    if (this.isClose)
      return;
    if (!ControlsBase<UserBaseInfoControl>.Instance.HealthIsEnough())
    {
      ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/healthshop");
    }
    else
    {
      GameViews.Instance.RePalyGame();
      this.isClose = true;
      this.onClick();
    }
  }

  public void BoxClick()
  {
    if (this.isClickBox)
      return;
    if (Util.Singleton<LocalDataManager>.Instance.getBoolValue(LocalDataDefine.LOCAL_BOXGUILD, true))
    {
      Util.Singleton<LocalDataManager>.Instance.setBoolValue(LocalDataDefine.LOCAL_BOXGUILD, false);
      if (this.m_GuildBox != null)
        this.m_GuildBox.SetActive(false);
    }
    AudioManager.PlayEffectAudio("boxclick", false, false);
    this.m_BoxBtn.transform.Find("Jiang_Box_Ani").gameObject.SetActive(false);
    this.m_BoxBtn.transform.Find("Jiang_Box_Ani_EN").gameObject.SetActive(false);
    this.m_BoxBtn.transform.Find("openBox").gameObject.SetActive(true);
    // Play time records store theme and level one-based, while mode is used as is. For example,
    // theme 0 and level 2 match a record with theme 1 and level 3.
    int currentTheme = ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme() + 1;
    int currentModle = ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle();
    int currLevel = ControlsBase<UserBaseInfoControl>.Instance.getCurrentLevel() + 1;
    List<GamePlayTime> list = ControlsBase<UserBaseInfoControl>.Instance.getGamePlayTimes().Where(playTime => playTime.theme.Equals(currentTheme) && playTime.model.Equals(currentModle) && playTime.level.Equals(currLevel)).ToList();
    // Without a matching record nothing is granted and isClickBox stays false, but play times are
    // still saved.
    if (list.Count > 0)
    {
      // The key reward is indexed by the number of earlier claims for this level: the first claim
      // gives 10, then 4, 3, 2, and 1 from the fifth claim on.
      int[] keyRewards = new int[5]{ 10, 4, 3, 2, 1 };
      // Umeng and Firebase both receive the same key amount from the capped claim count.
      Umeng.GA.Bonus("key", keyRewards[Math.Min(list[0].time, 4)], 1.0, Umeng.GA.BonusSource.宝箱钥匙奖励);
      Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventEarnVirtualCurrency, new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterVirtualCurrencyName, "key"), new Firebase.Analytics.Parameter(Firebase.Analytics.FirebaseAnalytics.ParameterValue, keyRewards[Math.Min(list[0].time, 4)]));
      ControlsBase<SDKShowAds>.Instance.isShowAds(4);
      // Raises the claim count on the matched record before saving, so the next claim for this
      // level gets the next reward.
      ++list[0].time;
      ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Game/BoxTip");
      this.isClickBox = true;
    }
    Util.Singleton<SaveDataManager>.Instance.SavaGamePlayTime();
    Debug.LogError(list.Count);
  }

  public void ReviveGame()
  {
    if (this.isClose)
      return;
    // Reviving takes no health check and only closes the screen through the shared guard.
    this.isClose = true;
    this.onClick();
  }

  private void onClick()
  {
    // Every closing path ends here. Destroy takes effect at the end of the frame, so the guards
    // also block other presses in the same frame.
    BackButtonContrils.type = 5;
    UnityEngine.Object.Destroy(this.gameObject);
  }
}
