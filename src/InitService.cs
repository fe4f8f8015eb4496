/*
 * Runs the startup handshake: a version check, the game login and a notice fetch against the
 * server's InitService, and the step from the gate-server login to the game-server login. A
 * successful checkVersion raises ActionCheckVersionOK, which the handler registered here turns
 * into LoginCommand.Login. An ActionLoginGateServer event with a success result runs
 * LoginGameServerCommand. The loginGame reply fills the achievement, package, task and message
 * models. A failed version check or login shows a dialog that offers to retry or quit.
 */
using System;
using System.Collections;
using UnityEngine;

public class InitService : Service
{
    private string TheURL = string.Empty;

    public InitService()
    {
    }

    private void LoginRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            try {
                // Each of the three update commands reads the whole reply. Any exception in this
                // block, including one from a missing key, falls to the catch below.
                new UpdateAchiCommand().Execute(responeHashtable);
                new UpdatePkgCommand().Execute(responeHashtable);
                new UpdateTaskCommand().Execute(responeHashtable);
                Service.HasLoadNetData = true;
                // UserKey and ServerTime both come from server_time, one as a string and one as an
                // int.
                PlayerSetting.UserKey = responeHashtable["server_time"].ToString();
                PlayerSetting.ServerTime = int.Parse(responeHashtable["server_time"].ToString());
                // The direct cast requires email_num to be boxed as int. Any other type throws,
                // and the catch then fails the login.
                new UpdateMessageNumCommand().Execute((int)responeHashtable["email_num"]);
                ObjectManager.MyPkgModel.NoticeInfo = responeHashtable["notice_info"].ToString();
                // The event carries null arguments, so listeners get the data from the models
                // filled above.
                RaiseEvent(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString(), null);
            } catch (Exception ex) {
                Debug.Log(ex);
                // A reply that cannot be read fails the login as below: retry or quit.
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(Application.Quit), CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty, string.Empty);
            }
        } else {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(Application.Quit), CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty, string.Empty);

        }
    }

    private void getNoticeInfoRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            try {
            } catch (Exception ex) {
                Debug.Log(ex);
            }
        }
    }

    private void CheckVersionRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            try {
                RaiseEvent(NotifyEventTypes.ActionCheckVersionOK.ToString(), null);
            } catch (Exception ex) {
                Debug.Log(ex);
            }
        } else {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(new LoginCommand().Login), new CancelButton(Application.Quit), CommonTools.LanguageEnumToContentString(LanguageType.LoginErrorContent), string.Empty, string.Empty);
        }
    }

    private void OpenURL()
    {
        Application.OpenURL(TheURL);
    }

    public void LoginAction(object obj)
    {
        try {
            Hashtable hashtable = new Hashtable();
            // The fixed tag "a" comes back as ItemID, but LoginRespone does not read it.
            FromServiceManager.getInstance().RequestAction("InitService", "loginGame", hashtable, new ResponeHandle(LoginRespone), "a");
        } catch (Exception ex) {
            Debug.Log(ex);
        }
    }

    public void getNoticeInfoRequest(object obj)
    {
        try {
            Hashtable hashtable = new Hashtable();
            AddToResponeInvoker(new ResponeHandle(getNoticeInfoRespone), "a");
            Hashtable responeHashtable;
            RequestAction("InitService", "getNoticeInfo", hashtable, out responeHashtable);
        } catch (Exception ex) {
            Debug.Log(ex);
        }
    }

    public void CheckVersionAction(object obj) {
        try {
            Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
            Hashtable hashtable = new Hashtable();
            hashtable.Add(0, obj2Hashtable["0"].ToString());
            FromServiceManager.getInstance().RequestAction("InitService", "checkVersion", hashtable, new ResponeHandle(CheckVersionRespone), "a");
        } catch (Exception ex) {
            Debug.Log(ex);
        }
    }

    private void LogInGateServerEvent(NotifyArgs e){
        // The as cast gives null for any other argument type, and reading RetType then throws
        // NullReferenceException.
        ReturnRetErrorEventArgs theRetErrorEventArgs = e as ReturnRetErrorEventArgs;
        if (theRetErrorEventArgs.RetType == RET_TYPE.SUCESS_GATE_RET) {
            new LoginGameServerCommand().Excute();
        } else {
        }
    }

    private void CheckVersionOKEvent(NotifyArgs e)
    {
        new LoginCommand().Login();
    }

    protected override void RegisterEventHandler()
    {
        // These two handlers link the steps: without them a passed version check or a gate login
        // would not start the next login.
        AddEventHandler(NotifyEventTypes.ActionCheckVersionOK.ToString(), CheckVersionOKEvent);
        AddEventHandler(NotifyEventTypes.ActionLoginGateServer.ToString(), LogInGateServerEvent);
    }
}
