/*
 * Two-tab shop with a diamond table and an energy table, filled once and switched either by its
 * buttons or by notifications. OnEnable registers the two notification handlers once. When network
 * data is loaded, it passes every diamond and energy list entry through CreateAnDiamondShopItem,
 * which sorts entries by shop type into the right table and item list. The button handlers switch
 * tabs through coroutines that show the new tab first and hide the old one 0.01 seconds later. The
 * notification handlers switch at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Common;

public class DiamondShopView : View
{
    public UITable DiamondTable;
    public UITable PowerTable;
    public List<DiamondShopItemView> EnergyItems;
    public List<DiamondShopItemView> DiamondItems;
    public UISprite MoneyPanelBackGround;
    public UISprite PowerPanelBackGround;
    public GameObject MoneyButton;
    public GameObject PowerButton;
    public UILabel MoneyTitle;
    public UILabel PowerTitle;

    bool hasRegist = false;
    bool m_hasInitShopData;
    void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }

        // Building waits until data has loaded and happens only once, so later changes to the
        // model's lists are not reflected.
        if (Service.HasLoadNetData && !m_hasInitShopData)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.DiamondItemList.Count; i++)
            {
                CreateAnDiamondShopItem(ObjectManager.MyPkgModel.DiamondItemList[i]);
            }
            // Both lists go through the same filter, so a type 1 entry lands on the energy page
            // whichever list it came from.
            ObjectManager.MyPkgModel.EnergyItemList.ForEach(CreateAnDiamondShopItem);
            // Both tables are repositioned after all items have been parented.
            PowerTable.repositionNow = true;
            DiamondTable.repositionNow = true;
            m_hasInitShopData = true;
        }
    }

    void Start()
    {
        // The diamond table starts visible.
        DiamondTable.gameObject.SetActive(true);
    }

    private void CreateAnDiamondShopItem(DiamondShopItemData data)
    {
        // Entries of any type other than 1 and 2 are ignored.
        if (data.GoodsShopType == 2 || data.GoodsShopType == 1)
        {
            // Both prefabs are loaded together, keyed only on BuyDiamondItem being null, so
            // BuyEnegyItem is also set by the first call.
            if (BuyDiamondItem == null)
            {
                BuyDiamondItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyDiamondItem") as GameObject;
                BuyEnegyItem = Resources.Load("Prefabs/UIPrefabs/Buttons/BuyEnegyItem") as GameObject;
            }

            // 体力 (1) 放在体力页, 钻石 (2) 放在钻石页
            bool energy = data.GoodsShopType == 1;
            GameObject obj = Instantiate(energy ? BuyEnegyItem : BuyDiamondItem) as GameObject;
            obj.transform.parent = (energy ? PowerTable : DiamondTable).transform;
            obj.transform.localPosition = new Vector3(133.44f, 0f, 0);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            // Named by item ID. MyData must be set before SetData reads it.
            obj.name = data.ItemID.ToString();
            DiamondShopItemView diamonditemView = obj.GetComponent<DiamondShopItemView>();
            diamonditemView.MyData = data;
            (energy ? EnergyItems : DiamondItems).Add(diamonditemView);
            diamonditemView.SetData();
        }
    }

    private GameObject BuyDiamondItem;
    private GameObject BuyEnegyItem;

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    private void MyDiamondButton()
    {
        StartCoroutine(IEDiamondButton());
    }
    /// <summary>
    /// Switches to the diamond tab at once. It shows the money title, the diamond table, its
    /// background and the button that leads to energy, and hides their energy counterparts.
    /// </summary>
    public void SetBuyDiamond()
    {
        MoneyTitle.gameObject.SetActive(true);
        PowerButton.SetActive(true);
        DiamondTable.gameObject.SetActive(true);
        MoneyPanelBackGround.gameObject.SetActive(true);


        PowerTitle.gameObject.SetActive(false);
        PowerTable.gameObject.SetActive(false);
        MoneyButton.SetActive(false);
        PowerPanelBackGround.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reaches the same end state as SetBuyDiamond, but hides the energy parts 0.01 seconds after
    /// the diamond parts appear, so both tabs are briefly active.
    /// </summary>
    IEnumerator IEDiamondButton()
    {
        MoneyTitle.gameObject.SetActive(true);
        PowerButton.SetActive(true);
        DiamondTable.gameObject.SetActive(true);
        MoneyPanelBackGround.gameObject.SetActive(true);


        yield return new WaitForSeconds(0.01f);
        PowerTitle.gameObject.SetActive(false);
        PowerTable.gameObject.SetActive(false);
        MoneyButton.SetActive(false);
        PowerPanelBackGround.gameObject.SetActive(false);
    }

    private void MyPowerButton()
    {
        StartCoroutine(IEPowerButton());
    }

    /// <summary>
    /// Mirror of SetBuyDiamond for the energy tab.
    /// </summary>
    public void SetBuyEnergy()
    {
        PowerTitle.gameObject.SetActive(true);
        PowerTable.gameObject.SetActive(true);
        PowerTitle.gameObject.SetActive(true);
        MoneyButton.SetActive(true);
        PowerPanelBackGround.gameObject.SetActive(true);

        MoneyTitle.gameObject.SetActive(false);
        DiamondTable.gameObject.SetActive(false);
        PowerButton.SetActive(false);
        MoneyPanelBackGround.gameObject.SetActive(false);
    }

    /// <summary>
    /// Mirror of IEDiamondButton: the energy parts appear first and the diamond parts go 0.01
    /// seconds later.
    /// </summary>
    IEnumerator IEPowerButton()
    {
        PowerTitle.gameObject.SetActive(true);
        PowerTable.gameObject.SetActive(true);
        PowerTitle.gameObject.SetActive(true);
        MoneyButton.SetActive(true);
        PowerPanelBackGround.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.01f);
        MoneyTitle.gameObject.SetActive(false);
        DiamondTable.gameObject.SetActive(false);
        PowerButton.SetActive(false);
        MoneyPanelBackGround.gameObject.SetActive(false);
    }

    private void ToBuyEnergyEvent(NotifyArgs e)
    {
        SetBuyEnergy();
    }

    private void ToBuyDiamondEvent(NotifyArgs e)
    {
        SetBuyDiamond();
    }

    private void GameBeginButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    private void RegistEvent()
    {
        // Other code can switch this view's tab by posting these events; the handlers use the
        // immediate setters.
        AddEventHandler(NotifyEventTypes.UIDiamondViewBuyEnergy.ToString(), new NotifyManager.StandardDelegate(ToBuyEnergyEvent));
        AddEventHandler(NotifyEventTypes.UIDiamondViewBuyDiamond.ToString(), new NotifyManager.StandardDelegate(ToBuyDiamondEvent));
    }
}
