/*
 * Builds the help screen for one HelpType. SetData filters Config/Help for pages of that type. It
 * fills one pooled HelpItemView per page, creating views from the HelpItem prefab only when there
 * are fewer views than pages, and hides the rest. It then asks the table to lay them out again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 帮助: 一种帮助的每一页 (Config/Help) 一个 HelpItemView.
/// </summary>
public class HelpView : View
{
    public UITable Table;
    /// <summary>
    /// Grows but never shrinks; views are reused across calls.
    /// </summary>
    private List<HelpItemView> m_items = new List<HelpItemView>();

    public void SetData(HelpType type)
    {
        List<HelpConfigData> pages = new List<HelpConfigData>();
        foreach (HelpConfigData page in ConfigManager.Instance.HelpDB._dataTable)
        {
            if (page.Type == type)
            {
                pages.Add(page);
            }
        }
        for (int i = 0; i < pages.Count; i++)
        {
            // New views are created only once the list runs out, for example when a third page
            // arrives and there are two views.
            if (i == m_items.Count)
            {
                GameObject obj = Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/HelpItem")) as GameObject;
                obj.transform.parent = Table.transform;
                // Resets the scale after reparenting under the table.
                obj.transform.localScale = Vector3.one;
                m_items.Add(obj.GetComponent<HelpItemView>());
            }
            // Names each row by its page index, so rows carry their page order.
            m_items[i].gameObject.name = i.ToString();
            m_items[i].gameObject.SetActive(true);
            m_items[i].SetData(pages[i]);
        }
        // For example, 3 pages and 5 views leave views 3 and 4 hidden.
        for (int i = pages.Count; i < m_items.Count; i++)
        {
            m_items[i].gameObject.SetActive(false);
        }
        Table.repositionNow = true;
    }

    private void MyReturnButton()
    {
        SceneManager.Back();
    }
}
