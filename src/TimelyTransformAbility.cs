/*
 * Turns a transform boost into a 10 second change of character type. Each of the five handled
 * boost IDs sets the matching LucasTypes value before Gain; other IDs do nothing. When the timer
 * ends, Lose parses InitAvatarName back into a LucasTypes value. Enum.Parse throws
 * ArgumentException if the name matches no member.
 */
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

    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs args = e as BoostArgs;
        switch (args.BoostID)
        {
            case (int)ItemTypes.Ninja: m_lucasModel.Type = LucasTypes.Ninja; Gain(10); break;
            case (int)ItemTypes.Paratrooper: m_lucasModel.Type = LucasTypes.Paratrooper; Gain(10); break;
            case (int)ItemTypes.RocketMan: m_lucasModel.Type = LucasTypes.RocketMan; Gain(10); break;
            case (int)ItemTypes.Magician: m_lucasModel.Type = LucasTypes.Magician; Gain(10); break;
            case (int)ItemTypes.DeathWarrior: m_lucasModel.Type = LucasTypes.DeathWarrior; Gain(10); break;
        }
    }

    protected override void Lose()
    {
        m_lucasModel.Type = (LucasTypes)System.Enum.Parse(typeof(LucasTypes), m_lucasModel.InitAvatarName);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
    }
}
