/*
 * Lets objects use the global event table through protected helpers and keep their own
 * per-property handler table for views. Bind adds to that table, and NotifyPropertyChanged calls
 * it through NotifyManager.Call, with the same handling of destroyed targets.
 */
using System.Collections.Generic;
/// <summary>
/// 能发出和监听事件的对象 (模型, 服务, 技能), 模型的属性可被界面绑定.
/// </summary>
public class Notifier
{
    private Dictionary<string, List<NotifyManager.StandardDelegate>> m_bindings = new Dictionary<string, List<NotifyManager.StandardDelegate>>();

    protected void AddEventHandler(string eventName, NotifyManager.StandardDelegate handler)
    {
        NotifyManager.AddEventHandler(eventName, handler);
    }

    protected void RaiseEvent(string eventName, NotifyArgs e = null)
    {
        NotifyManager.RaiseEvent(eventName, e);
    }

    /// <summary>
    /// 界面绑定模型的某个属性.
    /// </summary>
    public void Bind(string propertyName, NotifyManager.StandardDelegate handler)
    {
        // Duplicates are kept, so binding one handler twice calls it twice.
        if (!m_bindings.ContainsKey(propertyName))
        {
            m_bindings[propertyName] = new List<NotifyManager.StandardDelegate>();
        }
        m_bindings[propertyName].Add(handler);
    }

    /// <summary>
    /// 属性改变, 通知绑定的界面.
    /// </summary>
    protected void NotifyPropertyChanged(string propertyName, NotifyArgs e = null)
    {
        NotifyManager.Call(m_bindings, propertyName, e);
    }
}
