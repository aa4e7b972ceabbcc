/*
 * Escape first closes the newest popup in m_SecondType, after dropping destroyed entries. It
 * clicks the popup's own Button, or else a child button named "close". With no popup, the static
 * type picks the hall action: 3 returns to the hall, 4 closes settings, and any other value does
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BackButtonContrils : MonoBehaviour
{
    public static int type;
    public static List<GameObject> m_SecondType = new List<GameObject>();

    private void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape))
        {
            return;
        }
        m_SecondType.RemoveAll(go => go == null);
        if (m_SecondType.Count > 0)
        {
            GameObject popup = m_SecondType[m_SecondType.Count - 1];
            Button close = popup.GetComponent<Button>();
            if (close == null)
            {
                close = System.Array.Find(popup.GetComponentsInChildren<Button>(), b => b.name == "close");
            }
            if (close != null)
            {
                close.onClick.Invoke();
            }
            return;
        }
        if (type == 3)
        {
            HallViews.Instance.BackHall();
        }
        else if (type == 4)
        {
            HallViews.Instance.CloseSetting();
        }
    }
}
