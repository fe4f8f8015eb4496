/*
 * Handles the network side of a play session: fetching the level list, buying boosts before a run,
 * reporting the end of a run, choosing a pet, finishing the tutorial, reading the server time and
 * upgrading skills. Each action packs positional arguments from its input hashtable and sends them
 * to UserService, or to InitService for the server time. The reply goes to a private handler
 * together with a tag that returns as ItemID. Handlers update the planet, package and lucas models
 * or the player settings and raise notify events for the UI. The game-over and guide handlers also
 * leave jump mode and switch views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayService : Service
{
    public GamePlayService()
    {
    }

    public void GetMapAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "getMap", hashtable, new ResponeHandle(GetMapRespone), obj2Hashtable["0"].ToString());
    }

    public void GamePrepareAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        var theList = new List<int>();
        // Argument "0" is a JSON array of boost item IDs, for example "[2001001,2001006]". It is
        // parsed into a List<int> for the request, and the raw string is kept as ItemID.
        object parsedIDs = JsonConvertor<object>.Json2Object(obj2Hashtable["0"].ToString());
        int[] itemIDs = ObjectConvertor<object>.Object2ListInt(parsedIDs);
        for (int i = 0; i < itemIDs.Length; i++) {
            theList.Add(itemIDs[i]);
        }
        hashtable.Add(0, theList);
        FromServiceManager.getInstance().RequestAction("UserService", "playGame", hashtable, new ResponeHandle(GamePrepareRespone), obj2Hashtable["0"].ToString());
    }

    public void GameOverAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();

        // All seven positional values, "0" to "6", must be present, or NullReferenceException is
        // thrown before the request. The tag is empty because GameOverRespone reads everything
        // from the local model and the reply.
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        hashtable.Add(1, obj2Hashtable["1"].ToString());
        hashtable.Add(2, obj2Hashtable["2"].ToString());
        hashtable.Add(3, obj2Hashtable["3"].ToString());
        hashtable.Add(4, obj2Hashtable["4"].ToString());
        hashtable.Add(5, obj2Hashtable["5"].ToString());
        hashtable.Add(6, obj2Hashtable["6"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "gameOver", hashtable, new ResponeHandle(GameOverRespone), string.Empty);
    }

    public void UsePetAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "usePet", hashtable, new ResponeHandle(UsePetRespone), obj2Hashtable["0"].ToString());
    }

    public void NewGuideEndAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        // The request has no arguments. Key "0" is read only for the tag, but it still must exist.
        FromServiceManager.getInstance().RequestAction("UserService", "newGuideEnd", hashtable, new ResponeHandle(NewGuideEndRespone), obj2Hashtable["0"].ToString());
    }

    /// <summary>
    /// The result does not change the flow: on both branches loading closes, jump mode ends, the
    /// guide flag is cleared and the main view opens.
    /// </summary>
    private void NewGuideEndRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        new ExitJumpingCommand().Execute();
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            PlayerSetting.IsGuide = false;
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        } else {
            PlayerSetting.IsGuide = false;
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
    }

    public void GetServerTimeAction(object obj)
    {
        Hashtable hashtable = new Hashtable();
        // The argument is ignored, and no tag is needed.
        FromServiceManager.getInstance().RequestAction("InitService", "serverTime", hashtable, new ResponeHandle(GetServerTimeRespone), string.Empty);
    }

    public void UpgradePropertyAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        hashtable.Add(1, obj2Hashtable["1"].ToString());
        // Argument 0 is the skill ID, and it becomes the tag that UpgradePropertyRespone uses to
        // find the skill.
        AddToResponeInvoker(new ResponeHandle(UpgradePropertyRespone), obj2Hashtable["0"].ToString());
        Hashtable responeHashtable;
        RequestAction("UserService", "buyAndUpgradeProperty", hashtable, out responeHashtable);
    }

    private void GetMapRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // The queue is cleared first so that a refetch replaces the list instead of appending
            // to it. Entries of two characters or fewer are dropped, so ["7","101","2002"] leaves
            // 101 and then 2002, in that order.
            ObjectManager.MyPlanetModel.NetLevelIDs.Clear();
            CommonTools.ApplyAllItem<string>(ObjectConvertor<object>.Object2ListString(responeHashtable["info"]), (item) => { if (item.Length > 2) { ObjectManager.MyPlanetModel.NetLevelIDs.Enqueue(item); } });
        }
    }

    private void UpgradePropertyRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // The coin cost is read from the skill before UpgradeSkill runs. If no skill matches
            // ItemID, Find returns null and this line throws before anything is charged.
            ObjectManager.MyPkgModel.DelCoin(ObjectManager.MyPkgModel.SkillList.Find(item => item.SkillID.ToString() == ItemID).LevelUpPrice);
            ObjectManager.MyPkgModel.UpgradeSkill(ItemID, true);
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionUpdateProperty.ToString(), obj);
        }
    }

    private void GetServerTimeRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            Debug.Log(responeHashtable["server_time"]);
            // The value is logged even when it is absent, but ServerTime is set only when the key
            // exists. A non-integer value makes int.Parse throw.
            if (responeHashtable["server_time"] != null) {
                PlayerSetting.ServerTime = int.Parse(responeHashtable["server_time"].ToString());
            }
        }
    }

    private void UsePetRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            try {
                // Any exception from choosing the pet is logged and swallowed.
                new ChoosePetCommand().Execute(ItemID);
            } catch (Exception ex) {
                Common.CommonTrace.Log(ex);
            }
        }
    }

    private void GameOverRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        // Success settles with the local score, coin and level, and the server's exp and coin strike
        // flags (0 or 1).
        if (theType == RET_TYPE.SUCESS_GATE_RET) {       
			// gameCount counts only the runs the server accepted.
			AchiModel.gameCount ++;
            new SettleCommand().Execute(ObjectManager.MyLucasModel.Score, ObjectManager.MyLucasModel.Coin, ObjectManager.MyLucasModel.PosLevel, float.Parse(responeHashtable["exp"].ToString()), float.Parse(responeHashtable["coin"].ToString()), int.Parse(responeHashtable["score"].ToString()), int.Parse(responeHashtable["taskPrize"].ToString()));
            new ExitJumpingCommand().Execute();
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionGameOver.ToString(), obj);
        } else {
            // A failed reply closes the loading view, returns the game to OutsideScene and shows
            // the main view, without settling the run.
            SceneManager.UINotice(UINoticeStatus.CloseLoadingWithPet, string.Empty, string.Empty);
            GameManager.Instance.GotoState(GameManager.GameState.OutsideScene);
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
        // Time scale is set back to 1 for both outcomes, so Unity time runs at normal speed again
        // after the run.
        Time.timeScale = 1;
    }

    private static Action<string> la;

    private void GamePrepareRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // Success takes from the local coin balance the amount the server reports in "coin".
            ObjectManager.MyPkgModel.DelCoin(int.Parse(responeHashtable["coin"].ToString()));
        } else if (theType == RET_TYPE.ERROR_GAME_LIVE) {
        }
        // The event is raised for every outcome: RetType tells ERROR_GAME_LIVE apart from success,
        // and ItemID is the item ID JSON.
        ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
        obj.RetType = theType;
        obj.ItemID = ItemID;
        RaiseEvent(NotifyEventTypes.ActionGameReady.ToString(), obj);
    }
    protected override void RegisterEventHandler()
    {
    }
}
