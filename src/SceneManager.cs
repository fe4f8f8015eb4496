/*
 * Switches UI panels by toggling GameObjects found with Resources.FindObjectsOfTypeAll, and keeps
 * the current main page, shop page and pet page in static fields. UIChangeTo is the core: it shows
 * one sub page of the main view, or the game-over view, then raises UIMainChange. The shop, help,
 * personal info and avatar info entries push the page they leave onto FromPageStack, and Back pops
 * it; going to the ready page empties the stack. Popups go through UINotice, and the last section
 * picks and prices the two start boosts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面切换: 主界面的子页面 (SubView), 结算界面 (GameOverView), 弹框 (NoticeView), 提示和开局道具的选择.
/// </summary>
public class SceneManager
{
    /// <summary>
    /// 返回时回到的页面.
    /// </summary>
    private class FromPage
    {
        /// <summary>
        /// Snapshot taken by PushPage of SubState, MyShopStatus and m_petStatus, so Back can reopen
        /// the exact shop page.
        /// </summary>
        public UIMainSubStatus SubState;
        public ShopStatus ShopStatus;
        public ShopPetStatus PetStatus;
    }

    public static UIStatus MainState = UIStatus.MainView;
    public static UIMainSubStatus SubState = UIMainSubStatus.Ready;
    public static ShopStatus MyShopStatus = ShopStatus.SelectShop;
    private static ShopPetStatus m_petStatus = ShopPetStatus.Egg;
    public static Stack FromPageStack = new Stack();

    /// <summary>
    /// 主界面选中的两个开局道具.
    /// </summary>
    public static int[] SelectedItem = new int[2];
    /// <summary>
    /// 准备界面选中的道具按钮.
    /// </summary>
    public static List<SelectObject> m_selectedItem = new List<SelectObject>();

    public static bool isReady
    {
        get { return MainState == UIStatus.MainView && SubState == UIMainSubStatus.Ready; }
    }

    #region 查找界面
    private static T Find<T>() where T : Component
    {
        // FindObjectsOfTypeAll also returns inactive objects, which matters here because hidden
        // panels are switched off with SetActive(false) and must still be found. The first match
        // is returned, or null when there is none.
        UnityEngine.Object[] all = Resources.FindObjectsOfTypeAll(typeof(T));
        return all.Length > 0 ? all[0] as T : null;
    }

    /// <summary>
    /// Looked up again on each access, which is why UIChangeTo copies it into a local once.
    /// </summary>
    private static SubView MySubView { get { return Find<SubView>(); } }

    private static NoticeView MyNoticeView { get { return Find<NoticeView>(); } }

    /// <summary>
    /// Maps each sub state to its panel. Any value with no case, such as AvartarInfo, falls to the
    /// avatar preview view, which is found on its own.
    /// </summary>
    private static GameObject Panel(UIMainSubStatus sub)
    {
        SubView view = MySubView;
        switch (sub)
        {
            case UIMainSubStatus.Ready: return view.ReadyView.gameObject;
            case UIMainSubStatus.Rank: return view.RankView.gameObject;
            case UIMainSubStatus.Mission: return view.MissionView.gameObject;
            case UIMainSubStatus.Setting: return view.SettingView.gameObject;
            case UIMainSubStatus.Shop: return view.ShopView.gameObject;
            case UIMainSubStatus.DiamondShop: return view.DiamondShopView.gameObject;
            case UIMainSubStatus.EnergyShop: return view.BuyEnegyView.gameObject;
            case UIMainSubStatus.CoinShop: return view.BuyCoinView.gameObject;
            case UIMainSubStatus.CreamShop: return view.buyCreamView.gameObject;
            case UIMainSubStatus.PersonalInfo: return view.PersonalInfoView.gameObject;
            case UIMainSubStatus.Help: return view.HelpView.gameObject;
            case UIMainSubStatus.Propaganda: return view.PropagandaView.gameObject;
            case UIMainSubStatus.DaylyFever: return view.DaylyFeverView.gameObject;
            case UIMainSubStatus.NearBy: return view.NearByView.gameObject;
            default: return Find<AvartarPreviewView>().gameObject;
        }
    }
    #endregion

    #region 页面切换
    public static void UIChangeTo(UIStatus status, UIMainSubStatus sub)
    {
        UIChangeTo(status, sub, UIGameOverSubStatus.Countting);
    }

    /// <summary>
    /// 主界面: 只显示 sub 的页面 (已显示的也重新打开); 结算界面: 显示 over 的页面.
    /// </summary>
    public static void UIChangeTo(UIStatus status, UIMainSubStatus sub, UIGameOverSubStatus over)
    {
        // 从别的页面 (形象详情的返回除外) 进入商店时是商店的菜单.
        if (sub == UIMainSubStatus.Shop && SubState != UIMainSubStatus.Shop && SubState != UIMainSubStatus.AvartarInfo)
        {
            // The shop is reset to its menu before SubState changes, because the check needs the
            // page being left. Coming back from avatar info keeps the shop page that was open.
            ShowShopModel(ShopStatus.SelectShop);
        }
        MainState = status;
        SubState = sub;
        SubView view = MySubView;
        // May be null; only the main-view branch tests it.
        GameOverView gameOver = Find<GameOverView>();
        if (status == UIStatus.MainView)
        {
            if (sub == UIMainSubStatus.Ready)
            {
                // Ready is the root page, so the back history is dropped and Back from here always
                // lands on ready.
                FromPageStack.Clear();
            }
            if (gameOver != null)
            {
                gameOver.gameObject.SetActive(false);
            }
            view.gameObject.SetActive(true);
            view.BGObject.SetActive(true);
            GameObject target = Panel(sub);
            // Panels are compared as GameObjects, so another state mapped to the same panel as the
            // target, such as unlisted values that share the preview view, leaves it on.
            foreach (UIMainSubStatus other in System.Enum.GetValues(typeof(UIMainSubStatus)))
            {
                if (Panel(other) != target)
                {
                    Panel(other).SetActive(false);
                }
            }
            // The overlays opened by UIChangeToShop and UIChangeToGetEnergyFromFrd are closed on
            // every switch. UIChangeToShop turns the gift overlay back on after calling this.
            view.LiBaoModel.gameObject.SetActive(false);
            view.GetEnergyFromFrdView.gameObject.SetActive(false);
            // Turning the panel off and then on makes its OnDisable and OnEnable run even when it
            // was already visible, so views such as RankView refill their data.
            target.SetActive(false);
            target.SetActive(true);
            view.MainView.gameObject.SetActive(true);
        }
        else
        {
            view.gameObject.SetActive(false);
            // Only the counting or the level-up sub view stays on, chosen by over.
            gameOver.gameObject.SetActive(true);
            gameOver.GameOverCounttingView.gameObject.SetActive(over == UIGameOverSubStatus.Countting);
            gameOver.GameOverLevelUpView.gameObject.SetActive(over == UIGameOverSubStatus.LevelUp);
        }
        NotifyManager.RaiseEvent(NotifyEventTypes.UIMainChange.ToString(), null);
    }

    private static void PushPage()
    {
        // Records the page being left, before the caller changes any state.
        FromPageStack.Push(new FromPage() { SubState = SubState, ShopStatus = MyShopStatus, PetStatus = m_petStatus });
    }

    public static void UIChangeToShop(ShopStatus status, ShopPetStatus petStatus)
    {
        UIChangeToShop(status, petStatus, false);
    }

    /// <summary>
    /// 商店的某个页面; isToReady 为从准备界面进入 (返回时回到准备界面).
    /// </summary>
    public static void UIChangeToShop(ShopStatus status, ShopPetStatus petStatus, bool isToReady)
    {
        // The push comes first, so the entry holds the page before the shop even when the shop is
        // the current page; Back relies on this.
        PushPage();
        MyShopStatus = status;
        m_petStatus = petStatus;
        SubView view = MySubView;
        // The gift box is an overlay, not a shop page. It opens over the shop page when that is
        // already showing, and otherwise over the ready page, whose switch clears the entry just
        // pushed.
        if (status == ShopStatus.LiBao)
        {
            UIChangeTo(UIStatus.MainView, SubState == UIMainSubStatus.Shop ? UIMainSubStatus.Shop : UIMainSubStatus.Ready);
            view.LiBaoModel.gameObject.SetActive(true);
            return;
        }
        // When entering from another page, UIChangeTo may first show the menu; ShowShopModel below
        // then picks the requested model.
        UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop);
        ShopView shop = ShowShopModel(status);
        if (status == ShopStatus.Pet)
        {
            // Only the pet and avatar models get extra setup; the pet one also chooses the egg
            // view or the pet view.
            PetmodelView pet = shop.PetModel.GetComponent<PetmodelView>();
            pet.SetIsToReady(isToReady);
            if (petStatus == ShopPetStatus.Egg)
            {
                pet.SetEggViewData();
            }
            else
            {
                pet.SetPetViewData();
            }
        }
        else if (status == ShopStatus.Avatar)
        {
            shop.AvatarModel.GetComponent<AvatarmodelView>().SetIsToReady(isToReady);
        }
    }

    /// <summary>
    /// Stores the status and turns on the one of the four shop models that matches it; any other
    /// status leaves all four hidden.
    /// </summary>
    private static ShopView ShowShopModel(ShopStatus status)
    {
        MyShopStatus = status;
        ShopView shop = MySubView.ShopView;
        shop.SelectModel.SetActive(status == ShopStatus.SelectShop);
        shop.PetModel.SetActive(status == ShopStatus.Pet);
        shop.AvatarModel.SetActive(status == ShopStatus.Avatar);
        shop.GrowingModel.SetActive(status == ShopStatus.Growing);
        return shop;
    }

    public static void UIChangeToHelp(HelpType type, bool isToReady, ShopPetStatus petStatus)
    {
        // Pushes like the shop does, so Back returns to the page that opened help.
        PushPage();
        UIChangeTo(UIStatus.MainView, UIMainSubStatus.Help);
        MySubView.HelpView.SetData(type);
    }

    /// <summary>
    /// Unlike help and the shop, no page is pushed, so Back from here goes to whatever lies below
    /// on the stack, or to ready.
    /// </summary>
    public static void UIChangeToPropaganda(PropagandaType type)
    {
        UIChangeTo(UIStatus.MainView, UIMainSubStatus.Propaganda);
        MySubView.PropagandaView.SetData(type);
    }

    /// <summary>
    /// 每日登录奖励, day 为连续登录的第几天.
    /// </summary>
    public static void UIChangeToDaylyFever(int day)
    {
        UIChangeTo(UIStatus.MainView, UIMainSubStatus.DaylyFever);
        MySubView.DaylyFeverView.SetData(day);
    }

    public static void UIChangeToPersonalInfo(FriendData data)
    {
        PushPage();
        UIChangeTo(UIStatus.MainView, UIMainSubStatus.PersonalInfo);
        MySubView.PersonalInfoView.SetData(data);
    }

    /// <summary>
    /// 体力商店上打开可以索要体力的好友.
    /// </summary>
    public static void UIChangeToGetEnergyFromFrd()
    {
        // Only an overlay is turned on; SubState and the back stack stay as they are, and the next
        // UIChangeTo hides it.
        MySubView.GetEnergyFromFrdView.gameObject.SetActive(true);
    }

    public static void UIChangeToAvatarInfo(AvatarData data)
    {
        PushPage();
        // AvartarInfo has no case in Panel, so UIChangeTo reaches the preview view through the
        // default branch and shows it alone.
        UIChangeTo(UIStatus.MainView, UIMainSubStatus.AvartarInfo);
        Find<AvartarPreviewView>().SetData(data);
    }

    /// <summary>
    /// 回到上一个页面, 没有时回到准备界面.
    /// </summary>
    public static void Back()
    {
        if (FromPageStack.Count == 0)
        {
            UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
            return;
        }
        FromPage page = (FromPage)FromPageStack.Pop();
        // A shop entry is replayed through UIChangeToShop, which pushes the current page again;
        // that extra entry is popped right after. Example: ready, then the pet shop, then help
        // gives [Ready, Shop/Pet]. Back from help pops Shop/Pet, reopens it, pushes Help and pops
        // it again, leaving [Ready].
        if (page.SubState == UIMainSubStatus.Shop)
        {
            UIChangeToShop(page.ShopStatus, page.PetStatus);
            FromPageStack.Pop();
        }
        else
        {
            UIChangeTo(UIStatus.MainView, page.SubState);
        }
    }
    #endregion

    #region 弹框
    public static void UINotice(UINoticeStatus status)
    {
        UINotice(status, null, null, string.Empty, string.Empty, string.Empty);
    }

    public static void UINotice(UINoticeStatus status, string text, string title = "")
    {
        UINotice(status, null, null, text, title, string.Empty);
    }

    /// <summary>
    /// Picks one popup GameObject by status and fills it for the opening statuses; closing statuses
    /// only set show to false. The NoticeView root is turned on when showing but never turned off
    /// here.
    /// </summary>
    public static void UINotice(UINoticeStatus status, OKButton ok, CancelButton cancel, string text = "", string title = "", string sureText = "")
    {
        NoticeView notice = MyNoticeView;
        GameObject popup = null;
        bool show = true;
        switch (status)
        {
            case UINoticeStatus.TwoButtonConfirm:
                popup = notice.TwoButtonConfirmView.gameObject;
                notice.TwoButtonConfirmView._UINoticePopOutArgs = new UINoticePopOutArgs() { NoticeText = text, NoticeTitleText = title, sureBtn_Text = sureText, MyOKButton = ok, MyCancelButton = cancel };
                notice.TwoButtonConfirmView.SetData();
                break;
            case UINoticeStatus.Close:
            case UINoticeStatus.CloseTwoButton:
                popup = notice.TwoButtonConfirmView.gameObject;
                show = false;
                break;
            case UINoticeStatus.OneButtonNotice:
                popup = notice.OneButtonNoticeView.gameObject;
                notice.OneButtonNoticeView.NoticeLable.text = text;
                break;
            case UINoticeStatus.CloseOneButton:
                popup = notice.OneButtonNoticeView.gameObject;
                show = false;
                break;
            case UINoticeStatus.Warming:
                popup = notice.WarmingView.gameObject;
                notice.WarmingView.Title.text = title;
                notice.WarmingView.Contents.text = text;
                notice.WarmingView.WarmingTime = 2;
                break;
            case UINoticeStatus.Loading:
                popup = notice.LoadingView.gameObject;
                notice.LoadingView.WarmingText.text = text;
                break;
            case UINoticeStatus.CloseLoading:
                popup = notice.LoadingView.gameObject;
                show = false;
                break;
            case UINoticeStatus.CloseLoadingWithPet:
                popup = notice.LoadingWithPetView.gameObject;
                show = false;
                break;
            case UINoticeStatus.Share:
                popup = notice.ShareView.gameObject;
                notice.ShareView.SetData(text);
                break;
            case UINoticeStatus.CloseShare:
                popup = notice.ShareView.gameObject;
                show = false;
                break;
            case UINoticeStatus.Rescue:
                popup = notice.RescueNoticView.gameObject;
                notice.RescueNoticView.ok = ok;
                notice.RescueNoticView.cancel = cancel;
                notice.RescueNoticView.Lable.text = text;
                // 从钻石商店返回到复活框时关掉商店
                notice.diamondShopView.gameObject.SetActive(false);
                break;
            case UINoticeStatus.CloseRescue:
                popup = notice.RescueNoticView.gameObject;
                show = false;
                // Closing the rescue popup also sets Time.timeScale back to 1, so game time runs
                // at normal speed again.
                Time.timeScale = 1;
                break;
            case UINoticeStatus.GameDiamondShop:
                popup = notice.diamondShopView.gameObject;
                notice.diamondShopView.cancel = cancel;
                break;
            case UINoticeStatus.ChallengeTask:
            case UINoticeStatus.CloseChallengeTask:
                popup = notice.ChallengeTaskView.gameObject;
                // One popup serves both statuses, and show is true only for the opening one.
                show = status == UINoticeStatus.ChallengeTask;
                break;
            case UINoticeStatus.CloseFangchenmi:
                popup = Find<FangchenmiNoticeView>().gameObject;
                show = false;
                break;
            case UINoticeStatus.CloseNoticeInfo:
                popup = notice.noticeInfoView.gameObject;
                show = false;
                break;
            case UINoticeStatus.QuiteConfirm:
            case UINoticeStatus.CloseQuiteConfirm:
                popup = notice.QuitConfirmView.gameObject;
                show = status == UINoticeStatus.QuiteConfirm;
                break;
        }
        if (show)
        {
            notice.gameObject.SetActive(true);
        }
        popup.SetActive(show);
    }

    /// <summary>
    /// 飘出一条提示 (图标, 文字).
    /// </summary>
    public static void ShowToast(string spriteName, string text)
    {
        NoticeView notice = MyNoticeView;
        notice.gameObject.SetActive(true);
        // Turning the toast off and on reruns its enable logic, so a toast already showing
        // restarts with the new content.
        notice.toastView.gameObject.SetActive(false);
        notice.toastView.gameObject.SetActive(true);
        notice.toastView.SetContent(spriteName, text);
    }

    public static void UITip(string text)
    {
        // Passes the text to the first TipsView found, whether active or not.
        Find<TipsView>().AddTexts(text);
    }
    #endregion

    #region 开局道具
    /// <summary>
    /// 道具的价格, 0 为没有选.
    /// </summary>
    public static int GetObjectPrice(int itemID)
    {
        // Any ID not in the boost list gives 0.
        BoostData boost = ObjectManager.MyPkgModel.BoostList.Find(item => item.ID == itemID);
        return boost == null ? 0 : boost.Price;
    }

    /// <summary>
    /// 要花的金币: 拥有的道具不花钱.
    /// </summary>
    public static int CheckPrice(int itemID)
    {
        BoostData boost = ObjectManager.MyPkgModel.BoostList.Find(item => item.ID == itemID);
        // The price is charged only when none are owned: a boost priced 500 costs 0 with OwnCount
        // 2, and 500 with OwnCount 0.
        return boost == null || boost.OwnCount > 0 ? 0 : boost.Price;
    }

    public static string GetObjectDetail(int itemID)
    {
        BoostData boost = ObjectManager.MyPkgModel.BoostList.Find(item => item.ID == itemID);
        // Fills {0} in the localized template with the boost name; the ID must be in the list.
        return CommonTools.LanguageEnumToContentString(LanguageType.GetBoostItem_Name).Replace("{0}", boost.Name);
    }

    /// <summary>
    /// 放进第一个空的位置, 已选的不重复.
    /// </summary>
    public static void SelectAnItem(int itemID)
    {
        // 0 marks an empty slot, so it is never stored, and an ID already in either slot is
        // ignored.
        if (itemID == 0 || System.Array.IndexOf(SelectedItem, itemID) >= 0)
        {
            return;
        }
        int index = System.Array.IndexOf(SelectedItem, 0);
        // With both slots full, the new ID overwrites the last slot. Adding 7 turns {3,5} into
        // {3,7}, {3,0} into {3,7}, and {0,0} into {7,0}.
        SelectedItem[index < 0 ? SelectedItem.Length - 1 : index] = itemID;
    }
    #endregion
}
