/*
 * Builds and runs the shop screen's three scrolling lists: pets with eggs, growing skills and
 * avatars, all taken from the player's package model. On the first enable after network data is
 * loaded, it instantiates one prefab item per entry, marks catalogue pets as owned when PetList
 * holds the same PetID, and records the in-use pet item. Tab buttons swap the visible table and
 * tab through short coroutines. A drag event hides item contents outside a vertical window set in
 * Start, and model and notify events refresh or add items. Event handlers are registered once per
 * component.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ShopView : View
{
    public GameObject SelectModel;
    public GameObject PetModel;
    public GameObject AvatarModel;
    public GameObject GrowingModel;

    public List<ShopViewPetItem> PetItems = new List<ShopViewPetItem>();
    public List<ShopViewGrowingItem> GrowingItems = new List<ShopViewGrowingItem>();
    public List<ShopViewAvatarItem> AvatarItems = new List<ShopViewAvatarItem>();

    public UIPanel PetDragPanel;
    public UIPanel GrowingDragPanel;
    public UIPanel AvatarDragPanel;

    public UITable PetTable;
    public UITable GrowingTable;
    public UITable AvatarTable;
    public GameObject PetBackGround;
    public GameObject GrowingBackGround;
    public GameObject AvatarBackGround;

    public GameObject PetButton;
    public GameObject GrowingButton;
    public GameObject AvatarButton;

    public UILabel PetTitleLable;
    public UILabel GrowingTitleLable;
    public UILabel AvatarTitleLable;

    public GameObject PetTap;
    public GameObject GrowingTap;
    public GameObject AvatarTap;

    /// <summary>
    /// Pet item whose data is in use; when several are, the last one created wins.
    /// </summary>
    public GameObject ChooseedPetItem;

    private bool m_hasRigist;
    private bool m_hasInitShopData;

    /// <summary>
    /// Vertical window used by DragLitsener: an item's contents stay visible only while panel y
    /// plus item y lies between m_downLimit and m_upLimit.
    /// </summary>
    private float m_upLimit;
    private float m_downLimit;

    /// <summary>
    /// Sets the x of each table's parent panel clip range and local position to 0, keeping their
    /// other components, then derives the drag window.
    /// </summary>
    private void Start()
    {
        PetTable.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(0, PetTable.transform.parent.GetComponent<UIPanel>().clipRange.y, PetTable.transform.parent.GetComponent<UIPanel>().clipRange.z, PetTable.transform.parent.GetComponent<UIPanel>().clipRange.w);
        PetTable.transform.parent.transform.localPosition = new Vector3(0, PetTable.transform.parent.transform.localPosition.y, PetTable.transform.parent.transform.localPosition.z);

        GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(0, GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange.y, GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange.z, GrowingTable.transform.parent.GetComponent<UIPanel>().clipRange.w);
        GrowingTable.transform.parent.transform.localPosition = new Vector3(0, GrowingTable.transform.parent.transform.localPosition.y, GrowingTable.transform.parent.transform.localPosition.z);

        AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange = new Vector4(0, AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange.y, AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange.z, AvatarTable.transform.parent.GetComponent<UIPanel>().clipRange.w);
        AvatarTable.transform.parent.transform.localPosition = new Vector3(0, AvatarTable.transform.parent.transform.localPosition.y, AvatarTable.transform.parent.transform.localPosition.z);

        // m_upLimit starts at 0, so this gives 192. m_downLimit is the pet panel's y minus 945;
        // for example, a panel at y 100 gives -845.
        m_upLimit += 192;
        m_downLimit = PetDragPanel.transform.localPosition.y;
        m_downLimit -= 751;
        m_downLimit -= 194;
    }

    /// <summary>
    /// Each GoTo handler leaves exactly one of the four model objects active.
    /// </summary>
    private void GoToPetButton()
    {
        PetModel.SetActive(true);
        SelectModel.SetActive(false);
        AvatarModel.SetActive(false);
        GrowingModel.SetActive(false);
    }

    private void GoToAvatarButton()
    {
        PetModel.SetActive(false);
        SelectModel.SetActive(false);
        AvatarModel.SetActive(true);
        GrowingModel.SetActive(false);
    }

    private void GoToGrowingButton()
    {
        PetModel.SetActive(false);
        SelectModel.SetActive(false);
        AvatarModel.SetActive(false);
        GrowingModel.SetActive(true);
    }

    private void OnEnable()
    {
        if (m_hasRigist == false)
        {
            RigistEventHandllers();
            m_hasRigist = true;
        }
        // The lists are built only once. If network data is not loaded on the first enable, the
        // build waits for a later enable.
        if (Service.HasLoadNetData && m_hasInitShopData == false)
        {
            // Sorting must come first because idMap stores positions in the sorted PetList.
            ObjectManager.MyPkgModel.SortPetList();

            // The starting tab state matches the end state of IEPetButton: pet table and tab
            // shown, pet button hidden, the other two buttons shown.
            PetTable.gameObject.SetActive(true);
            PetTap.SetActive(true);

            GrowingButton.SetActive(true);
            AvatarButton.SetActive(true);

            GrowingTable.gameObject.SetActive(false);
            GrowingTap.SetActive(false);
            PetButton.SetActive(false);

            AvatarTable.gameObject.SetActive(false);
            AvatarTap.SetActive(false);

            // Maps PetID to its index in PetList; a duplicate PetID makes Add throw
            // ArgumentException.
            Dictionary<int, int> idMap = new Dictionary<int, int>();
            for (int i = 0; i < ObjectManager.MyPkgModel.PetList.Count; i++)
            {
                idMap.Add(ObjectManager.MyPkgModel.PetList[i].PetID, i);
            }

            List<PetData> allPetDatas = ObjectManager.MyPkgModel.allPetDatas;

            for (int i = 0; i < ObjectManager.MyPkgModel.allPetDatas.Count; i++)
            {
                PetData itemData;

                // Owned pets use the PetList object and catalogue-only pets the catalogue object,
                // and own is written on that object itself. Example: PetList [7] and catalogue [5,
                // 7] give idMap {7: 0}, so pet 5 shows catalogue data with own false and pet 7
                // shows PetList[0] with own true.
                if (idMap.ContainsKey(allPetDatas[i].PetID))
                {
                    int index = idMap[allPetDatas[i].PetID];
                    itemData = ObjectManager.MyPkgModel.PetList[index];
                    itemData.own = true;
                }
                else
                {
                    itemData = allPetDatas[i];
                    itemData.own = false;
                }

                CreateAPetItem(itemData);
            }

            // Eggs go into the same pet table after every pet.
            for (int i = 0; i < ObjectManager.MyPkgModel.PetEggList.Count; i++)
            {
                CreateAPetEggItem(ObjectManager.MyPkgModel.PetEggList[i]);
            }

            for (int i = 0; i < ObjectManager.MyPkgModel.SkillList.Count; i++)
            {
                CreateAGrowingItem(ObjectManager.MyPkgModel.SkillList[i]);
            }

            for (int i = 0; i < ObjectManager.MyPkgModel.AvatarList.Count; i++)
            {
                CreateAnAvatarItem(ObjectManager.MyPkgModel.AvatarList[i]);
            }

            m_hasInitShopData = true;
        }
    }

    /// <summary>
    /// Loads and instantiates the pet item prefab under PetTable and flags it as an egg before
    /// adding it to PetItems. IsEgg is what lets PetListChange skip egg items.
    /// </summary>
    private void CreateAPetEggItem(PetEggData myData)
    {
        GameObject newShopViewPetItem = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewPetItem"));
        newShopViewPetItem.transform.parent = PetTable.transform;
        newShopViewPetItem.transform.localPosition = new Vector3(133.44f, 0, 0);
        newShopViewPetItem.transform.localScale = new Vector3(1, 1, 1);
        newShopViewPetItem.name = "0" + myData.EggID;
        ShopViewPetItem theShopViewPetItem = newShopViewPetItem.GetComponent<ShopViewPetItem>();
        theShopViewPetItem.MyEggData = myData;
        theShopViewPetItem.IsEgg = true;
        PetItems.Add(theShopViewPetItem);
        theShopViewPetItem.SetData();
        if (myData.IsUsing)
        {
            ChooseedPetItem = newShopViewPetItem;
        }
    }

    private void CreateAPetItem(PetData myData)
    {
        GameObject newShopViewPetItem = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewPetItem"));
        newShopViewPetItem.transform.parent = PetTable.transform;
        newShopViewPetItem.transform.localPosition = new Vector3(133.44f, 0, 0);
        newShopViewPetItem.transform.localScale = new Vector3(1, 1, 1);
        newShopViewPetItem.name = "1" + myData.SortName;
        ShopViewPetItem theShopViewPetItem = newShopViewPetItem.GetComponent<ShopViewPetItem>();
        theShopViewPetItem.IsEgg = false;
        theShopViewPetItem.MyData = myData;
        PetItems.Add(theShopViewPetItem);
        theShopViewPetItem.SetData();
        // Asks the UITable to lay out its children again; of the four creators, only pet creation
        // sets this flag.
        PetTable.repositionNow = true;
        if (myData.IsUsing)
        {
            ChooseedPetItem = newShopViewPetItem;
        }
    }

    /// <summary>
    /// Same build steps as pet items, but placed under GrowingTable, named by SkillName, and with
    /// no in-use tracking.
    /// </summary>
    private void CreateAGrowingItem(SkillData myData)
    {
        GameObject newShopViewGrowingItem = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewGrowingItem"));
        newShopViewGrowingItem.transform.parent = GrowingTable.transform;
        newShopViewGrowingItem.transform.localPosition = new Vector3(133.44f, 0, 0);
        newShopViewGrowingItem.transform.localScale = new Vector3(1, 1, 1);
        newShopViewGrowingItem.name = myData.SkillName;
        ShopViewGrowingItem theShopViewGrowingItem = newShopViewGrowingItem.GetComponent<ShopViewGrowingItem>();
        theShopViewGrowingItem.MyData = myData;
        GrowingItems.Add(theShopViewGrowingItem);
        theShopViewGrowingItem.SetData();
    }

    private void CreateAnAvatarItem(AvatarData myData)
    {
        GameObject newShopViewAvatarItem = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/ShopViewAvatarItem"));
        newShopViewAvatarItem.transform.parent = AvatarTable.transform;
        newShopViewAvatarItem.transform.localPosition = new Vector3(130.44f, 0, 0);
        newShopViewAvatarItem.transform.localScale = new Vector3(1, 1, 1);
        newShopViewAvatarItem.name = myData.AvatarName;
        ShopViewAvatarItem theShopAvatarViewItem = newShopViewAvatarItem.GetComponent<ShopViewAvatarItem>();
        theShopAvatarViewItem.MyData = myData;
        AvatarItems.Add(theShopAvatarViewItem);
        theShopAvatarViewItem.SetData();
    }

    private void MyPetButton()
    {
        StartCoroutine(IEPetButton());
    }

    /// <summary>
    /// Shows the incoming table, its tab and the other buttons first, waits 0.01 seconds, then
    /// hides the rest, so for that moment two tables are active at once. The avatar and growing
    /// coroutines follow the same order.
    /// </summary>
    private IEnumerator IEPetButton()
    {
        PetTable.gameObject.SetActive(true);
        PetTap.SetActive(true);

        GrowingButton.SetActive(true);
        AvatarButton.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        GrowingTable.gameObject.SetActive(false);
        GrowingTap.SetActive(false);
        PetButton.SetActive(false);

        AvatarTable.gameObject.SetActive(false);
        AvatarTap.SetActive(false);
    }

    private void MyAvatarButton()
    {
        StartCoroutine(IEAvatarButton());
    }

    private IEnumerator IEAvatarButton()
    {
        PetButton.SetActive(true);
        GrowingButton.SetActive(true);

        AvatarTable.gameObject.SetActive(true);
        AvatarTap.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        AvatarButton.SetActive(false);

        PetTable.gameObject.SetActive(false);
        PetTap.SetActive(false);

        GrowingTable.gameObject.SetActive(false);
        GrowingTap.SetActive(false);
    }

    private void MyGrowingButton()
    {
        StartCoroutine(IEGrowingButton());
    }

    private IEnumerator IEGrowingButton()
    {
        GrowingTable.gameObject.SetActive(true);
        GrowingTap.SetActive(true);

        PetButton.SetActive(true);
        AvatarButton.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        PetTable.gameObject.SetActive(false);
        GrowingButton.SetActive(false);
        PetTap.SetActive(false);

        AvatarTable.gameObject.SetActive(false);
        AvatarTap.SetActive(false);
    }

    /// <summary>
    /// Leaves the shop for the main view in its Ready sub-state.
    /// </summary>
    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
    }

    private void BuyItemEvent(NotifyArgs e)
    {

    }

    /// <summary>
    /// Assumes a PetList change means one pet was appended, so only the last entry gets an item; an
    /// empty list would throw. A pet the list already shows (from the catalogue) takes the owned
    /// data in its item instead of a second item.
    /// </summary>
    private void PetListChange(NotifyArgs e)
    {
        PetData newPet = ObjectManager.MyPkgModel.PetList[ObjectManager.MyPkgModel.PetList.Count - 1];
        // The IsEgg test comes first so that && never reads MyData of egg items, which
        // CreateAPetEggItem never assigns.
        ShopViewPetItem listed = PetItems.Find(item => !item.IsEgg && item.MyData.PetID == newPet.PetID);
        if (listed != null)
        {
            // Rebinds the existing catalogue item to the owned PetData and refreshes it instead of
            // creating a duplicate item.
            listed.MyData = newPet;
            listed.SetData();
            return;
        }
        CreateAPetItem(newPet);
    }

    public void LoginInitEvent(NotifyArgs e)
    {
    }

    /// <summary>
    /// Runs when a drag starts and, for each active table, toggles item contents by position.
    /// Example: panel y 300 with item y -100 gives 200, above 192, so the item is hidden; item y
    /// -200 gives 100, so it is shown. Avatar items toggle only HideGroup, while growing and pet
    /// items also toggle TweenLable.
    /// </summary>
    private void DragLitsener(NotifyArgs e)
    {

        if (AvatarTable.gameObject.activeSelf)
        {
            CommonTools.ApplyAllItem(AvatarItems, item =>
            {
                if ((AvatarDragPanel.transform.localPosition.y + item.transform.localPosition.y > m_upLimit) || (AvatarDragPanel.transform.localPosition.y + item.transform.localPosition.y < m_downLimit))
                {
                    item.HideGroup.SetActive(false);
                }
                else
                {
                    item.HideGroup.SetActive(true);
                }
            });
        }

        if (GrowingTable.gameObject.activeSelf)
        {
            CommonTools.ApplyAllItem(GrowingItems, item =>
            {
                if ((GrowingDragPanel.transform.localPosition.y + item.transform.localPosition.y > m_upLimit) || (GrowingDragPanel.transform.localPosition.y + item.transform.localPosition.y < m_downLimit))
                {
                    item.HideGroup.SetActive(false);
                    item.TweenLable.gameObject.SetActive(false);
                }
                else
                {
                    item.HideGroup.SetActive(true);
                    item.TweenLable.gameObject.SetActive(true);
                }
            });
        }
        if (PetTable.gameObject.activeSelf)
        {
            CommonTools.ApplyAllItem(PetItems, item =>
            {
                if ((PetDragPanel.transform.localPosition.y + item.transform.localPosition.y > m_upLimit) || (PetDragPanel.transform.localPosition.y + item.transform.localPosition.y < m_downLimit))
                {
                    item.HideGroup.SetActive(false);
                    item.TweenLable.gameObject.SetActive(false);
                }
                else
                {
                    item.HideGroup.SetActive(true);
                    item.TweenLable.gameObject.SetActive(true);
                }
            });
        }
    }

    /// <summary>
    /// Refreshes every pet item when the ActionUseDragonFly event arrives.
    /// </summary>
    private void BuyAndUseItemEvent(NotifyArgs e)
    {
        CommonTools.ApplyAllItem(PetItems, item =>
        {
            item.SetData();
        });
    }

    /// <summary>
    /// Refreshes every avatar item when the use-avatar event arrives.
    /// </summary>
    private void UseAvatarEvent(NotifyArgs e)
    {
        CommonTools.ApplyAllItem(AvatarItems, item =>
        {
            item.SetData();
        });
    }


    /// <summary>
    /// Binds PetListChange to the package model's PetList property and attaches the other handlers
    /// to notify events and the panel start-drag event.
    /// </summary>
    private void RigistEventHandllers()
    {
        AddEventHandler(NotifyEventTypes.ActionBuyItem.ToString(), BuyItemEvent);
        BindModel(ObjectManager.MyPkgModel, "PetList", PetListChange);
        AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);
        AddEventHandler(NotifyEventTypes.ActionUseDragonFly.ToString(), BuyAndUseItemEvent);
        AddEventHandler(NotifyEventTypes.ActionUseAvatar.ToString(), UseAvatarEvent);
    }
}
