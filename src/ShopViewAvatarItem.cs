/*
 * Shows one avatar in the shop: an owned avatar gets a selected or purchased flag, and an unowned
 * one shows its price. Each EventBuyAvatar notification re-runs SetData from MyData, and clicking
 * the item opens the avatar detail view.
 */
using UnityEngine;

public class ShopViewAvatarItem : View
{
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
    // 名称
    public UILabel ItemNameLable;
    // 头像
    public UISprite Avatar;

    // 购买按钮
    public UIButton ButtonBuy;

    // 数据
    public AvatarData MyData;

    /// <summary>
    /// 隐藏组
    /// </summary>
    public GameObject HideGroup = null;

    // 设置数据
    public void SetData()
    {
        ItemNameLable.text = MyData.AvatarName;
        // Owned avatars hide the price and buy controls. IsUsing then picks either the in-use flag
        // on a dark grey background or the purchased flag on a white one.
        if (MyData.IsOwn)
        {
            PriceItem.SetActive(false);
            SelectFlagButton.gameObject.SetActive(false);
            SelectFlag.gameObject.SetActive(true);
            ButtonBuy.gameObject.SetActive(false);
            if (MyData.IsUsing)
            {
                SelectFlag.spriteName = "icon_yxz";
                SelectButtonBackGround.color = new Color32(70, 70, 70, 255);
            }
            else
            {
                SelectFlag.spriteName = "icon_ygm";
                SelectButtonBackGround.color = new Color32(255, 255, 255, 255);
            }
            
        }
        else
        {
            SelectFlag.gameObject.SetActive(false);
            SelectFlagButton.gameObject.SetActive(false);
            PriceItem.SetActive(true);
            ButtonBuy.gameObject.SetActive(false);
            PriceLable.text = MyData.AvatarPrice.ToString();
           
        }
    }
    bool hasRegist;
    /// <summary>
    /// hasRegist keeps the buy handler from being added again on each re-enable.
    /// </summary>
    void OnEnable()
    {
        if (!hasRegist)
        {
            RegistEventHandle();
            hasRegist = true;
        }
    }

    private void MyBuyButton()
    {
        // The buy request sends AvatarID as a string; the row refreshes only when EventBuyAvatar
        // is raised.
        ObjectManager.MyPkgModel.RqtBuyItem(MyData.AvatarID.ToString());
    }

    private void MySelectButton()
    {
    }

    private void RegistEventHandle()
    {
        AddEventHandler(NotifyEventTypes.EventBuyAvatar.ToString(), BuyAvatarSucessEvent);
    }

    private void BuyAvatarSucessEvent(NotifyArgs e)
    {
        SetData();
    }

    private void MyButton()
    {
        SceneManager.UIChangeToAvatarInfo(MyData);
    }
}
