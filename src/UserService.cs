/*
 * Sends the player's own requests to the server's "UserService" and applies the replies. Each
 * Action method builds the request; any ID comes from key "0" of the argument table and is sent
 * under key 0. The same ID is passed as the tag that the reply handler receives as ItemID. Every
 * handler acts only on SUCESS_GATE_RET: it updates the package model or player settings, then
 * raises an event or changes the UI. Any other result is ignored here.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 玩家自己的请求: 体力, 形象, 宠物精华, 每日登录奖励.
/// </summary>
public class UserService : Service
{
    public void GetLifeInfoAction(object obj)
    {
        FromServiceManager.getInstance().RequestAction("UserService", "getInfo", new Hashtable(), new ResponeHandle(GetLifeInfoRespone), string.Empty);
    }

    public void UseAvatarAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        // The avatar ID is sent as the parameter and also as the tag, so UseAvatarRespone knows
        // which avatar to mark.
        FromServiceManager.getInstance().RequestAction("UserService", "useAvatar", hashtable, new ResponeHandle(UseAvatarRespone), obj2Hashtable["0"].ToString());
    }

    public void BuyCreamAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        // The shop item ID travels as the tag, so the reply handler can look up its price.
        FromServiceManager.getInstance().RequestAction("UserService", "buyCream", hashtable, new ResponeHandle(BuyCreamRespone), obj2Hashtable["0"].ToString());
    }

    public void GetLoginPrizeAction(object obj)
    {
        FromServiceManager.getInstance().RequestAction("UserService", "getLoginPrize", new Hashtable(), new ResponeHandle(GetLoginPrizeRespone), string.Empty);
    }

    public void UpdatePetAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        // The pet ID travels as the tag and is passed on in the level-up event.
        FromServiceManager.getInstance().RequestAction("UserService", "updatePet", hashtable, new ResponeHandle(UpdatePetRespone), obj2Hashtable["0"].ToString());
    }

    public void GetChallengeTaskAction(object obj)
    {
        FromServiceManager.getInstance().RequestAction("UserService", "getYJTask", new Hashtable(), new ResponeHandle(GetChallengeTaskRespone), string.Empty);
    }

    public void GetChallengeTaskPrizeAction(object obj)
    {
        FromServiceManager.getInstance().RequestAction("UserService", "getYJTaskPrize", new Hashtable(), new ResponeHandle(GetChallengeTaskPrizeRespone), string.Empty);
    }

    private void UpdatePetRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            RaiseEvent(NotifyEventTypes.ActionPetLevelUp.ToString(), new ReturnRetErrorEventArgs() { RetType = theType, ItemID = ItemID });
        }
    }

    /// <summary>
    /// 今天的挑战 (按星期的配置) 和进度: status 为已完成的阶段, num 为今天的数值, prize 为这一阶段的奖励.
    /// </summary>
    private void SetChallengeTask(Hashtable responeHashtable)
    {
        // The stage targets come from the day's config, and the progress from the reply.
        // totalStage is the number of conditions, e.g. three thresholds give three stages.
        ChallengeTaskConfigData config = FromUser.getInstance().dayChangeTask;
        ChallengeTaskData data = ObjectManager.MyPkgModel.ChallengeTaskData;
        data.needValue = config.Condition;
        data.totalStage = config.Condition.Length;
        data.msg = config.text;
        data.stage = Convert.ToInt32(responeHashtable["status"]);
        data.value = Convert.ToInt32(responeHashtable["num"]);
        data.kprize = Convert.ToInt32(responeHashtable["prize"]);
    }

    private void GetChallengeTaskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            SetChallengeTask(responeHashtable);
            RaiseEvent(NotifyEventTypes.ActionGetChallengeTask.ToString(), new ReturnRetErrorEventArgs() { RetType = theType });
        }
    }

    private void GetChallengeTaskPrizeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            // The prize is read before SetChallengeTask overwrites kprize with the next stage's
            // reward, so this call order matters.
            ObjectManager.MyPkgModel.AddDiamond(ObjectManager.MyPkgModel.ChallengeTaskData.kprize);
            SetChallengeTask(responeHashtable);
            RaiseEvent(NotifyEventTypes.ActionGetChallengeTaskPrize.ToString(), new ReturnRetErrorEventArgs() { RetType = theType });
        }
    }

    /// <summary>
    /// 体力以服务器为准; 不满 5 点时开始恢复倒计时 (每 600 秒一点).
    /// </summary>
    private void GetLifeInfoRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            Hashtable user = ObjectConvertor<object>.Object2Hashtable(responeHashtable["user"]);
            int life = Convert.ToInt32(user["life"]);
            // passed is the number of seconds since the server last counted a recovery.
            int passed = Convert.ToInt32(user["server_time"]) - Convert.ToInt32(user["last_time"]);
            if (life != ObjectManager.MyPkgModel.Energy)
            {
                // Energy changes by the difference through AddEnergy rather than being set
                // directly, e.g. model 2 and server 4 adds 2.
                ObjectManager.MyPkgModel.AddEnergy(life - ObjectManager.MyPkgModel.Energy);
            }
            // Below 5, the countdown is what is left of the current 600-second period. With passed
            // 1450, 1450 % 600 = 250 and the countdown is 350. At 5 or more, it stops at 0.
            GameManager.EnergyCountDown = life < 5 ? 600 - passed % 600 : 0;
        }
    }

    private void UseAvatarRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            foreach (AvatarData avatar in ObjectManager.MyPkgModel.AvatarList)
            {
                // Only the avatar whose ID matches the tag stays in use; all others are cleared.
                avatar.IsUsing = avatar.AvatarID.ToString() == ItemID;
            }
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            obj.ItemID = ItemID;
            RaiseEvent(NotifyEventTypes.ActionUseAvatar.ToString(), obj);
        }
    }

    /// <summary>
    /// 宠物精华用金币买, 每颗钻石的价格折合 40 金币.
    /// </summary>
    private void BuyCreamRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            DiamondShopItemData theData = PackageFactory.GetDiamondShopItemData(int.Parse(ItemID));
            // For example, an item with GoodsPrice 5 costs 200 coins. The amount of cream added
            // comes from the reply, not from the item.
            ObjectManager.MyPkgModel.DelCoin(theData.GoodsPrice * 40);
            ObjectManager.MyPkgModel.AddCream(Convert.ToInt32(responeHashtable["cream"]));
        }
    }

    private void GetLoginPrizeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            // The flag is cleared before the coins are added, and then the UI returns to the main
            // view.
            PlayerSetting.IsGetDaylyPrize = false;
            ObjectManager.MyPkgModel.AddCoin(Convert.ToInt32(responeHashtable["coin"]));
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
        }
    }
}
