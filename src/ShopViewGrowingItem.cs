/*
 * Shows one upgradable skill with its name, description, price, icon and level, plus a buy button
 * and a one-step max-level button that are hidden once the skill is at its maximum. A normal buy
 * checks coins and requests a one-level upgrade, or offers the coin shop instead. The max-level
 * buy goes through SDK payment; on success it upgrades until the maximum and raises
 * ActionSkillUpgrade, which every registered item handles by re-running SetData.
 */
using UnityEngine;

public class ShopViewGrowingItem : View
{
    public GameObject HideGroup;

    /// <summary>
    /// 花费组件
    /// </summary>
    public GameObject PriceItem;

    /// <summary>
    /// 钻石 金币组件
    /// </summary>
    public UISprite CostIcon;

    /// <summary>
    /// 花费数量
    /// </summary>
    public UILabel PriceLable;

    /// <summary>
    /// 等级符
    /// </summary>
    public UISprite FullFlag;

    /// <summary>
    /// 名称
    /// </summary>
    public UILabel ItemNameLable;

    /// <summary>
    /// 头像
    /// </summary>
    public UISprite Avatar;

    /// <summary>
    /// 技能描述
    /// </summary>
    public UILabel TweenLable;

    /// <summary>
    /// 购买按键
    /// </summary>
    public UIButton TweenButtonBuy;

    /// <summary>
    /// 一键满级按键
    /// </summary>
    public UIButton MaxButtonBuy;

    //等级
    public UILabel Level;

    // 数据
    public SkillData MyData;

    /// <summary>
    /// 升级箭头标记
    /// </summary>
    public UISprite ArrowFlag;

    // 设置数据
    public void SetData()
    {
        ItemNameLable.text = MyData.SkillName;
        TweenLable.text = MyData.SkillDetail;
        PriceLable.text = MyData.LevelUpPrice.ToString();
        Avatar.spriteName = MyData.AvatarName;

        //资源标准化

        CostIcon.MakePixelPerfect();
        // Scaling after MakePixelPerfect sizes the cost icon at 30% of its pixel-perfect size.
        CostIcon.transform.localScale *= 0.3f;//图片缩放

        Level.text = "LV" + MyData.CurrentLevel;


        // At or above maxLevel both buy buttons and the price are hidden; below it all three are
        // shown.
        if (MyData.CurrentLevel >= MyData.maxLevel)
        {
            TweenButtonBuy.gameObject.SetActive(false);
            PriceItem.SetActive(false);
            MaxButtonBuy.gameObject.SetActive(false);
        }
        else
        {
            TweenButtonBuy.gameObject.SetActive(true);
            MaxButtonBuy.gameObject.SetActive(true);
            PriceItem.SetActive(true);
        }
    }
    bool hasRigist;
    void OnEnable()
    {
        if (!hasRigist)
        {
            RegistEventHandle();
            hasRigist = true;
        }
    }


    private void MyBuyButton()
    {
        if (ObjectManager.MyPkgModel.CheckCoins(MyData.LevelUpPrice))
        {
            ObjectManager.MyPkgModel.RqtUpgradeSkill(MyData.SkillID.ToString(), MyData.CurrentLevel);
        }
        else
        {
            // When coins are short, a two-button notice appears whose OK switches the main view to
            // the coin shop; no upgrade request is sent.
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(() =>
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
            }), null, "金币不足\r\n\r\n是否购买？", "购买金币", "购买"
            );
        }
    }
    private void MyMaxBuyButton()
    {
        // The SDK decides whether a confirmation notice comes first; without one, payment starts
        // at once.
        if (SDKManager.getInstance().isShowPayConfirm())
        {
           
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, "一键满级，火箭般的速度，您值得拥有!\n（￥10）", "一键升级", "购买");
            
        }
        else
        {
            sureBuy();
        }
    }
    /// <summary>
    /// 确认购买
    /// </summary>
    private void sureBuy()
    {
        // buyOk is the callback that receives the payment outcome for this product key.
        SDKManager.getInstance().pay("com.ellelin.jump.oneKeyUp", buyOk);
    }
    /// <summary>
    /// 反馈给玩家购买结果[充值与消费不会发生直接联系]
    /// </summary>
    /// <param name="key">商品id</param>
    /// <param name="status">购买状态</param>
    /// <param name="data">额外数据</param>
    private void buyOk(string key, PayStatus status, object data = null)
    {
        switch (status)
        {
            case PayStatus.Succ:
                //发放订单
                while (MyData.CurrentLevel < MyData.maxLevel)
                {
                    ObjectManager.MyPkgModel.UpgradeSkill(MyData.SkillID.ToString(), false);
                    FromUser.getInstance().upProabilityLevel(MyData.SkillID);
                }
                // The event makes this item and every other registered item refresh; any status
                // other than Succ changes nothing.
                RaiseEvent(NotifyEventTypes.ActionSkillUpgrade.ToString());
                break;
            default:
                break;
        }
    }

    private void SkillUpgradeEvent(NotifyArgs e)
    {
        SetData();
    }

    private void RegistEventHandle()
    {

        AddEventHandler(NotifyEventTypes.ActionSkillUpgrade.ToString(), SkillUpgradeEvent);

    }

    private void MyButton()
    {

    }

}
