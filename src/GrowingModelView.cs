/*
 * Builds the growing list. On the first enable after net data has loaded, it instantiates one
 * ShopViewGrowingItem prefab for each skill in SkillList, parents it under GrowingTable and hands
 * it its SkillData. m_hasInitShopData keeps the items from being built twice. If data has not
 * loaded yet, nothing is built and a later enable tries again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrowingModelView : MonoBehaviour
{
    public UIPanel GrowingDragPanel;
    public UITable GrowingTable;
    public List<ShopViewGrowingItem> GrowingItems = new List<ShopViewGrowingItem>();
    private bool m_hasRigist = false;
    private bool m_hasInitShopData = false;
    void OnEnable()
    {
        if (!m_hasRigist)
        {
            RigistEventHandllers();
            m_hasRigist = true;
        }
        if (Service.HasLoadNetData)
        {
            if (!m_hasInitShopData)
            {
                for (int i = 0; i < ObjectManager.MyPkgModel.SkillList.Count; i++)
                {
                    CreateAGrowingItem(ObjectManager.MyPkgModel.SkillList[i]);
                }
                m_hasInitShopData = true;
            }
        }
    }
    /// <summary>
    /// The prefab must exist at this Resources path and carry a ShopViewGrowingItem. Each item is
    /// named after its skill, and MyData is assigned before SetData runs.
    /// </summary>
    void CreateAGrowingItem(SkillData myData)
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewGrowingItem"));
        go.transform.parent = GrowingTable.transform;
        go.transform.localPosition = new Vector3(133.44f, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.name = myData.SkillName;
        ShopViewGrowingItem item = go.GetComponent<ShopViewGrowingItem>();
        item.MyData = myData;
        GrowingItems.Add(item);
        item.SetData();
    }

    void CloseButton()
    {
        SceneManager.Back();
    }

    private void RigistEventHandllers()
    {

    }
}
