/*
 * Shows the current ad time count as text, refreshing it every frame from the user info.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeAdNumViews : MonoBehaviour
{
  private void Start()
  {
  }

  private void Update()
  {
    this.gameObject.GetComponent<Text>().text = ControlsBase<UserBaseInfoControl>.Instance.getAdTime().ToString();
  }
}
