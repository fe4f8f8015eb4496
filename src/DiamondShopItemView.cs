/*
 * Drives one shop button. SetData fills its labels from MyData, and BuyButton routes a press by
 * GoodsShopType. Type 1 asks the model to buy energy, and type 5 buys cream with coins after a
 * local balance check. Types 2 and 4 reach sureBuy, which maps the item ID to a store SKU and
 * starts SDK payment with buyOk as the callback. buyOk then either asks the server to grant
 * diamonds or adds coins locally.
 */
using UnityEngine;

public class DiamondShopItemView : MonoBehaviour
{
    public UILabel PriceLble;
    public UILabel GoodsDescription;
    public UISprite[] NumberSprite;
    public UILabel ItemNameLable;
    public UILabel NumberLabel;
    public UISprite ItemIcon;
    public DiamondShopItemData MyData;
    public UISprite costIcon;
    private static OKButton lt;
    public void SetData()
    {
        // Type 4 shows the raw price with a different cost icon. Every other type shows the price
        // times 40, so GoodsPrice 6 displays "240".
        if (MyData.GoodsShopType != 4)
        {
            PriceLble.text = (MyData.GoodsPrice * 40).ToString();
        }
        else
        {
            PriceLble.text = (MyData.GoodsPrice).ToString();
            costIcon.spriteName = "icon_renminbi";
        }

        GoodsDescription.text = MyData.GoodsDesciption;
        ItemNameLable.text = MyData.GoodsName;
        NumberLabel.text = MyData.GoodsBuyNum.ToString();

        // Types 4 and 5 hide the number sprites and count label and use the goods icon. Other
        // types keep the prefab's number display and icon.
        if (MyData.GoodsShopType == 4)
        {
            for (int i = 0; i < NumberSprite.Length; i++)
            {
                NumberSprite[i].gameObject.SetActive(false);
            }

            NumberLabel.gameObject.SetActive(false);
            ItemIcon.spriteName = MyData.GoodsIconName;
        }
        else if (MyData.GoodsShopType == 5)
        {
            for (int i = 0; i < NumberSprite.Length; i++)
            {
                NumberSprite[i].gameObject.SetActive(false);
            }

            NumberLabel.gameObject.SetActive(false);
            ItemIcon.spriteName = MyData.GoodsIconName;
        }
    }

    private void BuyButton()
    {
        //购买体力
        if (MyData.GoodsShopType == 1)
        {
            ObjectManager.MyPkgModel.RqtBuyLife(MyData.ItemID.ToString());

        }
        //充值
        else if (MyData.GoodsShopType == 2)
        {
            // Confirming the dialog calls sureBuy; the cancel callback is null.
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, MyData.GoodsPrice.ToString() + "元获得" + MyData.GoodsBuyNum.ToString() + "钻石", "确定", string.Empty);
        }
        //购买下一张地图
        else if (MyData.GoodsShopType == 3)
        {


        }
        //金币商店
        else if (MyData.GoodsShopType == 4)
        {
            string moneyString = string.Empty;
            // Only these three IDs get message text. Any other coin item passes an empty string to
            // the dialog.
            switch (MyData.ItemID)
            {
                case 5001101:
                case 5001102:
                case 5001103:
                    moneyString = string.Format("立即获得{0}金币\n(￥{1})", MyData.GoodsBuyNum, MyData.GoodsPrice.ToString());
                    break;
            }

            // The SDK decides whether a confirm dialog comes first; otherwise payment starts at
            // once.
            if (SDKManager.getInstance().isShowPayConfirm())
            {
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, moneyString, MyData.GoodsBuyNum.ToString() + "金币", "购买");
            }
            else
            {
                sureBuy();
            }
        }
        //购买 奶油
        else if (MyData.GoodsShopType == 5)
        {
            // Uses the same times-40 price as the label, so price 3 needs at least 120 coins in
            // the model. The request is sent without deducting anything locally.
            if (MyData.GoodsPrice * 40 <= ObjectManager.MyPkgModel.Coin)
            {
                ObjectManager.MyPkgModel.RqtBuyCream(MyData.ItemID.ToString());
            }
            else
            {
                // When the player is short of coins, confirming switches the main view to the coin
                // shop.
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(() =>
                {
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting);
                }), null, "金币不足\r\n\r\n是否购买？", "购买金币", "购买");
            }
        }
    }

    private void sureBuy()
    {
        string sku = string.Empty;
        // Each SKU is shared by two item IDs. Any ID outside these six leaves sku empty.
        switch (MyData.ItemID)
        {
            case 5001006:
            case 5001101:
                sku = "com.ellelin.jump.diamond60";
                break;
            case 5001007:
            case 5001102:
                sku = "com.ellelin.jump.diamond240";
                break;
            case 5001008:
            case 5001103:
                sku = "com.ellelin.jump.diamond360";
                break;
        }

        SDKManager.getInstance().pay(sku, buyOk, null);
    }

    private void buyOk(string key, PayStatus status, object data = null)
    {
        // A successful diamond recharge (type 2) is granted by a server request carrying the item
        // ID. Any other successful payment adds GoodsBuyNum coins to both the package model and
        // FromUser. Other statuses change nothing.
        if (status == PayStatus.SUCCESS && MyData.GoodsShopType == 2)
        {
            ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyDiamondAction, MyData.ItemID.ToString());
        }
        else if (status == PayStatus.SUCCESS)
        {
            ObjectManager.MyPkgModel.AddCoin(MyData.GoodsBuyNum);
            FromUser.getInstance().coin += MyData.GoodsBuyNum;
        }
    }
}
