/*
 * The base for screens, giving subclasses short calls into the shared event bus. BindModel ties a
 * handler to a named property of a Notifier model.
 */
using UnityEngine;
/// <summary>
/// 界面基类: 事件和模型绑定.
/// </summary>
public class View : MonoBehaviour
{
    protected void AddEventHandler(string eventName, NotifyManager.StandardDelegate handler)
    {
        NotifyManager.AddEventHandler(eventName, handler);
    }

    protected void RaiseEvent(string eventName, NotifyArgs e = null)
    {
        NotifyManager.RaiseEvent(eventName, e);
    }

    /// <summary>
    /// 绑定模型的属性, 属性改变时调用 handler.
    /// </summary>
    protected void BindModel(Notifier model, string propertyName, NotifyManager.StandardDelegate handler)
    {
        // The handler runs when the model notifies under propertyName, as TaskModel does with
        // "TaskOK".
        model.Bind(propertyName, handler);
    }
}
