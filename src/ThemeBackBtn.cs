using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix]
public class ThemeBackBtn : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // A Button must be on the same GameObject, or this throws.
        gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick() {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
