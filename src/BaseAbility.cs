/// <summary>
/// 基础Ability，单纯是为了让关卡Ability和基础Ability存在不同得到集合中,但是继承得部分是一样的,暂时不考虑这个的优化问题.
/// </summary>
public abstract class BaseAbility : Ability
{
	protected LucasModel m_lucasModel;

	/// <summary>
	/// Initializes a new instance of the <see cref="BaseAbility"/> class.
	/// </summary>
	protected BaseAbility(){}
	
    /// <summary>
    /// Initialize
    /// </summary>
    /// <param name="lucasModel">The LucasModel</param>
    public virtual void Init(LucasModel lucasModel)
    {
        // Every subclass handler dereferences m_lucasModel, so Init must run before any subscribed
        // event fires.
        m_lucasModel = lucasModel;
    }
}
