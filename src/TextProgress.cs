/*
 * Rewrites its Text every frame, for example 42 shows "42%".
 */
using UnityEngine;
using UnityEngine.UI;

public class TextProgress : MonoBehaviour
{
    public int m_ProgressText;

    private void Update()
    {
        GetComponent<Text>().text = m_ProgressText + "%";
    }
}
