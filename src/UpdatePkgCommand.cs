/*
 * Fills the package model from the login reply. It sets the currencies and energy, works out the
 * level and the experience within that level, and stores the player flags. Each config table is
 * then merged with the reply: owned pets, egg prices, avatar prices and ownership, skill levels,
 * boost prices and counts, and the shop goods split by StoreType. Each list is replaced by a new
 * one, so a later login rebuilds it rather than adding to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 登录数据填入背包: "user" 的货币, 体力, 经验; "items" 的形象 (400xxxx), 宠物 (300xxxx, 数量即等级) 和道具;
/// "property" 的技能等级; "shop" 和 "preConfi" 的价格.
/// </summary>
public class UpdatePkgCommand : Command
{
    public void Execute(Hashtable table)
    {
        // Each of these sections is indexed below without a presence check, so the reply is
        // expected to carry all five.
        Hashtable user = ObjectConvertor<object>.Object2Hashtable(table["user"]);
        Hashtable items = ObjectConvertor<object>.Object2Hashtable(table["items"]);
        Hashtable property = ObjectConvertor<object>.Object2Hashtable(table["property"]);
        Hashtable shop = ObjectConvertor<object>.Object2Hashtable(table["shop"]);
        Hashtable preConfi = ObjectConvertor<object>.Object2Hashtable(table["preConfi"]);
        PackageModel pkg = ObjectManager.MyPkgModel;

        pkg.Coin = Convert.ToInt32(user["coin"]);
        pkg.Diamond = Convert.ToInt32(user["diamond"]);
        pkg.Cream = Convert.ToInt32(user["cream"]);
        pkg.Energy = Convert.ToInt32(user["life"]);
        long exp = Convert.ToInt64(user["exp"]);
        // Level climbs from 1 while the cumulative exp for the next level is reached, capped at
        // 100. If getNeedExpToLevel gave 0, 100 and 250 for levels 1 to 3 and exp were 180, the
        // loop would stop at level 2.
        pkg.Level = 1;
        while (pkg.Level < 100 && FromInitData.getNeedExpToLevel(pkg.Level + 1) <= exp)
        {
            pkg.Level++;
        }
        // Exp is the part earned inside the current level; in that example, 180 - 100 = 80.
        pkg.Exp = (int)(exp - FromInitData.getNeedExpToLevel(pkg.Level));
        pkg.ExpNeed = (int)FromInitData.getToNextLevelExp(pkg.Level);
        PlayerSetting.GameID = user["user_id"].ToString();
        PlayerSetting.IsGuide = Convert.ToInt32(user["newGuide"]) == 1;
        PlayerSetting.IsGetDaylyPrize = Convert.ToInt32(user["loginPrIzeStatus"]) == 1;
        string curPet = user["cur_pet"].ToString();
        string curAvatar = user["cur_avatar"].ToString();

        // allPetDatas holds every configured pet, owned or not, while PetList below holds only the
        // owned ones.
        pkg.allPetDatas = new ConfigDB<PetData>("Pets")._dataTable.ToList();
        pkg.PetList = new List<PetData>();
        foreach (PetData pet in new ConfigDB<PetData>("Pets")._dataTable)
        {
            if (items.ContainsKey(pet.PetID.ToString()))
            {
                // For pets, the count stored under the pet ID in "items" is the pet's level.
                pet.PetLevel = Convert.ToInt32(items[pet.PetID.ToString()]);
                pet.IsUsing = pet.PetID.ToString() == curPet;
                pet.own = true;
                pkg.PetList.Add(pet);
            }
        }

        pkg.PetEggList = new List<PetEggData>();
        foreach (PetEggData egg in new ConfigDB<PetEggData>("Eggs")._dataTable)
        {
            Hashtable price = ObjectConvertor<object>.Object2Hashtable(shop[egg.EggID.ToString()]);
            // An egg priced in diamonds uses that price; otherwise its coin price is used.
            egg.PriceType = price.ContainsKey("diamond") ? PriceType.Diamond : PriceType.Coin;
            egg.PetPrice = Convert.ToInt32(price.ContainsKey("diamond") ? price["diamond"] : price["coin"]);
            pkg.PetEggList.Add(egg);
        }

        pkg.AvatarList = new List<AvatarData>();
        foreach (AvatarData avatar in new ConfigDB<AvatarData>("Avatars")._dataTable)
        {
            Hashtable price = ObjectConvertor<object>.Object2Hashtable(shop[avatar.AvatarID.ToString()]);
            avatar.AvatarPrice = Convert.ToInt32(price["coin"]);
            avatar.NeedLevel = Convert.ToInt32(price["condition"]);
            // An avatar is owned when its ID appears in "items", whatever the count.
            avatar.IsOwn = items.ContainsKey(avatar.AvatarID.ToString());
            avatar.IsUsing = avatar.AvatarID.ToString() == curAvatar;
            pkg.AvatarList.Add(avatar);
        }

        pkg.SkillList = new List<SkillData>();
        foreach (SkillData skill in new ConfigDB<SkillData>("Skills")._dataTable)
        {
            // Convert.ToInt32 of a missing key (null) gives 0, so a skill absent from "property"
            // gets level 0.
            skill.CurrentLevel = Convert.ToInt32(property[skill.SkillID.ToString()]);
            pkg.SkillList.Add(skill);
        }

        pkg.BoostList = new List<BoostData>();
        foreach (BoostData boost in new ConfigDB<BoostData>("Boosts")._dataTable)
        {
            Hashtable price = ObjectConvertor<object>.Object2Hashtable(preConfi[boost.ID.ToString()]);
            boost.Price = Convert.ToInt32(price["coin"]);
            // Boosts not in "items" start with zero owned.
            boost.OwnCount = items.ContainsKey(boost.ID.ToString()) ? Convert.ToInt32(items[boost.ID.ToString()]) : 0;
            pkg.BoostList.Add(boost);
        }

        // 商店: StoreType 1 体力, 2 钻石, 4 金币, 5 宠物精华
        pkg.EnergyItemList = new List<DiamondShopItemData>();
        pkg.DiamondItemList = new List<DiamondShopItemData>();
        pkg.CoinItemList = new List<DiamondShopItemData>();
        pkg.CreamItemList = new List<DiamondShopItemData>();
        foreach (DiamondShopItemData goods in new ConfigDB<DiamondShopItemData>("ShopItems")._dataTable)
        {
            Hashtable price = ObjectConvertor<object>.Object2Hashtable(shop[goods.ItemID.ToString()]);
            goods.GoodsShopType = Convert.ToInt32(price["StoreType"]);
            // The price and buy count are overwritten only when the reply has them; otherwise the
            // config values stay.
            if (price.ContainsKey("diamond"))
            {
                goods.GoodsPrice = Convert.ToInt32(price["diamond"]);
            }
            if (price.ContainsKey("diamondNum"))
            {
                goods.GoodsBuyNum = Convert.ToInt32(price["diamondNum"]);
            }
            // Goods with any other StoreType, such as 3, go into none of the four lists.
            switch (goods.GoodsShopType)
            {
                case 1: pkg.EnergyItemList.Add(goods); break;
                case 2: pkg.DiamondItemList.Add(goods); break;
                case 4: pkg.CoinItemList.Add(goods); break;
                case 5: pkg.CreamItemList.Add(goods); break;
            }
        }
    }
}
