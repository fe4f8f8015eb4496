/*
 * Gives a timed upward rush from a Rocket item or boost. An item counts only in states ordered
 * before Start and not while dying. It first raises EventEndRescue so a running rescue ends, then
 * lasts the item's Duration plus MyItemTime. A Rocket boost lasts 10 plus MyItemTime. Gain arms
 * the 3 second warning, adds the Rush addition state, and moves the player up at 200 without
 * gravity.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：冲刺能力
/// </summary>
public class TimelyRushAbility : TimelyAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs args = e as ItemArgs;
        ItemModel item = args.TargetView.ItemModel;

        //如果触碰到的是加速弹
        if (item.Type == ItemTypes.Rocket
            && m_lucasModel.State < LucasStates.Start
            && m_lucasModel.State != LucasStates.Dying)
        {
            RaiseEvent(NotifyEventTypes.EventEndRescue.ToString(), null);
            Gain(item.Duration + m_lucasModel.MyItemTime);
        }

    }
    /// <summary>
    /// 增强Jumpox的效果
    /// </summary>
    /// <param name="e"></param>
    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs args =e as BoostArgs;
        if(args.BoostID == (int)ItemTypes.Rocket)//狼司机使用冲刺
        {
            Gain(10 + m_lucasModel.MyItemTime);

        }
    }
    private void ItemLoseHandle(NotifyArgs e)
    {
        // Theme change and fever entry only raise the lose notice. The clock keeps running, and
        // the Rush addition state stays until Lose.
        RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs() { Type = ItemTypes.Rocket });

    }
    protected override void Gain(float time)
    {
        base.Gain(time);
        SetWarning(ItemTypes.Rocket);
        m_lucasModel.AddAdditonState(LucasAdditionState.Rush);

        m_lucasModel.State = LucasStates.Rush;
        m_lucasModel.MovingSpeed.y = 200;//在fever之前的速度速度为200
        m_lucasModel.Gravity = 0;
        AudioManager.Instance.Play(AudioTypes.Rocket);
    }

    protected override void Lose()
    {
        base.Lose();
        m_lucasModel.RemoveAdditionState(LucasAdditionState.Rush);
        // Gravity and RushEnd are set only if nothing else has changed the state since the rush
        // began.
        if (m_lucasModel.State == LucasStates.Rush)
        {
            m_lucasModel.State = LucasStates.RushEnd;
            m_lucasModel.Gravity = 500;
        }
        AudioManager.Instance.Stop(AudioTypes.Rocket);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);//增强Jumpox的效果
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), ItemLoseHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ItemLoseHandle);
    }

  
}
