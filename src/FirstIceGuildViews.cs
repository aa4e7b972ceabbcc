/*
 * Handles a tap on the ice hint: only in the game scene does it close the stop view and start ice
 * time.
 */
using UnityEngine;

public class FirstIceGuildViews : MonoBehaviour
{
  private void Start()
  {
  }

  private void Update()
  {
  }

  public void onClickIce()
  {
    if (Util.Singleton<SceneManager>.Instance.SceneTag != SceneTag.GAME)
      return;
    GameViews.Instance.ShowStopView(false);
    GameViews.Instance.IceTime();
  }
}
