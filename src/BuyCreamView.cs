/*
 * Fills the cream shop table with one button per cream item, the first time the view is enabled
 * after network data has loaded. OnEnable walks the model's CreamItemList. CreateAnCreamShopItem
 * keeps only shop type 5 entries and instantiates a cached prefab under Table, and the table is
 * then told to reposition.
 */
using UnityEngine;
using Common;

public class BuyCreamView : View
{
    public UITable Table;
    bool hasRegist = false;
    bool m_hasInitShopData;
    public System.Collections.Generic.List<DiamondShopItemView> CoinItems;

    void OnEnable()
    {
        // If the data hasn't loaded yet, nothing is built and the check runs again on the next
        // enable. Once built, the buttons are never rebuilt.
        if (Service.HasLoadNetData && !m_hasInitShopData)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.CreamItemList.Count; i++)
            {
                CreateAnCreamShopItem(ObjectManager.MyPkgModel.CreamItemList[i]);
            }
            Table.repositionNow = true;
            m_hasInitShopData = true;
        }
    }

    void CreateAnCreamShopItem(DiamondShopItemData data)
    {
        if (data.GoodsShopType == 5)
        {
            if (BuyCoinItem == null)
            {
                // The prefab is loaded on first use and cached in BuyCoinItem for the following
                // items.
                BuyCoinItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }
            GameObject obj = Instantiate(BuyCoinItem) as GameObject;
            obj.transform.parent = Table.transform;
            obj.transform.localPosition = new Vector3(133.44f, 0f, 0);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            // Items are named by item ID. SetData reads MyData, so it has to run after MyData is
            // assigned.
            obj.name = data.ItemID.ToString();
            DiamondShopItemView creamItemView = obj.GetComponent<DiamondShopItemView>();
            creamItemView.MyData = data;
            CoinItems.Add(creamItemView);
            creamItemView.SetData();
        }
    }

    private GameObject BuyCoinItem;

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }
}
