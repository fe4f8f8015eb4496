/*
 * Builds the diamond shop rows once, on the first enable after network data has loaded, from the
 * package model's diamond item list. Only shop type 2 items become rows. Each row is made from a
 * prefab loaded on first use and is parented under DiamondTable. Start makes DiamondTable active,
 * and the return button hands off to the assigned CancelButton component.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class GameDiamondShopView : View
{
    public UITable DiamondTable;
    public UITable PowerTable;
    public CancelButton cancel;
    #region AssemblyUI

    #endregion

    private bool hasRegist = false;

    public List<DiamondShopItemView> DiamondItems;
    GameObject BuyDiamondItem;

    private bool m_hasInitShopData = false;

    public GameDiamondShopView()
    {
    }

    void OnEnable()
    {
        if (!hasRegist)
        {
            hasRegist = true;
        }

        if (Service.HasLoadNetData && !m_hasInitShopData)
        {

            for (int i = 0; i < ObjectManager.MyPkgModel.DiamondItemList.Count; i++)
            {
                CreateAnDiamondShopItem(ObjectManager.MyPkgModel.DiamondItemList[i]);
            }
            // Both tables are told to re-lay out after the rows are added.
            PowerTable.repositionNow = true;
            DiamondTable.repositionNow = true;
            m_hasInitShopData = true;
        }
    }

    void Start()
    {
        DiamondTable.gameObject.SetActive(true);
    }

    void CreateAnDiamondShopItem(DiamondShopItemData data)
    {
        if (data.GoodsShopType == 2)
        {
            // The prefab is loaded once and reused for every later row.
            if (BuyDiamondItem == null)
            {
                BuyDiamondItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyDiamondItem") as GameObject;
            }

            GameObject itemView = GameObject.Instantiate(BuyDiamondItem) as GameObject;
            itemView.transform.parent = DiamondTable.transform;
            itemView.transform.localPosition = new Vector3(133.44f, 0, 0);
            itemView.transform.localScale = new Vector3(1f, 1f, 1f);
            itemView.name = data.ItemID.ToString();
            DiamondShopItemView item = itemView.GetComponent<DiamondShopItemView>();
            // MyData is set before SetData is called on the row.
            item.MyData = data;
            DiamondItems.Add(item);
            item.SetData();
        }
    }

    void MyReturnButton()
    {
        cancel.Invoke();
    }
}
