/// <summary>
/// 技能基类.
/// </summary>
public abstract class Ability  : Notifier
{
	protected bool m_isActive;

	/// <summary>
	/// 要子类自动实现注册的事件,这样子类如果要触发自身监听的时候,可以先触发这个接口.
	/// </summary>
	protected abstract void RegistEventHandler();

	/// <summary>
	/// Initializes a new instance of the <see cref="Ability"/> class.
	/// </summary>
	public Ability()
	{
		// This runs before the subclass constructor body and before Init, so the handlers are
		// registered while m_lucasModel is still unset.
		RegistEventHandler ();
	}

	/// <summary>
	/// Activate.
	/// </summary>
	public virtual void Activate()
    {
        m_isActive = true;
    }

    /// <summary>
    /// Unactivate.
    /// </summary>
    public virtual void Unactivate()
    {
        m_isActive = false;
    }
}
