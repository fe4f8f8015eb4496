/*
 * Drives the screen shown before a run starts. It holds one SelectObject button per entry of the
 * package's boost list, models of the player's avatar and pet, a price label for the chosen
 * boosts, and buttons that lead to shops, help and game start. Start builds the buttons once. Each
 * OnEnable clears SceneManager.m_selectedItem and calls SetData, which resets every button and
 * rebuilds both models, so the selection starts empty each time the view appears. Buttons call
 * back into ItemSelect, which charges owned boosts against their count and unowned ones against
 * coin, then refreshes the price label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ReadyView : View
{
    public UIGrid SelectGrid;		//道具行
    /// <summary>
    /// Filled only by CreateAnSelectItem, in boost-list order. GetObjectByItemId, SetData,
    /// GetSelectedPropPrice and JudgeInventory all walk this list.
    /// </summary>
    private List<SelectObject> m_selectObjects = new List<SelectObject>();		//道具列表
    public UILabel PriceLable;		// 价格label
    public UILabel PetButtonLabel;	//宠物按钮上的文字
    public GameObject Break;
    public GameObject PetGroup, PlayerGroup;
    public UIDraggablePanel dragPanel;
    public GameObject NoPetSprite;
    public GameObject taskNotifier;     // 每日任务通知
    public GameObject ButtonAnimationObject;    // 开始按钮动画

    public GameObject guideOper;

    public GameObject mainView;

    /// <summary>
    /// Set on the first OnEnable. Because of it, the friend-list request and the event registration
    /// run once rather than on every re-enable.
    /// </summary>
    private bool hasRegist = false;

    /// <summary>
    /// 通过道具id返回道具数量
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    private int GetBoostItemNumByID(int ID)
    {
        // Returns 0 when no boost has this ID, so a caller cannot tell a missing boost from an
        // owned count of zero.
        var item = ObjectManager.MyPkgModel.BoostList.FirstOrDefault(_item => _item.ID == ID);
        if (item == null)
            return 0;
        return item.OwnCount;
    }

    /// <summary>
    /// 创建道具按钮
    /// </summary>
    /// <param name="data"></param>
    private void CreateAnSelectItem(BoostData data)
    {
        var go = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SelectItem"));
        var selectedObject = go.GetComponent<SelectObject>();
        // Parenting under SelectGrid lets the grid's Reposition call in Start lay the new button
        // out. Scale and position are set after parenting, so they are local to the grid.
        go.transform.parent = SelectGrid.transform;
        go.transform.localScale = new Vector3(1F, 1F, 1F);
        go.transform.localPosition = new Vector3(0F, 0F, 5F);
        this.m_selectObjects.Add(selectedObject);
        selectedObject.MyReadyView = this;
        selectedObject.MyData = data;
        // SetData reads MyData, so it has to follow the assignment. MyReadyView is needed later,
        // when the button passes clicks to ItemSelect.
        selectedObject.SetData();
    }

    /// <summary>
    /// 开始的时候创建道具，数据显示等
    /// </summary>
    void Start()
    {
        // Creates all buttons before SelectGrid.Reposition below, so the grid arranges the full
        // set in one pass.
        for (int i = 0; i < ObjectManager.MyPkgModel.BoostList.Count; i++)
        {
            CreateAnSelectItem(ObjectManager.MyPkgModel.BoostList[i]);
        }
        // The starting price is the sum for the first two entries of SceneManager.SelectedItem, so
        // that array needs at least two slots. ItemSelect and SelectData later overwrite this
        // label with their own totals.
        int tmpPrice = 0;
        tmpPrice += SceneManager.GetObjectPrice(SceneManager.SelectedItem[0]);
        tmpPrice += SceneManager.GetObjectPrice(SceneManager.SelectedItem[1]);

        PriceLable.text = tmpPrice.ToString("N0");      //选择道具后，改变价格
        SelectGrid.Reposition();
        // The guide flag is cleared as soon as the guide is shown, so the guide appears at most
        // once per time the flag is set.
        if (PlayerSetting.isItemGuide)
        {
            guideOper.SetActive(true);
            PlayerSetting.isItemGuide = false;
        }
        else
        {
            guideOper.SetActive(false);
        }

        taskNotifier.SetActive(false);
    }

    void OnEnable()
    {
        if (!hasRegist)
        {
            new RequestFriendListCommand().Excute();
            RegistEventHandle();
            hasRegist = true;
        }
            
        // Skipped until network data has loaded and the package model exists, because SetData
        // reads the boost, pet and avatar lists. Clearing m_selectedItem here matches SetData
        // unticking every button, so the list and the buttons agree.
        if (Service.HasLoadNetData && ObjectManager.MyPkgModel != null)
        {
            SceneManager.m_selectedItem.Clear();
            SetData();
            StartCoroutine(ShowButtonAnimationObject());
        }

        // Sent on every enable, unlike the friend-list request above.
        new ChallengeTaskRequestCommand().Excute();
    }

    private IEnumerator ShowButtonAnimationObject()
    {
        // Turning the object off and on again 0.1 s later means it goes through activation on
        // every show, even if it was already active.
        ButtonAnimationObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        ButtonAnimationObject.SetActive(true);
    }

    void Update()
    {
        if (this.CurrentAvatar != null)
        {
            if (this.CurrentAvatar.transform.FindChild("Avatar").animation.isPlaying == false)
            {
                // Runs only when the avatar's clip has stopped. Random.Range(0, 10) yields 0 to 9:
                // cases 1 and 2 play Show (2 in 10), cases 3 and 4 play Stand2 (2 in 10), and 0 or
                // 5 to 9 play Stand1 (6 in 10).
                switch (UnityEngine.Random.Range(0, 10))
                {
                    case 1:
                        this.CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
                        break;
                    case 2:
                        this.CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
                        break;
                    case 3:
                        this.CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand2");
                        break;
                    case 4:
                        this.CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand2");
                        break;
                    default:
                        this.CurrentAvatar.transform.FindChild("Avatar").animation.Play("Stand1");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Models owned by this view. SetData destroys both before building new ones, and Update
    /// animates CurrentAvatar.
    /// </summary>
    private GameObject PetAvatar;
    private GameObject CurrentAvatar;
    /// <summary>
    /// 刷新宠物模型显示，更换宠物模型调用
    /// </summary>
    private void SetData()
    {
        // Resets each button; SelectObject.SetData unticks it and redraws icon, price and count
        // from its data.
        for (int i = 0; i < this.m_selectObjects.Count; i++)
        {
            this.m_selectObjects[i].SetData();
        }

        // Old models are destroyed first so repeated enables do not stack copies under PetGroup
        // and PlayerGroup.
        if (PetAvatar != null)
            Destroy(PetAvatar);
        if (CurrentAvatar != null)
            Destroy(CurrentAvatar);
        // Only the first pet with IsUsing set is shown. With none, no pet model is made and
        // NoPetSprite is shown further down.
        PetData tempPet = ObjectManager.MyPkgModel.PetList.Find(item => item.IsUsing == true);
        if (tempPet != null)
        {
            PetAvatar = PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(tempPet));
            CommonTools.ChangeGameObjectAndItsChildLayer(PetAvatar, "UI");
            PetAvatar.transform.parent = PetGroup.transform;
            PetAvatar.transform.localPosition = new Vector3(0.0f, 150.0f, -10.0f);
            PetAvatar.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

            Vector3 tempVet = PetViewFactory.Instance.ScalePetByQuality(tempPet);
            // X and y are 10 times the quality factor; for example, a factor of (1.2, 1.2) gives a
            // scale of (12, 12, 1).
            PetAvatar.transform.localScale = new Vector3(10F * tempVet.x, 10F * tempVet.y, 1.0F);
        }

        // An avatar marked IsUsing must exist, since the result is used directly to fetch the
        // model.
        AvatarData tempAvatar = ObjectManager.MyPkgModel.AvatarList.Find(item => item.IsUsing == true);
        CurrentAvatar = AvatarFactory.Instance.GetAvatarByID(tempAvatar.AvatarID);
        CommonTools.ChangeGameObjectAndItsChildLayer(CurrentAvatar, "UI");
        CurrentAvatar.transform.parent = this.PlayerGroup.transform;
        CurrentAvatar.transform.localPosition = new Vector3(0.0f, 60.0f, -10.0f);
        CurrentAvatar.transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
        CurrentAvatar.transform.localScale = new Vector3(18.0F, 18.0F, 1.0F);
        // Starts with Show, so Update only picks a random clip after it ends.
        CurrentAvatar.transform.FindChild("Avatar").animation.Play("Show");
        // With a pet, the two groups sit side by side at x = 140 and x = -140. Without one, only
        // PlayerGroup is moved and PetGroup keeps its previous position.
        if (tempPet != null)
        {
            this.PetButtonLabel.text = "更换宠物";
            NoPetSprite.gameObject.SetActive(false);
            PetGroup.transform.localPosition = new Vector3(140F, -910F, 0F);
            PlayerGroup.transform.localPosition = new Vector3(-140F, -910F, 0F);
        }
        else
        {
            this.PetButtonLabel.text = "购买宠物";
            NoPetSprite.gameObject.SetActive(true);
            PlayerGroup.transform.localPosition = new Vector3(-140F, -910F, 0F);
        }
    }

    /// <summary>
    /// 通过道具id返回道具数据
    /// </summary>
    /// <param name="ItemId"></param>
    /// <returns></returns>
    private SelectObject GetObjectByItemId(int ItemId)
    {
        // Linear search that returns the first button whose data has this ID, or null if none
        // does.
        SelectObject data = null;

        foreach (SelectObject so in this.m_selectObjects)
        {
            if (so.MyData.ID == ItemId)
            {
                data = so;
                break;
            }
        }

        return data;
    }

    /// <summary>
    /// 返回选择道具的总价格
    /// </summary>
    /// <returns></returns>
    private int GetSelectItemTotalPrice()
    {
        // OwnCount here is the stored count. Selecting an owned boost only lowers the displayed
        // count, so owned picks stay free. For example, picks with OwnCount 2 and OwnCount 0 at
        // price 500 total 500.
        int totalPrice = 0;

        foreach (SelectObject so in SceneManager.m_selectedItem)
        {
            if (so.MyData.OwnCount > 0)
            {
                continue;
            }
            else
            {
                totalPrice += so.MyData.Price;
            }
        }

        return totalPrice;
    }

    /// <summary>
    /// 道具选择状态改变时调用，修改响应道具的数据和选择状态
    /// </summary>
    /// <param name="itemID">道具id</param>
    /// <param name="bSelectItem">道具选择状态标记</param>
    public void ItemSelect(int itemID, bool bSelectItem)
    {
        // Called by SelectObject with the checkbox state of the clicked button.
        BoostData item = ObjectManager.MyPkgModel.BoostList.FirstOrDefault(_item => _item.ID == itemID);
        SelectObject seleObject = GetObjectByItemId(item.ID);
        // Any selection change hides the guide.
        this.guideOper.SetActive(false);
        if (null != item)
        {
            // A change is processed only when the player's level meets LevelLimit and mainView is
            // assigned. Otherwise, a tick just shows the level toast and drops the highlight.
            if ((item.LevelLimit <= ObjectManager.MyPkgModel.Level) && mainView != null)
            {
                if (bSelectItem)
                {
                    // An owned boost costs nothing. Its displayed count drops by one (3 shows 2),
                    // and it is highlighted and added to m_selectedItem.
                    if (item.OwnCount > 0)
                    {
                        int count = item.OwnCount - 1;

                        seleObject.RefreshInventoryCount(count);
                        seleObject.SetSelected(true);
                        SceneManager.m_selectedItem.Add(seleObject);
                    }
                    else
                    {
                        // An unowned boost is allowed only if its price fits in the coin left
                        // after the other unowned picks. For example, with 1000 coin and picks
                        // totalling 600, a price of 500 is refused because 500 > 400.
                        int selectItemPrice = SceneManager.CheckPrice(itemID);
                        if (selectItemPrice <= ObjectManager.MyPkgModel.Coin - GetSelectItemTotalPrice())
                        {
                            seleObject.SetSelected(true);

                            SceneManager.ShowToast(string.Empty, SceneManager.GetObjectDetail(itemID));
                            SceneManager.m_selectedItem.Add(seleObject);
                        }
                        else
                        {
                            // OK in the dialog opens the coin shop. The button loses its highlight
                            // and nothing is added.
                            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(
                                () => { SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting); }), null,
                                "金币不足\r\n\r\n是否购买？", "购买金币", "购买");
                            seleObject.SetSelected(false);
                        }
                    }
                }
                else
                {
                    // On untick, SetData redraws the button from its data, which restores the
                    // stored count, before it leaves the list.
                    seleObject.SetData();
                    SceneManager.m_selectedItem.Remove(seleObject);
                    seleObject.SetSelected(false);
                }
                
                // After any accepted change, the label shows the sum of unowned picks.
                this.PriceLable.text = this.GetSelectItemTotalPrice().ToString("N0");
            }
            else if (bSelectItem)
            {
                SceneManager.ShowToast(string.Empty
                    , CommonTools.LanguageEnumToContentString(LanguageType.ItemNeedsLevel_ItemName_Level)
                    .Replace("{0}", item.Name_Simple)
                    .Replace("{1}", item.LevelLimit.ToString()));
                seleObject.SetSelected(false);
            }
        }
    }

    /// <summary>
    /// 1. 检查体力。2. 跳转到准备开始场景
    /// </summary>
    private void MyBeginButton()
    {
        //判断体力是否足够
        if (ObjectManager.MyPkgModel.Energy < 1)
        {
            // With energy below 1, OK in the dialog starts the energy purchase through sureBuy,
            // and the run does not start.
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null,
                "体力不足,6元获得5点体力值？", "购买体力", "购买");
            return;
        }
        // Price is checked again at start time. With enough coin, PetActive is set and control
        // passes to GamePrepareCommand.
        int totalPrice = GetSelectItemTotalPrice();
        if (totalPrice <= ObjectManager.MyPkgModel.Coin)
        {
            GameManager.PetActive = true;
            new GamePrepareCommand().Excute();
            return;
        }
        // Otherwise Break is shown along with a not-enough-coin notice.
        Break.SetActive(true);
        SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughCoinContent), string.Empty);
    }

    /// <summary>
    /// 接入帮助场景
    /// </summary>
    private void OnHelpButtonClick()
    {
        SceneManager.UIChangeToHelp(HelpType.Prop, false, ShopPetStatus.Egg);
    }

    /// <summary>
    /// 返回按钮，在该场景未使用
    /// </summary>
    private void MyReturnButton()
    {
    }

    /// <summary>
    /// 跳转到换头像场景
    /// </summary>
    private void ChangeAvatarButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Egg, true);
    }

    /// <summary>
    /// 改变宠物按钮调用函数。没有宠物时，改变宠物调用购买宠物功能
    /// </summary>
    private void ChangePetButton()
    {
        // The shop opens on the egg section when the pet list is empty, and on the pet section
        // otherwise.
        if (ObjectManager.MyPkgModel.PetList.Count < 1)
        {
            SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg, false);
        }
        else
        {
            SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet, true);
        }
    }

    private void Cancel()
    {
        SceneManager.UINotice(UINoticeStatus.CloseTwoButton, string.Empty, string.Empty);
    }

    //购买体力
    private void MyBuyEnergyButton()
    {
        // The SDK decides whether a confirm dialog comes first; if not, the purchase starts at
        // once.
        if (SDKManager.getInstance().isShowPayConfirm())
        {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, "6元获得5点体力值？", "确定", string.Empty);
        }
        else
        {
            sureBuy();
        }
    }

    private void sureBuy()
    {
        SDKManager.payCallBack payBack = buyOk;
        // buyOk receives the payment result.
        SDKManager.getInstance().pay("com.ellelin.jump.buyPower", payBack, null);
    }

    private void buyOk(string key, PayStatus status, object data = null)
    {
        // On success, both the package model and the FromUser record get the same +5 energy.
        if (status == PayStatus.Success)
        {
            ObjectManager.MyPkgModel.AddEnergy(5);
            FromUser.getInstance().life += 5;
        }
    }

    private void RegistEventHandle()
    {
        // The challenge-task event is the only one handled here, and hasRegist limits this to a
        // single call.
        AddEventHandler(NotifyEventTypes.ActionGetChallengeTask.ToString(), GetChallengeTask);
    }

    private void GetChallengeTask(NotifyArgs e)
    {
        // stage indexes needValue, and the stage < totalStage test comes first so the index is
        // read only while stages remain. For example, stage 2 of 3, value 40 and needValue[2] "30"
        // shows the reward notice.
        ChallengeTaskData cData = ObjectManager.MyPkgModel.ChallengeTaskData;
        // 每日挑战这一阶段已完成时弹出领奖
        if (cData.stage < cData.totalStage && cData.value >= int.Parse(cData.needValue[cData.stage]))
        {
            SceneManager.UINotice(UINoticeStatus.ChallengeTask);
        }
        // When all three gift pay keys hold a value other than -1, the task notifier is hidden;
        // otherwise it is left as it is.
        if (FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") != -1 && FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") != -1  && FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") != -1)
        {
            taskNotifier.SetActive(false);
            return;
        }
    }
    
    /// <summary>
    /// 设置选择button背景是否高亮
    /// </summary>
    /// <param name="button">设置对象</param>
    /// <param name="isHighLine">是否高亮</param>
    private void SetButtonOutLine(SelectObject button, bool isHighLine)
    {
        // Same background swap as SelectObject.SetSelected.
        if (isHighLine)
        {
            button.BGSprite.spriteName = "bg_5_1";
        }
        else
        {
            button.BGSprite.spriteName = "bg_5";
        }
    }

    /// <summary>
    /// 获取所选道具价格
    /// </summary>
    /// <returns>所选道具的金钱总和</returns>
    private int GetSelectedPropPrice()
    {
        // For each slot of SceneManager.SelectedItem, finds the button with that ID and adds
        // GetObjectPrice unless the boost is owned. A slot matching no button adds nothing. For
        // example, slots holding an owned boost and an unowned boost priced 300 give 300.
        int selectedPropPrice = 0;

        for (var slot = 0; slot < SceneManager.SelectedItem.Length; slot++)
        {
            foreach (SelectObject currentSelectedItem in m_selectObjects)
            {
                if (currentSelectedItem.MyData.ID == SceneManager.SelectedItem[slot])
                {
                    if (currentSelectedItem.MyData.OwnCount > 0)
                    {
                        break;
                    }
                    selectedPropPrice += SceneManager.GetObjectPrice(SceneManager.SelectedItem[slot]);
                    break;
                }
            }
        }

        return selectedPropPrice;
    }
    
    public void ChangeSelectedItemState(ItemTypes type, int slotIndex = 0)
    {
        // The ItemTypes value is used directly as the boost ID.
        int itemID = (int)type;
        BoostData item = ObjectManager.MyPkgModel.BoostList.FirstOrDefault(_item => _item.ID == itemID);
        // A boost above the player's level only shows the toast. An ID not in the boost list skips
        // this check and goes on to SelectData.
        if (item != null && (item.LevelLimit > ObjectManager.MyPkgModel.Level))
        {
            SceneManager.ShowToast(string.Empty
                , CommonTools.LanguageEnumToContentString(LanguageType.ItemNeedsLevel_ItemName_Level)
                .Replace("{0}", item.Name)
                .Replace("{1}", item.LevelLimit.ToString()));
            return;
        }
        SelectData(type, slotIndex);
    }

    /// <summary>
    /// 选中数据修改
    /// </summary>
    /// <param name="type">道具id</param>
    /// <param name="slotIndex">摇摇乐显示位置</param>
    void SelectData(ItemTypes type, int slotIndex)
    {
        int itemID = (int)type;
        // This compares the single price with total coin, not with the coin left after other picks
        // as ItemSelect does.
        int priceOfItem = SceneManager.CheckPrice(itemID);
        if (priceOfItem <= ObjectManager.MyPkgModel.Coin)
        {
            // Id 0 clears the slot given by slotIndex before SelectAnItem runs.
            if (itemID == 0)
            {
                SceneManager.SelectedItem[slotIndex] = 0;
            }
            SceneManager.SelectAnItem(itemID);
        }
        else
        {
            // When the boost is unaffordable, every slot holding its ID is reset to 0, so an
            // earlier pick of it is dropped as well.
            for (var slot = 0; slot < SceneManager.SelectedItem.Length; slot++)
            {
                if (SceneManager.SelectedItem[slot] == itemID)
                {
                    SceneManager.SelectedItem[slot] = 0;
                }
            }
            // ID 0 never triggers the coin dialog.
            if (itemID != 0)
            {
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(() => { SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting); }), null,
                "金币不足\r\n\r\n是否购买？", "购买金币", "购买");
            }
        }
        // Counts and the price label are refreshed on both paths.
        JudgeInventory();
        PriceLable.text = GetSelectedPropPrice().ToString("N0");
    }

    /// <summary>
    /// 查看道具栏道具数量，显示道具数量
    /// </summary>
    private void JudgeInventory()
    {
        // For a boost in a slot with OwnCount above 1, shows one less (3 shows 2); with OwnCount 1
        // or less the badge is left as it was. A boost in no slot shows its full stored count, and
        // the badge is hidden at 0.
        foreach (SelectObject item in m_selectObjects)
        {
            if (SceneManager.SelectedItem.Contains(item.MyData.ID))
            {
                if (item.MyData.OwnCount > 1)
                {
                    int count = item.MyData.OwnCount - 1;
                    item.RefreshInventoryCount(count);
                }
            }
            else
            {
                int count = item.MyData.OwnCount;
                item.RefreshInventoryCount(count);
            }
        }
    }

    /// <summary>
    /// 跳转到礼包商店
    /// </summary>
    private void OnTaskClick()
    {
        // Picks the first of three gifts, in fixed order, whose pay value is -1. If all three are
        // bought, CurLiBao keeps its previous value and the shop still opens.
        if (FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") == -1)
        {
            LiBaoShop.CurLiBao = "com.ellelin.jump.newGift";
        }
        else if (FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") == -1)
        {
            LiBaoShop.CurLiBao = "com.ellelin.jump.playGift";
        }
        else if (FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") == -1)
        {
            LiBaoShop.CurLiBao = "com.ellelin.jump.manGift";
        }
        SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg, false);
    }
}
