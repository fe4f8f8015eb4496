/// <summary>
/// 商店的商品 (Config/ShopItems), 价格来自商店. GoodsShopType 即 StoreType.
/// </summary>
public class DiamondShopItemData
{
    public int ItemID;
    public string GoodsName;
    public string GoodsDesciption;
    public string GoodsIconName;
    public int GoodsPrice;
    public int GoodsBuyNum;
    public int GoodsShopType;
}
