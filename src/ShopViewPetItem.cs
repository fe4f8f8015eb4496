/*
 * Shows one pet shop entry, either an egg for sale or an owned pet, chosen by IsEgg. Eggs show a
 * price, a currency icon and a background picked by EggID, with a buy button that checks gold or
 * diamonds before requesting the purchase. Pets show an icon, a quality background, a level and a
 * select button; the pet in use shows the selected flag and registers itself on the ShopView.
 * EventUsePet makes every pet row refresh, and the item button toggles the description.
 */
using UnityEngine;

public class ShopViewPetItem : View
{
    public GameObject HideGroup;
    //等级GB
    public GameObject LevelGroup;
    // 价格
    public GameObject PriceItem;
    public UILabel PriceLable;
    /// <summary>
    /// 选择按钮的背景
    /// </summary>
    public UISprite SelectButtonBackGround;
    // 已选择
    public UISprite SelectFlag;
    // 已选择按键
    public UIButton SelectFlagButton;

    /// <summary>
    /// 名称
    /// </summary>
    public UILabel ItemNameLable;

    /// <summary>
    /// 等级
    /// </summary>
    public UILabel PetLevelLable;

    // 头像
    public UISprite Avatar;
    //背景图片
    public UISprite AvatarBackGround;
    /// <summary>
    /// 技能描述
    /// </summary>
    public UILabel TweenLable;

    /// <summary>
    /// 购买按键
    /// </summary>
    public UIButton TweenButtonBuy;

    // 数据
    public PetData MyData;

    /// <summary>
    /// MyEggData feeds the egg branch and the buy button; MyData feeds the pet branch and the
    /// select button.
    /// </summary>
    public PetEggData MyEggData;

    /// <summary>
    /// 升级箭头标记
    /// </summary>
    public UISprite ArrowFlag;

    /// <summary>
    /// Tracks whether the description is expanded; MyButton flips it together with the arrow
    /// sprite.
    /// </summary>
    private bool m_isDown = false;

    public bool IsEgg;

    bool hasRigist;

    // 钻石 金币图标
    public UISprite CostIcon;

    // 设置数据
    public void SetData()
    {
        if (IsEgg)
        {
            SelectFlag.gameObject.SetActive(false);
            PriceLable.text = MyEggData.PetPrice.ToString();
            ItemNameLable.text = MyEggData.PetName;
            TweenLable.text = MyEggData.PetDetail;
            PetLevelLable.text = string.Empty;
            TweenButtonBuy.gameObject.SetActive(true);
            LevelGroup.SetActive(false);//这个取消
            Avatar.gameObject.SetActive(false);

            if (MyEggData.PriceType == PriceType.Diamond)
            {
                CostIcon.spriteName = "icon_diamond";
            }
            else
            {
                CostIcon.spriteName = "icon_coin";
            }
            // Only these two EggIDs set a background sprite; any other egg keeps whatever sprite
            // the background already has.
            if (MyEggData.EggID == 5001002)
            {
                AvatarBackGround.spriteName = "icon_gjd_props";
            }
            else if (MyEggData.EggID == 5001001)
            {
                AvatarBackGround.spriteName = "icon_ptd_props";
            }
            AvatarBackGround.MakePixelPerfect();
            CostIcon.MakePixelPerfect();
            // Scaled after MakePixelPerfect, so the currency icon is 60% of its pixel-perfect
            // size.
            CostIcon.transform.localScale *= 0.6f;
             PriceItem.SetActive(true);//蛋的话

            SelectButtonBackGround.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            Avatar.spriteName = MyData.IconName;
            Avatar.MakePixelPerfect();
            // The background name is the prefix plus the quality number, so Quality 3 gives
            // "icon_cwdk3".
            AvatarBackGround.spriteName = "icon_cwdk" + MyData.Quality.ToString();
            AvatarBackGround.MakePixelPerfect();
            ItemNameLable.text = MyData.PetName.ToString();
            PetLevelLable.text = "Lv" + MyData.PetLevel.ToString();
            TweenLable.text = MyData.PetDetail;
            TweenButtonBuy.gameObject.SetActive(false);
            LevelGroup.SetActive(true);//这个取消
            SelectButtonBackGround.transform.parent.gameObject.SetActive(true);
            PriceItem.SetActive(false);//蛋的话
            if (MyData.IsUsing)
            {
                SelectFlag.gameObject.SetActive(true);
                SelectFlag.spriteName = "icon_yxz";
                // Requires the row to sit exactly four levels below an object with a ShopView
                // component, which then records this row as the chosen pet.
                transform.parent.parent.parent.parent.GetComponent<ShopView>().ChooseedPetItem = this.gameObject;
            }
            else
            {
                SelectFlag.gameObject.SetActive(false);
            }
        }
       
      
    }
    void OnEnable()
    {
        // Egg rows refresh here only if MyData is also set; pet rows refresh on each enable.
        if (MyData != null)
        {
            SetData();
        }

        if (!hasRigist)
        {
            RegistEventHandle();
            hasRigist = true;
        }
    }

    private void MySelectButton()
    {
        if (MyData != null)
            ObjectManager.MyPkgModel.RqtChoosePet(MyData.PetID.ToString());
    }

    private void MyBuyButton()
    {
        // Gold and diamond prices are each checked against their own balance, and any other
        // PriceType does nothing. A gold shortage only shows a notice. A diamond shortage offers
        // the diamond shop, or shows a tip on getting diamonds if cancelled.
        if (MyEggData.PriceType == PriceType.Gold)
        {
            if (ObjectManager.MyPkgModel.CheckCoins(MyEggData.PetPrice))
            {

                ObjectManager.MyPkgModel.RqtBuyPetEgg(MyEggData.EggID.ToString());
            }
            else
            {
                SceneManager.UINotice(UINoticeStatus.OneButtonNotice,
                    CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughCoinContent));
            }
        }
        else if (MyEggData.PriceType == PriceType.Diamond)
        {
            if (ObjectManager.MyPkgModel.CheckDiamond(MyEggData.PetPrice))
            {
                ObjectManager.MyPkgModel.RqtBuyPetEgg(MyEggData.EggID.ToString());
            }
            else
            {
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(GoToShop), new CancelButton(DontGoToShop), CommonTools.LanguageEnumToContentString(LanguageType.NotEnoughDiamondContent));
            }
        }
        
    }

    private void GoToShop()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.Countting);
    }

    private void DontGoToShop()
    {
        SceneManager.UITip(CommonTools.LanguageEnumToContentString(LanguageType.HowToGetDiamond));
    }


    private void ChoosePetEvent(NotifyArgs e)
    {
        // Every registered row handles EventUsePet, so each pet row re-reads IsUsing and shows or
        // hides its selected flag.
        if (MyData != null)
        {
            SetData();
        }
    }

    private void RegistEventHandle()
    {

        AddEventHandler(NotifyEventTypes.EventUsePet.ToString(), ChoosePetEvent);


    }

    private void MyButton()
    {
        if (m_isDown)
        {
            TweenLable.gameObject.SetActive(false);
            m_isDown = false;
            ArrowFlag.spriteName = "btn_down";
        }
        else
        {
            TweenLable.gameObject.SetActive(true);
            m_isDown = true;
            ArrowFlag.spriteName = "btn_up";
        }
    }

}
