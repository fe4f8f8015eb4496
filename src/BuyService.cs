/*
 * Sends shop purchase requests to the server for items, avatars, coins, diamonds, lives and star
 * charges, and on a successful reply updates the local package model and raises a notify event.
 * Two request paths are used. Most actions call FromServiceManager with the handler and a tag,
 * while the avatar, exchange and star actions register the handler with AddToResponeInvoker and
 * then call the inherited RequestAction. In both paths the tag is handed back to the handler as
 * ItemID, so the handler learns from it what was bought. Local balances change only inside success
 * branches.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class BuyService : Service
{
    public BuyService()
    {
    }

    public void BuyAndUseItemAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "buyAndUseItem", hashtable, new ResponeHandle(BuyAndUseItemRespone), obj2Hashtable["0"].ToString());
    }

    public void BuyAvatarrAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        // The handler is registered before the request so the response invoker can dispatch it.
        // The avatar ID goes with it as ItemID, which BuyAvatarrRespone looks the avatar up by.
        AddToResponeInvoker(new ResponeHandle(BuyAvatarrRespone), obj2Hashtable["0"].ToString());
        Hashtable responeHashtable;
        RequestAction("UserService", "buyAvatar", hashtable, out responeHashtable);
    }

    public void BuyCoinAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        // The shop key is parsed to int for the request, so a non-numeric key throws
        // FormatException and nothing is sent. The unparsed string stays the tag that
        // BuyCoinRespone switches on.
        int shopKey = int.Parse(obj2Hashtable["0"].ToString());
        hashtable.Add(0, shopKey);
        FromServiceManager.getInstance().RequestAction("UserService", "buyCoin", hashtable, new ResponeHandle(BuyCoinRespone), obj2Hashtable["0"].ToString());
    }

    public void BuyDiamondAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        int shopKey = int.Parse(obj2Hashtable["0"].ToString());
        hashtable.Add(0, shopKey);
        // Argument 1 is forwarded as the raw object, not converted to a string like the key.
        hashtable.Add(1, obj2Hashtable["1"]);
        FromServiceManager.getInstance().RequestAction("UserService", "buyDiamond", hashtable, new ResponeHandle(BuyDiamondRespone), obj2Hashtable["0"].ToString());
    }

    public void BuyItemAction(object obj) {
        // Any failure while building or sending the request is logged through Debug.Log and
        // swallowed, so no handler runs and no event follows.
        try {
            Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable hashtable = new Hashtable();
            hashtable.Add(0, obj2Hashtable["0"].ToString());
            hashtable.Add(1, obj2Hashtable["1"].ToString());
            FromServiceManager.getInstance().RequestAction("UserService", "buyItem", hashtable, new ResponeHandle(BuyItemRespone), obj2Hashtable["0"].ToString());
        } catch (Exception ex) {
            Debug.Log(ex);
        }
    }

    public void BuyLifeAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        // The request carries the shop entry's GoodsBuyNum rather than the key. The key goes only
        // as the tag, and BuyLifeRespone looks the same entry up again from it.
        DiamondShopItemData theData = PackageFactory.GetDiamondShopItemData(int.Parse(obj2Hashtable["0"].ToString()));
        hashtable.Add(0, theData.GoodsBuyNum);
        FromServiceManager.getInstance().RequestAction("UserService", "buyLife", hashtable, new ResponeHandle(BuyLifeRespone), obj2Hashtable["0"].ToString());
    }

    public void ExchangeAvatarAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        AddToResponeInvoker(new ResponeHandle(ExchangeAvatarRespone), obj2Hashtable["0"].ToString());
        Hashtable responeHashtable;
        RequestAction("UserService", "exchangeAvatar", hashtable, out responeHashtable);
    }

    public void ChargeStarAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        // The handler needs no ID, so the tag is empty.
        AddToResponeInvoker(new ResponeHandle(ChargeStarRespone), string.Empty);
        Hashtable responeHashtable;
        RequestAction("UserService", "chargeStar", hashtable, out responeHashtable);
    }

    private void ChargeStarRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionChargeStar.ToString(), obj);
        }
    }

    private void ExchangeAvatarRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionExchangeAvatar.ToString(), obj);
        }
    }

    private void BuyLifeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // Success adds GoodsBuyNum energy and removes GoodsPrice diamonds for the entry the
            // tag names. An entry with GoodsBuyNum 5 and GoodsPrice 10 gives +5 energy and −10
            // diamonds.
            DiamondShopItemData theData = PackageFactory.GetDiamondShopItemData(int.Parse(ItemID));
            ObjectManager.MyPkgModel.AddEnergy(theData.GoodsBuyNum);
            ObjectManager.MyPkgModel.DelDiamond(theData.GoodsPrice);
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyLife.ToString(), obj);
        }
    }

    private void BuyItemRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // Only IDs whose first character is "4" run BuyAvatarCommand, with the whole ID parsed
            // to int. An empty ItemID makes Substring throw ArgumentOutOfRangeException. The event
            // is raised for every successful reply.
            if (ItemID.Substring(0, 1) == "4") {
                new BuyAvatarCommand().Execute(int.Parse(ItemID));
            }
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyItem.ToString(), obj);
        }
    }

    private void BuyCoinRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // The tag picks a fixed bundle: "0" is 2000 coins for 50 diamonds, "1" is 4100 for
            // 100, "2" is 8400 for 200 and "3" is 26000 for 500. Any other key adds 0 coins and
            // takes no diamonds, but the event is still raised.
            if (ItemID == "0") {
                ObjectManager.MyPkgModel.AddCoin(2000);
                ObjectManager.MyPkgModel.DelDiamond(50);
            } else if (ItemID == "1") {
                ObjectManager.MyPkgModel.AddCoin(4100);
                ObjectManager.MyPkgModel.DelDiamond(100);
            } else if (ItemID == "2") {
                ObjectManager.MyPkgModel.AddCoin(8400);
                ObjectManager.MyPkgModel.DelDiamond(200);
            } else if (ItemID == "3") {
                ObjectManager.MyPkgModel.AddCoin(26000);
                ObjectManager.MyPkgModel.DelDiamond(500);
            } else {
                ObjectManager.MyPkgModel.AddCoin(0);
            }
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyCoin.ToString(), obj);
        }
    }

    private void BuyDiamondRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // Only diamonds change here, raised by the entry's GoodsBuyNum.
            DiamondShopItemData theData = PackageFactory.GetDiamondShopItemData(int.Parse(ItemID));
            ObjectManager.MyPkgModel.AddDiamond(theData.GoodsBuyNum);
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyCoin.ToString(), obj);
        }
    }

    private void BuyAvatarrRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // ItemID is parsed inside the predicate once for each avatar compared, so a
            // non-numeric tag throws FormatException. No match passes null to BuyAvatar, and
            // duplicate IDs make SingleOrDefault throw.
            AvatarData theData = ObjectManager.MyPkgModel.AvatarList.SingleOrDefault((AvatarData item) => item.AvatarID == int.Parse(ItemID));
            ObjectManager.MyPkgModel.BuyAvatar(theData);
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionBuyAvatar.ToString(), obj);
        }
    }

    private void BuyAndUseItemRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        // Only a successful reply for an ID starting with "5" charges the player and hands the
        // reply to BuyPetCommand, with the egg found by its ID as a string. A Coin price takes
        // PetPrice coins, and a Diamond price takes PetPrice × 40 coins, so a price of 3 takes
        // 120.
        if (theType == RET_TYPE.SUCESS_GATE_RET && ItemID.Substring(0, 1) == "5") {
            PetEggData theData = ObjectManager.MyPkgModel.PetEggList.SingleOrDefault((PetEggData item) => item.EggID.ToString() == ItemID);
            if (theData.PriceType == PriceType.Coin) {
                ObjectManager.MyPkgModel.DelCoin(theData.PetPrice);
            } else if (theData.PriceType == PriceType.Diamond) {
                ObjectManager.MyPkgModel.DelCoin(theData.PetPrice * 40);
            }
            new BuyPetCommand().Execute(responeHashtable);
        }
        // The event is raised for every reply, failed ones included, and RetType carries the
        // outcome.
        ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
        obj.RetType = theType;
        RaiseEvent(NotifyEventTypes.ActionUseDragonFly.ToString(), obj);
    }

    protected override void RegisterEventHandler()
    {
    }
}
