/*
 * Keeps one static table from event name to handlers; Call also serves Notifier's per-object
 * tables.
 */
using System.Collections.Generic;
/// <summary>
/// 全局事件, 按事件名 (NotifyEventTypes 的 ToString()) 分发.
/// </summary>
public class NotifyManager
{
    public delegate void StandardDelegate(NotifyArgs e);

    private static Dictionary<string, List<StandardDelegate>> m_handlers = new Dictionary<string, List<StandardDelegate>>();

    public static void AddEventHandler(string eventName, StandardDelegate handler)
    {
        List<StandardDelegate> list;
        // The list for a name is created on its first handler.
        if (!m_handlers.TryGetValue(eventName, out list))
        {
            list = new List<StandardDelegate>();
            m_handlers[eventName] = list;
        }
        list.Add(handler);
    }

    /// <summary>
    /// 调用所有监听者; 已销毁的界面不再接收.
    /// </summary>
    public static void RaiseEvent(string eventName, NotifyArgs e)
    {
        Call(m_handlers, eventName, e);
    }

    public static void Call(Dictionary<string, List<StandardDelegate>> handlers, string eventName, NotifyArgs e)
    {
        List<StandardDelegate> list;
        // A name with no handlers is ignored.
        if (!handlers.TryGetValue(eventName, out list))
        {
            return;
        }
        // Iterating a copy lets handlers add or remove handlers during the call, and lets stale
        // ones be removed inside the loop.
        foreach (StandardDelegate handler in list.ToArray())
        {
            UnityEngine.Object target = handler.Target as UnityEngine.Object;
            // ReferenceEquals keeps handlers whose target is null or not a Unity object; Unity's
            // bool test is false for destroyed objects, so their handlers are removed instead of
            // called.
            if (!ReferenceEquals(target, null) && !target)
            {
                list.Remove(handler);
                continue;
            }
            handler(e);
        }
    }
}
