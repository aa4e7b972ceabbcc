/*
 * Forwards pointer clicks on this button to GameViews.Instance.AddFindError along with the click's
 * screen position.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
[Hotfix(HotfixFlag.Stateless)]
public class GamePressed : MonoBehaviour {

	void Start() {
		Button btn = GetComponent<Button>();

		EventTrigger trigger = btn.gameObject.GetComponent <EventTrigger>();
		EventTrigger.Entry entry = new EventTrigger.Entry ();
		entry.eventID = EventTriggerType.PointerClick;

		entry.callback = new EventTrigger.TriggerEvent ();
		entry.callback.AddListener (OnPressed);

		trigger.triggers.Add (entry);
	}

	void Update() {

	}

	void OnPressed(BaseEventData pointData)
	{
		// The target is transform.parent.parent, so this object must sit two levels below it; the
		// position is the current input module's mouse position.
		GameViews.Instance.AddFindError (transform.parent.parent, pointData.currentInputModule.input.mousePosition);
	}
}
