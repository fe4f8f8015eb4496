/*
 * Looks up shop items and pets in the shared package model.
 */
using System.Collections.Generic;

/// <summary>
/// 取得背包里的数据.
/// </summary>
public class PackageFactory
{
    /// <summary>
    /// 商店里的商品 (体力, 钻石, 金币, 宠物精华).
    /// </summary>
    public static DiamondShopItemData GetDiamondShopItemData(int itemID)
    {
        PackageModel pkg = ObjectManager.MyPkgModel;
        // The four shop lists are searched in the order energy, diamond, coin, cream; the first ID
        // match wins, and null is returned if none matches.
        List<DiamondShopItemData> items = new List<DiamondShopItemData>(pkg.EnergyItemList);
        items.AddRange(pkg.DiamondItemList);
        items.AddRange(pkg.CoinItemList);
        items.AddRange(pkg.CreamItemList);
        return items.Find(item => item.ItemID == itemID);
    }

    /// <summary>
    /// 一只新的宠物 (所有宠物中的那一只, 设定等级).
    /// </summary>
    public static PetData GetPetData(int petID, int level)
    {
        // Find returns the shared entry from allPetDatas, so setting its level changes it for
        // every holder; an unknown ID makes Find return null.
        PetData pet = ObjectManager.MyPkgModel.allPetDatas.Find(item => item.PetID == petID);
        pet.PetLevel = level;
        return pet;
    }
}
