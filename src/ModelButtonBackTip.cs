using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Util;

public class ModelButtonBackTip : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        this.gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            // The tap returns from the first-mode tip only in scene tag 4; elsewhere it does
            // nothing.
            if (Singleton<SceneManager>.Instance.SceneTag == SceneTag.GAME)
            {
                GameViews.Instance.FirstModeTipBack();
            }
        });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
