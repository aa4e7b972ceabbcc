/*
 * Popups are instantiated from Resources prefabs. They are parented under the scene object
 * "Second_UI" when one exists, keeping their local layout, and otherwise stay at the scene root.
 * popTipsDialog fills the prefab's "Text" child and wires its "ok" and "cancel" children so that
 * each runs its callback and then destroys the dialog.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PopDialogControl : ControlsBase<PopDialogControl>
{
    public void popSecPageDialog(string path)
    {
        OpenSecPrefab(path);
    }

    public GameObject OpenSecPrefab(string path)
    {
        Object prefab = Resources.Load(path);
        if (prefab == null)
        {
            Debug.LogError("Prefab not found: " + path);
            return null;
        }
        GameObject go = Object.Instantiate(prefab) as GameObject;
        GameObject secondUI = GameObject.Find("Second_UI");
        if (secondUI != null)
        {
            go.transform.SetParent(secondUI.transform, false);
        }
        return go;
    }

    public void popTipsDialog(string text, UnityAction ok, UnityAction cancel)
    {
        GameObject go = OpenSecPrefab("Prefab/Tip/TipsDialog");
        go.transform.Find("Text").GetComponent<Text>().text = text;
        go.transform.Find("ok").GetComponent<Button>().onClick.AddListener(() =>
        {
            ok();
            Object.Destroy(go);
        });
        go.transform.Find("cancel").GetComponent<Button>().onClick.AddListener(() =>
        {
            cancel();
            Object.Destroy(go);
        });
    }
}
