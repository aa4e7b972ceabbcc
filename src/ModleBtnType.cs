/*
 * Switches a button's look among three numbered states by showing or hiding its children named
 * pressed, grey and lock and moving grey sideways; callers pass a ModleBtnStatus value to
 * RefreshState.
 */
using UnityEngine;
using XLua;

[Hotfix]
public class ModleBtnType : MonoBehaviour {

    /// <summary>
    /// Plain int constants, so callers pass and compare the raw values 1, 2 and 3.
    /// </summary>
    public class ModleBtnStatus {
        public const int ModleBtnStatus_Normal = 1;
        public const int ModleBtnStatus_Checked = 2;
        public const int ModleBtnStatus_Normal_On = 3;
    }

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }



    /// <summary>
    /// Transform.Find returns null for a missing child, so the named children must exist; any other
    /// type value changes nothing.
    /// </summary>
    public void RefreshState(int type)
    {
        if (type == ModleBtnStatus.ModleBtnStatus_Normal)//原状态
        {
            gameObject.transform.Find("pressed").gameObject.SetActive(false);
            gameObject.transform.Find("grey").gameObject.SetActive(true);
            gameObject.transform.Find("grey").localPosition = new Vector3(-15, 0, 0);
        }
        else if (type == ModleBtnStatus.ModleBtnStatus_Checked)//钥匙状态
        {
            // Only pressed changes here; grey and lock keep whatever the previous call left.
            gameObject.transform.Find("pressed").gameObject.SetActive(true);
        }
        else if (type == ModleBtnStatus.ModleBtnStatus_Normal_On)//开左锁状态
        {
            gameObject.transform.Find("pressed").gameObject.SetActive(false);
            gameObject.transform.Find("lock").gameObject.SetActive(false);
            gameObject.transform.Find("grey").gameObject.SetActive(true);
            gameObject.transform.Find("grey").localPosition = new Vector3(3, 0, 0);
        }
    }
}
