using UnityEngine;

/// <summary>
/// 掉落技能.
/// </summary>
public class DropAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DropAbility"/> class.
    /// </summary>
    public DropAbility()
    {

    }
	#region event handle
	private void EventDropBeginHandle(NotifyArgs e)
    {
        // Drop begins only from Stand, and all other states ignore the event. Drop is a state from
        // which a double jump is allowed.
        if (m_lucasModel.State == LucasStates.Stand)
        {
            Drop();
        }
    }
	#endregion
    /// <summary>
    /// 掉落.
    /// </summary>
    private void Drop()
    {
        m_lucasModel.State = LucasStates.Drop;
    }

	#region 重写父类方法
    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventDropBegin.ToString(), EventDropBeginHandle);
    }
	#endregion
}
