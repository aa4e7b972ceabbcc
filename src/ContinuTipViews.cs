/*
 * Prepares a continue screen that resumes from the last play record. Start first copies that
 * record's theme, mode and level into the current selection, and moves the selection on when the
 * record is complete. It then builds the view from that selection. The theme background prefab is
 * loaded by theme number, progress markers are shown for the level count of the current theme and
 * mode, and three texts are filled from the theme's localized name, content and author. The
 * continue button checks health, then plays a closing mask and loads the game scene once.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

[LuaCallCSharp(GenFlag.No)]
[Hotfix(HotfixFlag.Stateless)]
public class ContinuTipViews : LuaMonobehaviour
{
  /// <summary>
  /// LevelViews leaves the first levelCount entries active and hides the rest.
  /// </summary>
  public List<GameObject> m_ProgressList;
  public Text m_ThemeName;
  public Text m_Author;
  public Text m_ThemeContent;
  public Transform m_ThemeBgTransform;
  public Transform m_ProgressTransform;
  /// <summary>
  /// Set on the first accepted continue press, so repeated presses during the 0.6 second delay do
  /// not start a second scene load.
  /// </summary>
  private bool m_IsClick;

  private void Start()
  {
    // InitData must run before initView, because every view reads the current theme, mode and
    // level that it sets.
    this.InitData();
    this.initView();
  }

  public void InitData()
  {
    ControlsBase<UserBaseInfoControl>.Instance.setCurrentTheme(ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().theme);
    ControlsBase<UserBaseInfoControl>.Instance.setCurrentModle(ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().model);
    ControlsBase<UserBaseInfoControl>.Instance.setCurrentLevel(ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().level);
    // A record that is not complete is resumed at its own level; only a completed one moves on.
    if (ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().iscomplect == 0)
      return;
    // Compares with the last level index. With 4 levels, level 3 or higher is the last one, so the
    // selection moves to level 0 of the next mode instead of to level 4.
    if (ControlsBase<UserBaseInfoControl>.Instance.getCurrentLevel() >= ControlsBase<DataControl>.Instance.GetInfoLevel(ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme(), ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle()) - 1)
    {
      // There is no mode after the memory mode, so in that case the selection stays on the
      // finished last level.
      if (ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle() < GameModleType.MODLE_MEMORY)
      {
        ControlsBase<UserBaseInfoControl>.Instance.setCurrentModle(ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().model + 1);
        ControlsBase<UserBaseInfoControl>.Instance.setCurrentLevel(0);
      }
    }
    else
    {
      // Otherwise the next level of the same mode follows; for example, level 2 becomes 3.
      ControlsBase<UserBaseInfoControl>.Instance.setCurrentLevel(ControlsBase<UserBaseInfoControl>.Instance.getLastPlayRecord().level + 1);
    }
  }

  public void initView()
  {
    this.ThemeViews();
    this.LevelViews();
    this.m_ThemeName.text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].nameid);
    this.m_ThemeContent.text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].contextid);
    this.m_Author.text = ControlsBase<UserBaseInfoControl>.Instance.getLanguageStr(ControlsBase<UserBaseInfoControl>.Instance.getInfoData()[ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme()].authorId);
  }

  public void ThemeViews()
  {
    // Prefab numbers are one-based, so theme 0 loads theme1. The instance is created and parented
    // only when the loader calls back.
    Engine.PrefabLoader.LoadPrefab("Prefab/Ui/Continu/theme" + (ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme() + 1), (obj, data) =>
    {
      GameObject themeObject = UnityEngine.Object.Instantiate(obj) as GameObject;
      themeObject.transform.localRotation = Quaternion.identity;
      themeObject.transform.localScale = Vector3.one;
      // Passing false keeps the local rotation and scale that were just reset, instead of keeping
      // world values under the new parent.
      themeObject.transform.SetParent(this.m_ThemeBgTransform, false);
    }, null);
  }

  public void LevelViews()
  {
    int levelCount = ControlsBase<DataControl>.Instance.GetInfoLevel(ControlsBase<UserBaseInfoControl>.Instance.getCurrentTheme(), ControlsBase<UserBaseInfoControl>.Instance.getCurrentModle());
    // Each entry ends active only when its index is below the level count. For example, with 4
    // levels and 6 markers, entries 4 and 5 are hidden.
    for (int index = 0; index < this.m_ProgressList.Count; ++index)
    {
      this.m_ProgressList[index].SetActive(true);
      if (index >= levelCount)
        this.m_ProgressList[index].SetActive(false);
    }
    for (int index = 0; index < levelCount; ++index)
    {
      this.m_ProgressList[index].SetActive(true);
      // Levels after the current one hide their inner Image. With current level 1, only markers 0
      // and 1 show it.
      if (index > ControlsBase<UserBaseInfoControl>.Instance.getCurrentLevel())
        this.m_ProgressList[index].transform.Find("Image").gameObject.SetActive(false);
    }
    // The row shifts 50 units to the right for each marker fewer than 6: 3 levels at 140, 6 at 0.
    // Any other count keeps the previous position.
    if (levelCount == 3)
      this.m_ProgressTransform.localPosition = new Vector3(140f, 0.0f, 0.0f);
    else if (levelCount == 4)
      this.m_ProgressTransform.localPosition = new Vector3(90f, 0.0f, 0.0f);
    else if (levelCount == 5)
      this.m_ProgressTransform.localPosition = new Vector3(40f, 0.0f, 0.0f);
    else if (levelCount == 6)
      this.m_ProgressTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
  }

  private void Update()
  {
  }

  public void ContinuBtn()
  {
    // Health is checked before the click guard, so without health the shop opens on every press
    // and the button stays usable.
    if (!ControlsBase<UserBaseInfoControl>.Instance.HealthIsEnough())
    {
      ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Shop/healthshop");
      return;
    }
    if (this.m_IsClick)
      return;
    this.m_IsClick = true;
    ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Effect_Seek/Prefab/Change_Mask_Close");
    // The scene load waits 0.6 seconds after the closing mask opens.
    DOTween.Sequence().AppendInterval(0.6f).AppendCallback(() => Util.Singleton<SceneManager>.Instance.LoadSceneAsync("SeekGame"));
  }
}
