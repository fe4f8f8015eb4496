/*
 * Talks to the server's SnsService for the social login and lists: the gate-server login, friends,
 * the world rank, nearby players and score submission. The login handler stores the SNS user ID
 * and session key on Service and raises ActionLoginGateServer, which InitService answers by
 * logging in to the game server. A failed login is retried through LoginCommand while the counter
 * Service.LoginFailedTime is below 3. List replies are passed to update commands or only announced
 * by an event.
 */
using System;
using System.Collections;
using UnityEngine;

public class SNSService : Service
{
    public SNSService()
    {
    }

    public void LoginGateServerAction(object obj) {
        try {
            Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable hashtable = new Hashtable();
            hashtable.Add(0, obj2Hashtable["0"].ToString());
            // The tag is empty because the handler reads everything from the reply.
            FromServiceManager.getInstance().RequestAction("SnsService", "login", hashtable, new ResponeHandle(LoginGateServerRespone), string.Empty);
        } catch (Exception ex) {
        }
    }

    public void LoginGateServerGetFriendListAction(object obj)
    {
        FromServiceManager.getInstance().RequestAction("SnsService", "getFriendList", new Hashtable(), new ResponeHandle(GetFriendListRespone), string.Empty);
    }

    public void LoginGateServerGetWorldRankPlayerListAction(object obj)
    {
        Debug.Log("获取GATE服务器的世界排行榜玩家列表操作,无参");
        Hashtable hashtable = new Hashtable();
        AddToResponeInvoker(new ResponeHandle(GetWordRankPlayerListRespone), string.Empty);
        Hashtable responeHashtable;
        RequestAction("SnsService", "getWorldRank", hashtable, out responeHashtable);
    }

    public void GateServerSubmitScoreAction(object obj)
    {
        Debug.Log("获取玩家分数信息");
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
        hashtable.Add(0, obj2Hashtable["0"].ToString());
        // The score string is the tag, but SubmitScoreRespone only raises ActionSubmitScore.
        AddToResponeInvoker(new ResponeHandle(SubmitScoreRespone), obj2Hashtable["0"].ToString());
        Hashtable responeHashtable;
        RequestAction("SnsService", "submitScore", hashtable, out responeHashtable);
    }

    public void RqtNearByPlayerAction(object obj)
    {
        Debug.Log("请求附近好友");
        Hashtable hashtable = new Hashtable();
        AddToResponeInvoker(new ResponeHandle(RqtNearByPlayerRespone), string.Empty);
        Hashtable responeHashtable;
        RequestAction("SnsService", "getNearByPerson", hashtable, out responeHashtable);
    }

    private void SubmitScoreRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
			RaiseEvent(NotifyEventTypes.ActionSubmitScore.ToString (), obj);
        }
    }

    private void GetWordRankPlayerListRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType != RET_TYPE.SUCESS_GATE_RET) {
            return;
        }
        Debug.Log("获取排行榜资料网络回调函数");
        ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
        obj.RetType = theType;
        // The event carries only the result type; the rank data in the reply is not passed on
        // here.
        RaiseEvent(NotifyEventTypes.ActionGetGateServerWorldRankList.ToString(), obj);
    }

    private void GetFriendListRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            try {
                new UpdateFrdListCommand().Execute(responeHashtable);
            } catch (Exception ex) {
                Common.CommonTrace.Log(ex);
            }
        }
    }

    private void LoginGateServerRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // sns_uid comes from the nested "user" table, while sns_session_key is read from the
            // top level of the reply.
            Hashtable hashtable = ObjectConvertor<object>.Object2Hashtable(ServiceTool.GetHashtavleObject(responeHashtable, "user"));
            Service.Uid = hashtable["sns_uid"].ToString();
            Service.Sid = responeHashtable["sns_session_key"].ToString();
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionLoginGateServer.ToString(), obj);
        } else {
            // Starting from 0, the failures seen with the counter at 0, 1 and 2 each trigger a
            // retry. The fourth failure, with the counter at 3, shows the timeout notice and stops
            // retrying.
            if (Service.LoginFailedTime < 3) {
                Service.LoginFailedTime++;
                new LoginCommand().Login();
            } else {
                SceneManager.UINotice(UINoticeStatus.OneButtonNotice, CommonTools.LanguageEnumToContentString(LanguageType.NetOutTimeErrorContent), string.Empty);
            }
        }
    }

    private void RqtNearByPlayerRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        // Loading closes and the nearby view opens for both outcomes. Only a successful reply
        // updates the nearby list.
        SceneManager.UINotice(UINoticeStatus.CloseLoading, string.Empty, string.Empty);
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.NearBy, UIGameOverSubStatus.Countting);
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            new UpdateNearByFrdListCommand().Execute(responeHashtable);
        }    
    }

    protected override void RegisterEventHandler()
    {
    }
}
