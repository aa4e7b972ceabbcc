/*
 * On click, pauses via GameViews.Instance.ShowStopView(true), opens the GameMenu prefab as a
 * second-page dialog and calls isShowAds with 8.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
public class GameMenuBtn : MonoBehaviour {

	void Start() {
		gameObject.GetComponent<Button>().onClick.AddListener (OnClick);
	}

	void OnClick()
	{
		GameViews.Instance.ShowStopView (true);

		ControlsBase<PopDialogControl>.Instance.popSecPageDialog("Prefab/Setting/GameMenu");
		ControlsBase<SDKShowAds>.Instance.isShowAds(8);
	}

	void Update() {

	}
}
