/*
 * Sends achievement and task requests to the server's UserService and applies successful replies
 * to the local models. Each action reads key "0" from its argument, sends it as positional
 * argument 0, and passes the same string as the tag that comes back to its handler as ItemID.
 * Handlers act only on SUCESS_GATE_RET. The two achievement handlers then raise a notify event
 * that carries the result type.
 */
using System;
using System.Collections;
using System.Linq;
public class AchiService : Service
{
    public AchiService() {
    }

    /// <summary>
    /// The argument must convert to a hashtable with key "0". If that key is missing, ToString
    /// throws NullReferenceException before any request is sent; the other three actions behave the
    /// same way.
    /// </summary>
    public void CompleteAchievementAction(object obj) {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
            hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "finishAchieve", hashtable, new ResponeHandle(this.CompleteAchiRespone), obj2Hashtable["0"].ToString());
    }

    public void FinishTaskAction(object obj) {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
            hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "finishTask", hashtable, new ResponeHandle(this.FinishTaskRespone), obj2Hashtable["0"].ToString());
    }

    public void RecieveAchievementGiftAction(object obj) {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
            hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "getAchievePrize", hashtable, new ResponeHandle(this.RecieveAchiGiftRespone), obj2Hashtable["0"].ToString());
    }

    public void DelTaskAction(object obj) {
        Hashtable obj2Hashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable hashtable = new Hashtable();
            hashtable.Add(0, obj2Hashtable["0"].ToString());
        FromServiceManager.getInstance().RequestAction("UserService", "delUnfinishedTask", hashtable, new ResponeHandle(this.DelTaskRespone), obj2Hashtable["0"].ToString());
    }

    private void DelTaskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
        }
    }

    private void RecieveAchiGiftRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // CollectAchiCommand runs with the achievement ID before ActionRecieveAchievementGift
            // is raised. A failed reply does nothing and raises no event.
            new CollectAchiCommand().Execute(ItemID);
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionRecieveAchievementGift.ToString(), obj);
        }
    }

    private void FinishTaskRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            try {
                // The task marked done is the one of ItemID, the task the request was sent for.
                // Any exception is logged and swallowed.
                ObjectManager.MyTaskModel.TaskOK(ObjectManager.MyTaskModel.TaskList.Find(item => item.ID.ToString() == ItemID));
            } catch (Exception ex) {
                Common.CommonTrace.Log(ex);
            }
        }
    }

    private void CompleteAchiRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType) {
        if (theType == RET_TYPE.SUCESS_GATE_RET) {
            // The match is made on the ID as a string. No match gives null, and the next line then
            // throws; two matches make SingleOrDefault throw InvalidOperationException.
            AchiData theAchi = ObjectManager.MyAchiModel.AchiList.SingleOrDefault((AchiData item) => item.AchiID.ToString() == ItemID);
            theAchi.IsAchieve = true;
            // The toast text is the localized AchiComplete_Name template with "{0}" replaced by
            // the achievement's SimpleName, so a template "{0} unlocked" with the name "Jumper"
            // shows "Jumper unlocked".
            SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.AchiComplete_Name).Replace("{0}", theAchi.SimpleName));
            ReturnRetErrorEventArgs obj = new ReturnRetErrorEventArgs();
            obj.RetType = theType;
            RaiseEvent(NotifyEventTypes.ActionCompleteAchievement.ToString(), obj);
        }
    }

    protected override void RegisterEventHandler() {
    }
}
