/*
 * Creates one achievement row per entry of the achievement model the first time the view is
 * enabled after network data has loaded, then on every enable refreshes each row and has the table
 * lay them out again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成就界面: 每个成就一行, 按 SortIndex 排列.
/// </summary>
public class MissionView : View
{
    public UITable Table;
    private List<MissionViewAchieveItem> m_items = new List<MissionViewAchieveItem>();

    void OnEnable()
    {
        // The count check stops rows from being created a second time on later enables; if data
        // has not loaded yet, no rows exist and SetData only repositions an empty table.
        if (Service.HasLoadNetData && m_items.Count == 0)
        {
            foreach (AchiData data in ObjectManager.MyAchiModel.AchiList)
            {
                GameObject obj = Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/MissionViewAchieveItem")) as GameObject;
                obj.transform.parent = Table.transform;
                obj.transform.localScale = Vector3.one;
                MissionViewAchieveItem item = obj.GetComponent<MissionViewAchieveItem>();
                item.MyData = data;
                m_items.Add(item);
            }
        }
        SetData();
    }

    /// <summary>
    /// 刷新每一行.
    /// </summary>
    public void SetData()
    {
        foreach (MissionViewAchieveItem item in m_items)
        {
            item.SetData();
        }
        // Rows can change size in their own SetData, so the table is flagged to reposition after
        // all of them are refreshed.
        Table.repositionNow = true;
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
    }
}
