/*
 * Pops a tip in with a squash-and-stretch scale animation, then destroys it, or its parent, after
 * m_ShowTime seconds.
 */
using DG.Tweening;
using System;
using UnityEngine;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
public class TipShowTime : MonoBehaviour
{
  public GameObject SecPage;
  public float m_ShowTime = 3f;
  public bool m_CloseParent = true;

  private void Awake()
  {
    // SecPage is always set to this object, overriding any inspector value. It starts at zero
    // scale so nothing shows before the pop.
    this.SecPage = this.gameObject;
    if (this.SecPage == null)
      return;
    this.SecPage.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
  }

  private void Start()
  {
    // The scale alternates between wider and taller shapes and settles at 1 after 0.6 seconds in
    // total.
    if (this.SecPage != null)
      DOTween.Sequence().Append(this.SecPage.transform.DOScale(new Vector3(1.2f, 0.8f, 1f), 0.2f)).Append(this.SecPage.transform.DOScale(new Vector3(0.8f, 1.2f, 1f), 0.1f)).Append(this.SecPage.transform.DOScale(new Vector3(1.1f, 0.9f, 1f), 0.1f)).Append(this.SecPage.transform.DOScale(new Vector3(0.95f, 1.05f, 1f), 0.1f)).Append(this.SecPage.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f));
    this.Invoke("DestoryTip", this.m_ShowTime);
  }

  private void DestoryTip()
  {
    // With m_CloseParent set, the whole parent is destroyed, so this object needs a parent.
    if (this.m_CloseParent)
      UnityEngine.Object.Destroy(this.gameObject.transform.parent.gameObject);
    else
      UnityEngine.Object.Destroy(this.gameObject);
  }

  private void Update()
  {
  }
}
