/*
 * Gives a timed parachute effect from touching a Parachute item. The item's Duration sets the
 * timer length, SuperGravity is swapped for LittleGravity, and the 3 second warning is armed. The
 * class overrides Lose but not Gain, so the handler sets the states itself and calls base.Gain.
 * Fever entry or a theme change stops the clock and calls Lose, which raises EventItemLose and
 * removes LittleGravity.
 */
using UnityEngine;
using System;

/// <summary>
/// 时间性能力：降落伞能力
/// </summary>
public class TimelyParachuteAbility : TimelyAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs args = e as ItemArgs;
        ItemModel item = args.TargetView.ItemModel;

        //如果触碰到的是降落伞
        if (item.Type == ItemTypes.Parachute)
        {
            m_lucasModel.RemoveAdditionState(LucasAdditionState.SuperGravity);
            m_lucasModel.AddAdditonState(LucasAdditionState.LittleGravity);
            base.Gain(item.Duration);

            SetWarning(ItemTypes.Parachute);
        }
    }

    private void ParachuteHideHandle(NotifyArgs e)
    {
        m_isTiming = false;
        Lose();
    }

    protected override void Lose()
    {
        base.Lose();
        m_lucasModel.RemoveAdditionState(LucasAdditionState.LittleGravity);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ParachuteHideHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), ParachuteHideHandle);
    }
}
