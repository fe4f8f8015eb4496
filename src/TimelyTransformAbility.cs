using UnityEngine;

/// <summary>
/// 时间性能力：变身能力
/// </summary>
public class TimelyTransformAbility : TimelyAbility
{
    public override void Init(LucasModel lucasModel)
    {
        base.Init(lucasModel);
    }

    /// <summary>
    /// Every transform lasts 10 seconds, and unknown boost IDs are ignored.
    /// </summary>
    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs args = e as BoostArgs;
        switch (args.BoostID)
        {
            case 2006001: m_lucasModel.Type = LucasTypes.Ninja; Gain(10); break;
            case 2006002: m_lucasModel.Type = LucasTypes.Paratrooper; Gain(10); break;
            case 2006003: m_lucasModel.Type = LucasTypes.RocketMan; Gain(10); break;
            case 2006004: m_lucasModel.Type = LucasTypes.Magician; Gain(10); break;
            case 2006005: m_lucasModel.Type = LucasTypes.DeathWarrior; Gain(10); break;
        }
    }

    /// <summary>
    /// InitAvatarName must match a LucasTypes name exactly, or Enum.Parse throws.
    /// </summary>
    protected override void Lose()
    {
        m_lucasModel.Type = (LucasTypes)System.Enum.Parse(typeof(LucasTypes), m_lucasModel.InitAvatarName);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
    }
}
