/*
 * Builds the coin shop list once, on the first enable after network data has loaded. Each entry of
 * the package model's coin item list goes through CreateAnCoinShopItem, which adds a prefab row
 * under Table only for shop type 4. It also skips one item ID when the SDK's telecom value is 2.
 * m_hasInitShopData stops later enables from adding rows twice. If data has not loaded yet, a
 * later enable tries again.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using CustomDataType;

public class BuyCoinView : View
{
    public UITable Table;

    private bool hasRegist = false;

    private bool m_hasInitShopData = false;

    public List<DiamondShopItemView> CoinItems;
    GameObject BuyCoinItem;

    public BuyCoinView()
    {
    }

    void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }

        if (Service.HasLoadNetData && !m_hasInitShopData)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.CoinItemList.Count; i++)
            {
                CreateAnCoinShopItem(ObjectManager.MyPkgModel.CoinItemList[i]);
            }
            // Makes the table lay out the newly added children.
            Table.repositionNow = true;
            m_hasInitShopData = true;
        }
    }

    void CreateAnCoinShopItem(DiamondShopItemData data)
    {
        if (SDKManager.getInstance().getTelecom() == 2 && data.ItemID == 5001103)
        {
            return;
        }
        if (data.GoodsShopType == 4)
        {
            // The prefab is loaded on first use and cached for later rows.
            if (BuyCoinItem == null)
            {
                BuyCoinItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject itemView = GameObject.Instantiate(BuyCoinItem) as GameObject;
            itemView.transform.parent = Table.transform;
            // Local position and scale are set after parenting so the row takes the table's space
            // and scale.
            itemView.transform.localPosition = new Vector3(133.44f, 0, 0);
            itemView.transform.localScale = new Vector3(1f, 1f, 1f);
            itemView.name = data.ItemID.ToString();
            DiamondShopItemView item = itemView.GetComponent<DiamondShopItemView>();
            // MyData is assigned before SetData is called.
            item.MyData = data;
            CoinItems.Add(item);
            item.SetData();
        }
    }

    void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    void GameBeginButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    void RegistEvent()
    {
    }
}
