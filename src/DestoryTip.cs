/*
 * Makes a tip close itself when clicked. While it exists, its object is listed in
 * BackButtonContrils.m_SecondType, and the entry is removed when the object is destroyed by any
 * means.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
public class DestoryTip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
        BackButtonContrils.m_SecondType.Add(this.gameObject);
		this.gameObject.GetComponent<Button>().onClick.AddListener(()=>{
			Destroy(this.gameObject);
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnDestroy() {

        if(BackButtonContrils.m_SecondType.Count > 0)
        {
            BackButtonContrils.m_SecondType.Remove(this.gameObject);
        }
	}
}
