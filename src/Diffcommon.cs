/*
 * Picks and wires the differences of a two-picture round: Start hides random pairs until m_DiffNum
 * remain, then InitData routes each pair's clicks to GameViews.Instance by index and shares the
 * lists and an all-false result dictionary with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using DG.Tweening;

[Hotfix(HotfixFlag.Stateless)]
public class Diffcommon : LuaMonobehaviour {
	public int m_DiffNum = 5;

	public List<GameObject> m_TuOneDiffList;
	public List<GameObject> m_TuTwoDiffList;

	private List<GameObject> m_TuOneTrueDiffList;
	private List<GameObject> m_TuTwoTrueDiffList;

	public GameObject m_TuOne;
	public GameObject m_TwoOne;

	public Dictionary<int, bool> m_ResultDic = new Dictionary<int, bool>();

	void Start() {
		MyDebug.Log ("m_DiffNum:" + m_DiffNum);
		// i equals the current count, so Random.Range(0, i) can pick any remaining index; with 8
		// pairs and m_DiffNum 5, three pairs are hidden and removed.
		for (int i = m_TuOneDiffList.Count; i > m_DiffNum; i--) {
			int x = UnityEngine.Random.Range (0, i);

			MyDebug.Log ("x:" + x);
			m_TuOneDiffList [x].SetActive (false);
			m_TuTwoDiffList [x].SetActive (false);

			// Removing the same index from both lists keeps the pairs aligned.
			m_TuOneDiffList.RemoveAt (x);
			m_TuTwoDiffList.RemoveAt (x);
		}

		MyDebug.Log ("" + m_TuOneDiffList.Count);

		InitData ();
	}

	void InitData()
	{
		if (m_TuOneDiffList.Count != m_TuTwoDiffList.Count) {
			return;
		}

		for (int i = 0; i < m_TuOneDiffList.Count; i++) {
			// Copying i gives each listener its own index instead of the shared loop variable.
			int x = i;
			MyDebug.Log ("x1:" + x);
			m_TuOneDiffList[x].SetActive(true);
			m_TuOneDiffList[x].GetComponent<Button>().onClick.AddListener(()=>{
				GameViews.Instance.DiffClick(x);
			});

			m_TuTwoDiffList[x].SetActive(true);
			m_TuTwoDiffList[x].GetComponent<Button>().onClick.AddListener(()=>{
				GameViews.Instance.DiffClick(x);
			});

			m_ResultDic.Add(i, false);
		}

		GameViews.Instance.m_TuOneDiffList = m_TuOneDiffList;
		GameViews.Instance.m_TuTwoDiffList = m_TuTwoDiffList;

		GameViews.Instance.m_ResultDic = m_ResultDic;

		m_TuOne.GetComponent<Button>().onClick.AddListener(()=>{
			GameViews.Instance.FindError();
		});

		m_TwoOne.GetComponent<Button>().onClick.AddListener(()=>{
			GameViews.Instance.FindError();
		});

		GameViews.Instance.m_FindNum = m_TuOneDiffList.Count;
	}

	void Update() {
	}
}
