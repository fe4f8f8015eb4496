/*
 * Sends friend-energy requests to the SnsService actions through FromServiceManager and handles
 * each reply in its own callback. Each action reads the friend key from entry "0" of the table
 * that Service.Request builds. The same key is passed as ItemID so the callback can find the
 * friend. Each callback acts only on success and does nothing otherwise.
 */
using System;
using System.Collections;

/// <summary>
/// 好友之间的体力: 可以索要的好友, 索要, 赠送, 接收.
/// </summary>
public class SocialService : Service
{
    public void AskedFriendListAction(object obj)
    {
        FromServiceManager.getInstance().RequestAction("SnsService", "getAskFriendList", new Hashtable(), new ResponeHandle(AskedFriendListRespone), string.Empty);
    }

    public void AskEnergyAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        // The outgoing table uses the integer key 0 while the incoming one uses the string "0"; in
        // a Hashtable these are different keys.
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("SnsService", "askEnergy", hashtable, new ResponeHandle(AskEnergyRespone), obj2Hashtable["0"].ToString());
    }

    public void SendEnergyAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("SnsService", "sendEnergy", hashtable, new ResponeHandle(SendEnergyRespone), obj2Hashtable["0"].ToString());
    }

    public void ReceiveEnergyAction(object obj)
    {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("SnsService", "receiveEnergy", hashtable, new ResponeHandle(ReceiveEnergyRespone), obj2Hashtable["0"].ToString());
    }

    private void AskedFriendListRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        // SUCESS_GATE_RET has the same value as SUCESS and OK, so any success passes.
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            new AskedFriendListDataCommand().Execute(responeHashtable);
            SceneManager.UIChangeToGetEnergyFromFrd();
        }
    }

    private void AskEnergyRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            // Counts successful asks locally and tells listeners which friend key it was.
            ObjectManager.MyPkgModel.RecAskEnergy++;
            RaiseEvent(NotifyEventTypes.ActionAskEnergyOK.ToString(), new ReturnRetErrorEventArgs() { RetType = theType, ItemID = ItemID });
        }
    }

    private void SendEnergyRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            // Send replies match the key against FriendID while receive replies match SNSID, so
            // each caller must pass that kind of ID, and the friend must be in FrdList.
            FriendData friend = ObjectManager.MyFrdModel.FrdList.Find(item => item.FriendID == ItemID);
            friend.IHaveSendLifeToHim = true;
            ShowSendState(friend);
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.SendEnergySucess));
        }
    }

    private void ReceiveEnergyRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET)
        {
            FriendData friend = ObjectManager.MyFrdModel.FrdList.Find(item => item.SNSID == ItemID);
            friend.HasSendLifeToMe = false;
            ShowSendState(friend);
            ObjectManager.MyPkgModel.RecSendEnergy++;
            // Each receive grants one energy and clears the friend's pending gift.
            ObjectManager.MyPkgModel.AddEnergy(1);
        }
    }

    /// <summary>
    /// 排行榜上这个好友的一行显示新的赠送状态.
    /// </summary>
    private void ShowSendState(FriendData friend)
    {
        // Matches loaded rank rows by reference, since RankView hands each row the same FriendData
        // object; only active rows are found.
        foreach (RankViewRankItem item in UnityEngine.Object.FindObjectsOfType(typeof(RankViewRankItem)))
        {
            if (item.MyData == friend)
            {
                item.SendTimeCountEvent();
            }
        }
    }
}
