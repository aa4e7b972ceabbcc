/*
 * Sure passes the theme stored by setLockChooseTheme to HallViews.LockSuceess; both buttons
 * destroy the dialog.
 */
using UnityEngine;

public class LockViews : MonoBehaviour
{
    public void OnClickSure()
    {
        HallViews.Instance.LockSuceess(UserBaseInfoControl.Instance.getLockChooseTheme());
        Destroy(gameObject);
    }

    public void OnClickClose()
    {
        Destroy(gameObject);
    }
}
