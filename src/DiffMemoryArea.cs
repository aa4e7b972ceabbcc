/*
 * Randomly hides and drops difference objects until m_DiffNum remain, then hooks each survivor's
 * button to GameViews.Instance and hands it the list and count. Trimming must finish before
 * InitData, because click ids and result keys are positions in the trimmed list.
 */
using UnityEngine;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class DiffMemoryArea : LuaMonobehaviour
{
    public int m_DiffNum = 3;

    public System.Collections.Generic.List<GameObject> m_MemoryDiff;

    void Start()
    {
        int count = m_MemoryDiff.Count;
        // Each pass removes one item, so i equals the list size; 5 items with m_DiffNum 3 run i=5
        // and i=4, leaving 3.
        for (int i = count; i > m_DiffNum; i--)
        {
            int randomNum = UnityEngine.Random.Range(0, i);
            m_MemoryDiff[randomNum].SetActive(false);
            MyDebug.Log("x:" + randomNum);
            m_MemoryDiff.RemoveAt(randomNum);
        }
        InitData();
    }

    private void InitData()
    {
        if (m_MemoryDiff.Count <= 0)
            return;
        transform.Find("TuOne").gameObject.SetActive(true);
        transform.Find("TuTwo").gameObject.SetActive(false);
        // Clearing first keeps the Add calls below from hitting keys left by an earlier setup.
        GameViews.Instance.m_ResultDic.Clear();
        for (int i = 0; i < m_MemoryDiff.Count; i++)
        {
            // Each listener gets its own copy of the index instead of sharing the loop variable.
            int diffId = i;
            m_MemoryDiff[i].GetComponent<UnityEngine.UI.Button>().onClick
                .AddListener(()=> { GameViews.Instance.DiffClick(diffId); });
            GameViews.Instance.m_ResultDic.Add(i, false);
        }
        transform.Find("TuTwo").GetComponent<UnityEngine.UI.Button>().onClick
            .AddListener(() => { GameViews.Instance.FindError(); });

        GameViews.Instance.m_MemoryDiffList = m_MemoryDiff;
        GameViews.Instance.m_FindNum = m_MemoryDiff.Count;
    }

    void Update()
    {

    }
}
