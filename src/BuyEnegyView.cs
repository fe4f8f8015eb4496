/*
 * Energy shop page. It builds one button per energy item once, and refreshes two counters from the
 * package model on every enable. OnEnable registers events once. When network data is loaded, it
 * creates buttons for the shop type 1 entries of EnergyItemList under Table and repositions the
 * table. The friend button asks the model for the friend list, and the return and start buttons
 * both go back to the main view's ready state.
 */
using UnityEngine;

using System.Collections.Generic;

public class BuyEnegyView : View
{
    public UITable Table;
    bool hasRegist = false;
    bool m_hasInitShopData;

    public List<DiamondShopItemView> EnergyItems;
    public UILabel TipBeSendLabel;
    public UILabel TipAskLabe;
    void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }

        // Without loaded data, both the shop and the counters stay as they were.
        if (Service.HasLoadNetData)
        {
            if (!m_hasInitShopData)
            {
                for (int i = 0; i < ObjectManager.MyPkgModel.EnergyItemList.Count; i++)
                {
                    CreateAnEnegyShopItem(ObjectManager.MyPkgModel.EnergyItemList[i]);
                }
                Table.repositionNow = true;
                m_hasInitShopData = true;
            }

            // The counters are rewritten on every enable, although the buttons are built only
            // once. They show the model's received and asked energy against a fixed 10, for
            // example "3/10".
            TipBeSendLabel.text = "被赠送体力：" + ObjectManager.MyPkgModel.RecSendEnergy.ToString() + "/10";
            TipAskLabe.text = "已索要体力：" + ObjectManager.MyPkgModel.RecAskEnergy.ToString() + "/10";
        }
    }

    void CreateAnEnegyShopItem(DiamondShopItemData data)
    {
        if (data.GoodsShopType == 1)
        {
            if (BuyEnegyItem == null)
            {
                // Loaded once and reused for every energy item.
                BuyEnegyItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            GameObject obj = Instantiate(BuyEnegyItem) as GameObject;
            obj.transform.parent = Table.transform;
            obj.transform.localPosition = new Vector3(133.44f, 0f, 0);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            // Named by goods name, whereas the cream and diamond shops name their items by ID.
            obj.name = data.GoodsName;
            DiamondShopItemView enegyitemView = obj.GetComponent<DiamondShopItemView>();
            enegyitemView.MyData = data;
            EnergyItems.Add(enegyitemView);
            enegyitemView.SetData();
        }
    }

    private GameObject BuyEnegyItem;

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    private void GetEnergyFromFrd()
    {
        ObjectManager.MyPkgModel.RqtFriendList();
    }

    private void GameBeginButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    private void RegistEvent()
    {
    }
}
