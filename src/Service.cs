/*
 * Base for client services. A subclass calls AddToResponeInvoker and then RequestAction, which
 * hands the call and the stored callback to FromServiceManager rather than answering itself.
 * Request packs string arguments into a table and calls an action with it.
 */
using System.Collections;
using System.Threading;
/// <summary>
/// 客户端服务基类, 请求发给本地服务器 (FromServiceManager).
/// </summary>
public class Service : Notifier
{
    public static bool HasLoadNetData;
    public static int LoginFailedTime;
    public static string Uid = string.Empty;
    public static string Sid = string.Empty;

    private ResponeHandle m_respone;
    private string m_itemID;

    protected Service()
    {
        RegisterEventHandler();
    }

    protected virtual void RegisterEventHandler()
    {
    }

    /// <summary>
    /// 记下下一个请求的回调和 ItemID.
    /// </summary>
    protected void AddToResponeInvoker(ResponeHandle respone, string itemID)
    {
        // This one stored pair is shared by every request of the instance, so the two calls have
        // to be made back to back.
        m_respone = respone;
        m_itemID = itemID;
    }

    /// <summary>
    /// 把请求交给本地服务器, 回应在下一帧到回调.
    /// </summary>
    protected RET_TYPE RequestAction(string service, string actionName, Hashtable paramTable, out Hashtable responeHashtable)
    {
        // Reports success with a null table every time; the real outcome reaches the callback.
        responeHashtable = null;
        FromServiceManager.getInstance().RequestAction(service, actionName, paramTable, m_respone, m_itemID);
        return RET_TYPE.SUCESS;
    }

    /// <summary>
    /// 参数按 "0", "1"... 打包后调用 action.
    /// </summary>
    public void Request(ParameterizedThreadStart action, params string[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i < args.Length; i++)
        {
            table[i.ToString()] = args[i];
        }
        action(table);
    }
}
