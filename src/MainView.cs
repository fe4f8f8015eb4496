/*
 * Keeps the main screen's resource bar, energy display, badges and bottom menu in step with the
 * player package model in ObjectManager. On its first enable it binds model fields and
 * notification events to handlers that refresh parts of the view. SetData redraws everything and
 * starts two coroutines that animate the top bar and bottom menu to match SceneManager's current
 * sub-state. Shown energy is a separate counter that Update moves one unit every 0.1 seconds
 * toward the model's energy. The start button checks energy and coin, and an OK reply from the
 * server plays an energy effect and then starts the jump with the returned boost IDs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主界面.
/// </summary>
public class MainView : View
{
    /// <summary>
    /// Shown while a game start reply is OK; hidden on first enable and on any error reply.
    /// </summary>
    public GameObject Break;
    /// <summary>
    /// 钻石数量.
    /// </summary>
    public UILabel DiamondLable;

    /// <summary>
    /// 金币数量.
    /// </summary>
    public UILabel CoinNumLable;
    public UILabel CreamNumLable;
    /// <summary>
    /// Shows experience as a whole percentage of ExpNeed.
    /// </summary>
    public UILabel ExpNumLable;
    public UILabel EnergyNumLable;

    /// <summary>
    /// 体力恢复倒计时.
    /// </summary>
	public UILabel TimeCountLable;

    /// <summary>
    /// 体力消耗的时间变化.
    /// </summary>
    public UILabel EnergyChangeLable;


    /// <summary>
    /// 体力数量贴图.
    /// </summary>
    public UISprite EnergyNumSprite;

    /// <summary>
    /// Shown as "+N" only when the shown energy is above 5.
    /// </summary>
    public UILabel ExtraEnergyLable;
    /// <summary>
    /// Takes the countdown's place whenever energy is 5 or more.
    /// </summary>
    public UISprite EnergyFullSprite;
    /// <summary>
    /// Hidden when the start button passes its coin check, and shown again after the energy effect
    /// or an error reply.
    /// </summary>
    public UISprite BeginWordSprite;

    /// <summary>
    /// These five items are shown, hidden and moved by ChangeMainState and RankChange depending on
    /// the sub-state.
    /// </summary>
    public GameObject ExpObject;
    public GameObject DiamondObject;
    public GameObject EnergyObject;
    public GameObject CoinObject;
    public GameObject CreamObject;

    /// <summary>
    /// Plays "TopItemChange" on each state change and is hidden for the personal info, help,
    /// propaganda and daily fever sub-states.
    /// </summary>
    public GameObject TopObject;

    /// <summary>
    /// Hidden by the mission, setting, shop and message buttons; the Unity null check skips it when
    /// it is unassigned or destroyed.
    /// </summary>
    public GameObject LiBaoModel;
    /// <summary>
    /// Slid out with "BottomItemOut" and back in with "BottomItemIn" by ChangeMainDownState.
    /// </summary>
    public GameObject MenuGroup;

    /// <summary>
    /// 成就提示标签.
    /// </summary>
    public GameObject NoticeAchiGetNumItem;
    /// <summary>
    /// 成就数量标签.
    /// </summary>
    public UILabel NoticeAchiGetNumLable;
    /// <summary>
    /// 消息数量标签.
    /// </summary>
    public UILabel NoticeMessageNumLabel;
    /// <summary>
    /// 消息数量组件.
    /// </summary>
    public GameObject MessageNumGroup;
    public UILabel LVLable;

    /// <summary>
    /// Its x scale is 258 times the experience ratio, so 64 of 128 experience gives 129.
    /// </summary>
    public UISprite GetExpBarSprite;

    /// <summary>
    /// Active only during the 0.6 seconds that PlayEnerfyEffect waits.
    /// </summary>
    public GameObject DelEnergyEffect;

    /// <summary>
    /// Each of these rolls only while it is active in the hierarchy; otherwise the handler just
    /// sets the plain label.
    /// </summary>
    public NumChangeAnim CoinAddView;
    public NumChangeAnim DiamondAddView;
    public NumChangeAnim CreamAddView;
    /// <summary>
    /// 是否已注册事件.
    /// </summary>
    private bool hasRegist = false;
    /// <summary>
    /// 体力改变
    /// 这样是为了体力可以加减的时候可以用滚动效果来显示
    /// </summary>
    int m_viewEnergy;

    /// <summary>
    /// Until this is set, m_viewEnergy starts at 0 and Update steps it upward one unit per tick
    /// toward the model's energy.
    /// </summary>
    bool m_hasInitViewEnergy = false;

    /// <summary>
    /// Seconds left before the next scroll step; reset to 0.1 after every step check.
    /// </summary>
    float m_scrollDeltaTime = 0.1f;
    /// <summary>
    /// Moves the shown energy at most one unit per 0.1 seconds, so a model drop from 5 to 3 takes
    /// two ticks. Each step redraws the sprite and sends a life info request. When the values are
    /// equal, the timer is still reset but nothing is drawn or requested.
    /// </summary>
    private void Update()
    {
        if (m_scrollDeltaTime > 0)
        {
            m_scrollDeltaTime -= Time.deltaTime;
        }
        else
        {

            // After a decrement the shown value is still at least the model value, so the second
            // check cannot also fire in the same tick.
            if (m_viewEnergy > ObjectManager.MyPkgModel.Energy)
            {
                m_viewEnergy--;
                SetEnergySprite();
                // Each step asks the server for life info, whose reply refreshes the recovery
                // countdown through EnergyTimeCountHandle.
                ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);

            }
            if (m_viewEnergy < ObjectManager.MyPkgModel.Energy)
            {
                m_viewEnergy++;
                SetEnergySprite();
                ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
            }

            m_scrollDeltaTime = 0.1f;
        }
    }
    /// <summary>
    /// Registration runs only once because hasRegist guards it. Drawing waits until
    /// Service.HasLoadNetData is true, and LoginInitEvent calls this again so the view is filled
    /// once login data arrives.
    /// </summary>
    private void OnEnable()
    {
        if (!hasRegist)
        {
            Break.SetActive(false);
            //觉得体力到最大显示-- -- 或者00 00
            TimeCountLable.text = "- - : - -";
            RegistEventHandle();
            hasRegist = true;
        }

        if (Service.HasLoadNetData)
        {
            if (!m_hasInitViewEnergy)
            {
                // Seeding from the model means the first display shows the real energy instead of
                // scrolling up from 0.
                m_viewEnergy = ObjectManager.MyPkgModel.Energy;
                m_hasInitViewEnergy = true;
                //取体力恢复的倒计时
                ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
            }
            if (ObjectManager.MyPkgModel != null)
            {
                SetData(null);
                // Raised after the redraw, so listeners see a filled view.
                RaiseEvent(NotifyEventTypes.UIMainViewEnable.ToString());
            }
        }
    }
    /// <summary>
    /// Draws from m_viewEnergy, not the model, so the scrolling in Update shows up here. With 7 the
    /// sprite name is "2_5" and the label shows "+2"; with 3 the name is "2_3" and the label is
    /// hidden. Each call rescales the sprite by half right after MakePixelPerfect.
    /// </summary>
    private void SetEnergySprite()
    {

        if (m_viewEnergy > 5)
        {
            EnergyNumSprite.spriteName = "2_5";
            EnergyNumSprite.MakePixelPerfect();
            EnergyNumSprite.transform.localScale *= 0.5f;
            ExtraEnergyLable.gameObject.SetActive(true);
            ExtraEnergyLable.text = "+" + (m_viewEnergy - 5).ToString();
        }
        else
        {
            EnergyNumSprite.spriteName = "2_" + m_viewEnergy.ToString();
            EnergyNumSprite.MakePixelPerfect();
            EnergyNumSprite.transform.localScale *= 0.5f;
            ExtraEnergyLable.gameObject.SetActive(false);

        }


        // This check uses 5 or more while the sprite check uses more than 5, so at exactly 5 the
        // sprite is "2_5", the extra label is hidden and the full sprite is shown.
        if (m_viewEnergy >= 5)
        {
            TimeCountLable.gameObject.SetActive(false);
            EnergyFullSprite.gameObject.SetActive(true);
        }
        else
        {
            TimeCountLable.gameObject.SetActive(true);
            EnergyFullSprite.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Redraws every field from the model and restarts both state coroutines. It is also the
    /// UIMainChange handler, and the argument is never read.
    /// </summary>
    public void SetData(NotifyArgs e)
    {
        if (ObjectManager.MyPkgModel != null)
        {
            SetEnergySprite();
            // The float ratio is truncated, so 37 of 120 experience gives 30.83 and shows "30%".
            ExpNumLable.text = ((int)(((float)ObjectManager.MyPkgModel.Exp/(float)ObjectManager.MyPkgModel.ExpNeed)*100)).ToString() + "%";
            CoinNumLable.text = ObjectManager.MyPkgModel.Coin.ToString();
            DiamondLable.text = ObjectManager.MyPkgModel.Diamond.ToString();
            CreamNumLable.text = ObjectManager.MyPkgModel.Cream.ToString();
            //显示启动页图片
            BeginWordSprite.gameObject.SetActive(true);
            //设置等级
            LVLable.text = ObjectManager.MyPkgModel.Level.ToString();
            //设置经验槽
            Transform expTransform = GetExpBarSprite.transform;
            GetExpBarSprite.transform.localScale = new Vector3(258 * ((float)(ObjectManager.MyPkgModel.Exp) / ObjectManager.MyPkgModel.ExpNeed), expTransform.localScale.y, expTransform.localScale.z);
            
            //提醒条上的领取成就数
            if (ObjectManager.MyAchiModel.AchiOKCount() > 0)
            {
                // The badge count is the achievement model's AchiOKCount, and it is shown only
                // when that count is above zero.
                NoticeAchiGetNumItem.SetActive(true);
                NoticeAchiGetNumLable.text = ObjectManager.MyAchiModel.AchiOKCount().ToString();
            }
            else
            {
                NoticeAchiGetNumItem.SetActive(false);
            }
            //如果体力小于上限，那么进行倒计时
            if (ObjectManager.MyPkgModel.Energy < 5)
            {
                // This uses the model's energy, while SetEnergySprite above used the shown energy;
                // the model decides whenever the two differ.
                TimeCountLable.gameObject.SetActive(true);
                EnergyFullSprite.gameObject.SetActive(false);
            }
            else
            {
                TimeCountLable.gameObject.SetActive(false);
                EnergyFullSprite.gameObject.SetActive(true);
            }

            // Unity does not start coroutines on an inactive object, so the state animations are
            // skipped while the view is hidden.
            if (this.gameObject.activeInHierarchy)//此状态防止场景结束页面
            {
                this.StartCoroutine(ChangeMainState());
                this.StartCoroutine(ChangeMainDownState());
            }

            //显示消息的数量
            if (ObjectManager.MyPkgModel.MessageCount > 0)
            {
                this.NoticeMessageNumLabel.text = ObjectManager.MyPkgModel.MessageCount.ToString();
                this.MessageNumGroup.SetActive(true);
            }
            else {
                this.MessageNumGroup.SetActive(false);
            }
        }
    }
    /// <summary>
    /// After a 0.1 second delay, and only under the main view, it plays "TopItemChange" and waits
    /// half the clip's length. It then swaps which resource items are visible, so the swap happens
    /// mid-animation, and hides the rest 0.01 seconds later. Moved items go to x -180 or 200 and
    /// copy the diamond item's y and z.
    /// </summary>
    private IEnumerator ChangeMainState()
    {
        //动画变化时由于容器的正在启用会有一个问题
        yield return new WaitForSeconds(0.1f);
        Transform diamondTransform = DiamondObject.transform;
        if (SceneManager.MainState == UIStatus.MainView)
        {
            // Diamond shop, shop, avatar info and mission show coin and energy, but while the shop
            // status is Pet they show cream and coin instead of energy.
            if (((SceneManager.SubState == UIMainSubStatus.DiamondShop || SceneManager.SubState == UIMainSubStatus.Shop || SceneManager.SubState == UIMainSubStatus.AvartarInfo) | SceneManager.SubState == UIMainSubStatus.Mission))
            {
                TopObject.animation.Play("TopItemChange");
                //取一半的时间
                yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
                // The coin item takes x -180 and borrows the diamond item's y and z, so it sits in
                // the diamond item's row.
                CoinObject.transform.localPosition = new Vector3(-180, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.SetActive(true);
                DiamondObject.SetActive(false);
                if (SceneManager.MyShopStatus == ShopStatus.Pet)
                {
                    CreamObject.SetActive(true);
                    CoinObject.SetActive(true);
                    EnergyObject.SetActive(false);
                }
                else
                {
                    CreamObject.SetActive(false);
                    CoinObject.SetActive(true);

                }
                // The remaining items are hidden only after this short delay.
                yield return new WaitForSeconds(0.01f);
                ExpObject.SetActive(false);
            }
            else if (SceneManager.SubState == UIMainSubStatus.CreamShop)
            {
                // The cream shop shows cream and coin and hides diamond, energy and experience.
                TopObject.animation.Play("TopItemChange");

                //取一半的时间
                yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
                CoinObject.transform.localPosition = new Vector3(-180, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.transform.localPosition = new Vector3(200, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                DiamondObject.SetActive(false);
                EnergyObject.SetActive(false);
                yield return new WaitForSeconds(0.01f);
                ExpObject.SetActive(false);
                CreamObject.SetActive(true);
                CoinObject.SetActive(true);
            }
            else if (SceneManager.SubState == UIMainSubStatus.EnergyShop)
            {
                // The energy shop moves the diamond item itself to x -180 and shows diamond with
                // energy.
                TopObject.animation.Play("TopItemChange");
                yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
                diamondTransform.localPosition = new Vector3(-180, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.transform.localPosition = new Vector3(200, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                DiamondObject.SetActive(true);
                EnergyObject.SetActive(true);
                yield return new WaitForSeconds(0.01f);

                CoinObject.SetActive(false);
                ExpObject.SetActive(false);
                CreamObject.SetActive(false);
            }
            else if (SceneManager.SubState == UIMainSubStatus.Ready)
            {
                // The Ready sub-state shows coin and energy, the pair the start button's costs
                // depend on.
                TopObject.animation.Play("TopItemChange");
                yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
                CoinObject.transform.localPosition = new Vector3(-180, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.transform.localPosition = new Vector3(200, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.SetActive(true);
                CoinObject.SetActive(true);
                yield return new WaitForSeconds(0.01f);
                DiamondObject.SetActive(false);
                ExpObject.SetActive(false);
                CreamObject.SetActive(false);
            }
            else if (SceneManager.SubState == UIMainSubStatus.Rank)
            {
                // The rank sub-state shows experience and energy.
                TopObject.animation.Play("TopItemChange");
                yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
                ExpObject.transform.localPosition = new Vector3(-180, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.transform.localPosition = new Vector3(200, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.SetActive(true);
                ExpObject.SetActive(true);
                yield return new WaitForSeconds(0.01f);
                DiamondObject.SetActive(false);
                CoinObject.SetActive(false);
                CreamObject.SetActive(false);
            }
            else if (SceneManager.SubState == UIMainSubStatus.CoinShop)
            {
                // The coin shop shows coin and energy.
                TopObject.animation.Play("TopItemChange");
                yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
                CoinObject.transform.localPosition = new Vector3(-180, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.transform.localPosition = new Vector3(200, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                DiamondObject.SetActive(false);
                EnergyObject.SetActive(true);
                CoinObject.SetActive(true);
                yield return new WaitForSeconds(0.01f);
                ExpObject.SetActive(false);
                CreamObject.SetActive(false);
            }
            else
            {
                // Any other sub-state falls back to experience and energy.
                TopObject.animation.Play("TopItemChange");
                yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
                ExpObject.transform.localPosition = new Vector3(-180, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                EnergyObject.transform.localPosition = new Vector3(200, diamondTransform.localPosition.y, diamondTransform.localPosition.z);
                
                ExpObject.SetActive(true);
                EnergyObject.SetActive(true);
                yield return new WaitForSeconds(0.01f);
                DiamondObject.SetActive(false);
                CoinObject.SetActive(false);
                CreamObject.SetActive(false);
            }
            // This runs after the branch above, so for these four sub-states the bar is hidden
            // only after the half-clip and 0.01 second waits.
            if (SceneManager.SubState == UIMainSubStatus.PersonalInfo || SceneManager.SubState == UIMainSubStatus.Help || SceneManager.SubState == UIMainSubStatus.Propaganda || SceneManager.SubState == UIMainSubStatus.DaylyFever)
            {
                TopObject.SetActive(false);
            }
            else
            {
                TopObject.SetActive(true);
            }
        }
    }

    //下方菜单状态切换
     private IEnumerator ChangeMainDownState()
    {
        // The same 0.1 second delay as ChangeMainState keeps both coroutines in step. The menu
        // slides out only if it is visible and is deactivated after the full clip length, so the
        // out animation can finish first.
        yield return new WaitForSeconds(0.1f);

        //关于下方菜单状态的变换
        if (SceneManager.SubState == UIMainSubStatus.PersonalInfo || SceneManager.SubState == UIMainSubStatus.Help || SceneManager.SubState == UIMainSubStatus.Propaganda || SceneManager.SubState == UIMainSubStatus.DaylyFever)
        {
            if (MenuGroup.activeSelf)
            {
                MenuGroup.animation.Play("BottomItemOut");
                yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemOut").length);
                MenuGroup.SetActive(false);
            }
        }
        else if (SceneManager.SubState == UIMainSubStatus.Shop)
        {
            //在avatar,pet,growing时候关闭菜单栏
            if (SceneManager.MyShopStatus == ShopStatus.Avatar || SceneManager.MyShopStatus == ShopStatus.Pet || SceneManager.MyShopStatus == ShopStatus.Growing)
            {
                if (MenuGroup.activeSelf)
                {
                    MenuGroup.animation.Play("BottomItemOut");
                    yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemOut").length);
                    MenuGroup.SetActive(false);
                }
            }
            else if (!MenuGroup.activeSelf)
            {
                // The menu is activated before the clip plays, because an inactive object cannot
                // play its animation.
                MenuGroup.SetActive(true);
                MenuGroup.animation.Play("BottomItemIn");
                yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemIn").length);
            }
        }
        else
        {
            if (!MenuGroup.activeSelf)
            {
                MenuGroup.SetActive(true);
                MenuGroup.animation.Play("BottomItemIn");
                yield return new WaitForSeconds(MenuGroup.animation.GetClip("BottomItemIn").length);
            }
        }
    }

    /// <summary>
    /// The first press outside Ready only switches to the Ready sub-state. When ready, at least one
    /// energy is needed, and the coin must cover the prices of SelectedItem[0] and [1]. For
    /// example, prices of 100 and 50 against 120 coins show the not-enough-coin notice.
    /// </summary>
    void MyBeginButton()
    {
        if (SceneManager.isReady)
        {
            if (ObjectManager.MyPkgModel.Energy < 1)
            {
                // OK in this dialog opens the energy purchase dialog, and Cancel closes it.
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(MyBuyEnergyButton), new CancelButton(Cancel), CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughEnergyContent));
            }
            else
            {
                int cost = 0;
                cost +=
                   SceneManager.GetObjectPrice(SceneManager.SelectedItem[0]) + SceneManager.GetObjectPrice(SceneManager.SelectedItem[1]);
                if (cost <= ObjectManager.MyPkgModel.Coin)
                {
                    BeginWordSprite.gameObject.SetActive(false);
                    // The server's reply comes back as ActionGameReady and is handled by
                    // GameStartEvent.
                    new GamePrepareCommand().Excute();
                }
                else
                {

                    SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughCoinContent));
                }
            }
        }
        else
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
        }
    }
    private void Cancel()
    {
        SceneManager.UINotice(UINoticeStatus.Close);
    }

    /// <summary>
    /// This and the next three button handlers switch the main view's sub-state or open help, and
    /// hide LiBaoModel.
    /// </summary>
    void MyMissionButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Mission);
        if (LiBaoModel)
        {
            LiBaoModel.SetActive(false);
        }

    }

    void MySettingButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Setting);
        if (LiBaoModel)
        {
            LiBaoModel.SetActive(false);
        }
    }

    void MyShopButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop);
        if (LiBaoModel)
        {
            LiBaoModel.SetActive(false);
        }

    }
    void MyMessageBoxButton()
    {
        if (LiBaoModel)
        {
            LiBaoModel.SetActive(false);
        }
        // Opens help on the prop page with the egg pet status.
        SceneManager.UIChangeToHelp(HelpType.Prop, false, ShopPetStatus.Egg);

    }
    /// <summary>
    /// 体力数值变化时的处理
    /// </summary>
    /// <param name="e"></param>
    void EnergyChangeHandle(NotifyArgs e)
    {
        // A positive change shows a toast. The sprite is not redrawn here, because Update scrolls
        // the shown energy toward the new model value.
        NumChangeArgs arg = e as NumChangeArgs;
        if (arg.Num > 0)
        {
            SceneManager.ShowToast("icon_tili", "获得" + arg.Num + "体力");
        }
        if (ObjectManager.MyPkgModel.Energy < 5)
        {
            TimeCountLable.gameObject.SetActive(true);
            EnergyFullSprite.gameObject.SetActive(false);
        }
        else
        {
            TimeCountLable.gameObject.SetActive(false);
            EnergyFullSprite.gameObject.SetActive(true);
        }

    }

    void ExpChangeHandle(NotifyArgs e)
    {
        // Only the percentage is refreshed; the bar and level are left as SetData last drew them.
        ExpNumLable.text = ((int)(((float)ObjectManager.MyPkgModel.Exp/(float)ObjectManager.MyPkgModel.ExpNeed)*100)).ToString() + "%";
    }

    void CoinChangeHandle(NotifyArgs e)
    {
        // With a null argument there is no toast and no roll; only the label is set.
        if (e != null)
        {
            NumChangeArgs args = e as NumChangeArgs;
            if (args.Num > 0)
            {
                SceneManager.ShowToast("icon_jinbi", "获得" + args.Num + "金币");
            }
            if (CoinAddView.gameObject.activeInHierarchy)
            {
                // A zero change skips the roll.
                if (args.Num != 0)
                {
                    CoinAddView.ChangeCount(ObjectManager.MyPkgModel.Coin, args.Num);
                }
            }
        }
        CoinNumLable.text = ObjectManager.MyPkgModel.Coin.ToString();

    }

    void EnergyTimeCountHandle(NotifyArgs e)
    {
        UIEnergyCountClickArgs arg = e as UIEnergyCountClickArgs;
        // The time is in seconds and shown as two-digit minutes and seconds, so 125 gives "02:05".
        TimeCountLable.text = (arg.Time / 60).ToString("D2") + ":" + (arg.Time % 60).ToString("D2");
        // This only ever shows the countdown; hiding it is left to the energy checks elsewhere.
        if (m_viewEnergy < 5)
        {
            TimeCountLable.gameObject.SetActive(true);
            EnergyFullSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 购买体力入口
    /// </summary>
    private void MyBuyEnergyButton()
    {
        //1.打开弹窗
        SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null,
            "获得体力，继续爽快之旅\n（￥6）", "购买体力", "购买");
    }

    /// <summary>
    /// 确认购买.
    /// </summary>
    void sureBuy()
    {
        // Starts a store payment through SDKManager, with buyOk as the result callback.
        SDKManager.getInstance().pay("com.ellelin.jump.buyPower", buyOk);
    }
    /// <summary>
    /// 购买成功回调
    /// </summary>
    /// <param name="key"></param>
    /// <param name="status"></param>
    /// <param name="data"></param>
    void buyOk(string key, PayStatus status, object data = null)
    {
        // Any status other than SUCCESS is ignored. On success, 5 energy is added both to the
        // model and to FromUser's life count.
        if (status == PayStatus.SUCCESS)
        {
            ObjectManager.MyPkgModel.AddEnergy(5);
            FromUser.getInstance().life += 5;
        }
    }
    /// <summary>
    /// 成就结算
    /// </summary>
    /// <param name="e"></param>
    void AchiCompleteConfirmEvent(NotifyArgs e)
    {
        // Refreshes the mission view on the SubView attached to this view's parent transform.
        transform.parent.GetComponent<SubView>().MissionView.SetData();
    }
    /// <summary>
    /// 登陆初始化更新UI
    /// </summary>
    public void LoginInitEvent(NotifyArgs e)
    {
        OnEnable();
    }
    void DiamondChangeHandle(NotifyArgs e)
    {
        // Unlike coin, a zero change here still starts the roll.
        if (e != null)
        {
            NumChangeArgs args = e as NumChangeArgs;
            if (args.Num > 0)
            {
                SceneManager.ShowToast("icon_zuanshi", "获得" + args.Num + "钻石");
            }
            if (DiamondAddView.gameObject.activeInHierarchy)
            {
                DiamondAddView.ChangeCount(ObjectManager.MyPkgModel.Diamond, args.Num);
            }
        }
        DiamondLable.text = ObjectManager.MyPkgModel.Diamond.ToString();
    }

    void CreamChangeHandle(NotifyArgs e)
    {
        if (e != null)
        {
            // Uses the same pattern as diamond: a toast for gains and a roll whenever the roll
            // view is active.
            NumChangeArgs args = e as NumChangeArgs;
            if (args.Num > 0)
            {
                SceneManager.ShowToast("icon_jinghua", "获得" + args.Num + "宠物精华");
            }
            if (CreamAddView.gameObject.activeInHierarchy)
            {
                CreamAddView.ChangeCount(ObjectManager.MyPkgModel.Cream, args.Num);
            }
        }
        CreamNumLable.text = ObjectManager.MyPkgModel.Cream.ToString();
    }
    void GameStartEvent(NotifyArgs e)
    {
        // An OK reply starts the energy effect. For the two listed errors it warns and re-requests
        // life info after 2 seconds. Every error restores the begin sprite and hides Break.
        ReturnRetErrorEventArgs args = e as ReturnRetErrorEventArgs;
        if (args.RetType == RET_TYPE.OK)
        {
            Break.SetActive(true);
            StartCoroutine(PlayEnerfyEffect(e));
        }
        else
        {
            if (args.RetType == RET_TYPE.ERROR_GAME_LIVE || args.RetType == RET_TYPE.ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN)
            {
                SceneManager.UINotice(UINoticeStatus.Warming, CommonTools.LanguageEnumToContentString(LanguageType.GameRestartContent));
                StartCoroutine(ResetLifeInfo());
            }
            BeginWordSprite.gameObject.SetActive(true);
            Break.SetActive(false);
        }
    }
    IEnumerator ResetLifeInfo()
    {
        // Waits two seconds before asking the server for fresh life info.
        yield return new WaitForSeconds(2);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
    }

    IEnumerator PlayEnerfyEffect(NotifyArgs e)
    {
        // Shows loading and the effect, requests life info, plays the energy sound on the next
        // frame, and closes loading after 0.6 seconds. It then reads ItemID as JSON, turns it into
        // a string list, parses each entry into BoostIDs and starts the jump. A non-numeric entry
        // makes int.Parse throw and ends the coroutine before the jump starts.
        SceneManager.UINotice(UINoticeStatus.Loading);
        ReturnRetErrorEventArgs retArgs = e as ReturnRetErrorEventArgs;
        DelEnergyEffect.SetActive(true);
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
        yield return null;
        AudioManager.Instance.Play(UIAudioTypes.Energy);
        yield return new WaitForSeconds(0.6f);
        SceneManager.UINotice(UINoticeStatus.CloseLoading);
        DelEnergyEffect.SetActive(false);
        BeginWordSprite.gameObject.SetActive(true);
        object jsonObject = JsonConvertor<object>.Json2Object(retArgs.ItemID);
        string[] Items = ObjectConvertor<object>.Object2ListString(jsonObject);
        ChooseData chooseData = new ChooseData();
        chooseData.BoostIDs = new List<int>();
        for (int i = 0; i < Items.Length; i++)
        {
            chooseData.BoostIDs.Add(int.Parse(Items[i]));
        }
        new StartJumpingCommand().Execute(chooseData);
    }

    void MyGoToDiamondShop()
    {
        // This and the next two handlers open the diamond, coin and cream shop sub-states, which
        // ChangeMainState maps to their top bar layouts.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DiamondShop);

    }
    void MyBuyCoinButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop);
    }
    void MyBuyCreamButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CreamShop);
    }

    void RankReadyViewChangeEvent(NotifyArgs e)
    {
        UITipsPopArgs arg = e as UITipsPopArgs;
        // The event text chooses the layout, and it is passed on unchanged.
        StartCoroutine(RankChange(arg.Text));
    }
    IEnumerator RankChange(string state)
    {
        // "0" shows experience and energy, and any other text shows energy and coin. Unlike
        // ChangeMainState, no positions are changed and the cream item is left as it is.
        if (state == "0")
        {
            TopObject.animation.Play("TopItemChange");
            yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
            ExpObject.SetActive(true);
            EnergyObject.SetActive(true);
            yield return new WaitForSeconds(0.01f);
            DiamondObject.SetActive(false);
            CoinObject.SetActive(false);
        }
        else
        {
            TopObject.animation.Play("TopItemChange");
            yield return new WaitForSeconds(TopObject.animation.GetClip("TopItemChange").length / 2);
            EnergyObject.SetActive(true);
            CoinObject.SetActive(true);
            yield return new WaitForSeconds(0.01f);
            DiamondObject.SetActive(false);
            ExpObject.SetActive(false);
        }
    }

    /// <summary>
    /// 事件处理修改消息数量
    /// </summary>
    /// <param name="e"></param>
    private void UpdateMailCountHandle(NotifyArgs e)
    {
        // A direct cast, so an argument of another type throws. The count is checked from the
        // event, but the label text comes from the model's MessageCount.
        EventMailCountArgs args = (EventMailCountArgs)e;
        if (args.mailCount > 0)
        {
            this.NoticeMessageNumLabel.text = ObjectManager.MyPkgModel.MessageCount.ToString();
            this.MessageNumGroup.SetActive(true);
        }
        else
        {
            this.MessageNumGroup.SetActive(false);
        }
    }

    //商店更新体力
    private void RefreshEnergyEvent(NotifyArgs e)
    {
        // Redraws using the shown energy, so Update still scrolls any remaining difference.
        SetEnergySprite();
    }

    //成就准备阶段
    private void AchiCountEvent(NotifyArgs e)
    {
        //提醒条上的领取成就数
        if (ObjectManager.MyAchiModel.AchiOKCount() > 0)
        {
            // Uses the same badge logic as SetData, refreshed after an achievement gift is
            // received.
            NoticeAchiGetNumItem.SetActive(true);
            NoticeAchiGetNumLable.text = ObjectManager.MyAchiModel.AchiOKCount().ToString();
        }
        else
        {
            NoticeAchiGetNumItem.SetActive(false);
        }
    }
    /// <summary>
    /// Called once from OnEnable. It binds the package model's properties by name and maps
    /// notification events to handlers. UIMainChange goes to SetData, so each UI change re-runs the
    /// state coroutines.
    /// </summary>
    void RegistEventHandle()
    {
        //数值改变存储在数据层
        BindModel(ObjectManager.MyPkgModel, "Energy", EnergyChangeHandle);
        BindModel(ObjectManager.MyPkgModel, "Experience", ExpChangeHandle);
        BindModel(ObjectManager.MyPkgModel, "Coin", CoinChangeHandle);
        BindModel(ObjectManager.MyPkgModel, "Diamond", DiamondChangeHandle);
        BindModel(ObjectManager.MyPkgModel, "Cream", CreamChangeHandle);

        AddEventHandler(NotifyEventTypes.UIChangeBetweenRankReady.ToString(), RankReadyViewChangeEvent);
        //体力的

        AddEventHandler(NotifyEventTypes.UIEnergyTimeClick.ToString(), EnergyTimeCountHandle);
        AddEventHandler(NotifyEventTypes.ActionCompleteAchievement.ToString(), AchiCompleteConfirmEvent);
        AddEventHandler(NotifyEventTypes.ActionGameReady.ToString(), GameStartEvent);
        AddEventHandler(NotifyEventTypes.ActionBuyLife.ToString(), RefreshEnergyEvent);
        AddEventHandler(NotifyEventTypes.ActionUpdateMailCount.ToString(), UpdateMailCountHandle);
        AddEventHandler(NotifyEventTypes.ActionRecieveAchievementGift.ToString(), AchiCountEvent);
        AddEventHandler(NotifyEventTypes.UIMainChange.ToString(), SetData);

    }
}
