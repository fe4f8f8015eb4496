/*
 * Lists the friend ranking in a UITable, with one pooled row per FriendData in the order FrdModel
 * keeps. The rows are refilled every time the view is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 好友排行: 每个好友一行, 按分数从高到低.
/// </summary>
public class RankView : View
{
    public UITable Table;
    private List<RankViewRankItem> m_items = new List<RankViewRankItem>();

    void OnEnable()
    {
        SetData();
    }

    public void SetData()
    {
        List<FriendData> list = ObjectManager.MyFrdModel.FrdList;
        for (int i = 0; i < list.Count; i++)
        {
            // A row is created only when the pool runs out, so the pool grows but never shrinks;
            // rows past the list are hidden below.
            if (i == m_items.Count)
            {
                GameObject obj = Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/RankViewRankItem")) as GameObject;
                obj.transform.parent = Table.transform;
                obj.transform.localScale = Vector3.one;
                m_items.Add(obj.GetComponent<RankViewRankItem>());
            }
            // Zero-padded names such as 007 keep the rows in index order when they are compared by
            // name as text.
            m_items[i].gameObject.name = i.ToString("D3");
            m_items[i].MyData = list[i];
            m_items[i].gameObject.SetActive(true);
            m_items[i].SetData(i);
            m_items[i].LoadPicture();
        }
        for (int i = list.Count; i < m_items.Count; i++)
        {
            m_items[i].gameObject.SetActive(false);
        }
        // Asks the table to lay its rows out again after their activation changed.
        Table.repositionNow = true;
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
    }
}
