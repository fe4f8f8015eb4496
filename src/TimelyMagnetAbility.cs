/*
 * Gives a timed magnet effect. A Magnet item lasts its Duration plus MyItemTime, while a Magnet
 * boost lasts the configured Duration plus MyItemTime twice. For example, a Duration of 8 and a
 * MyItemTime of 2 give 10 from an item and 12 from a boost. Gain arms the 3 second warning,
 * removes AntiMagnet and adds Magnet.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：磁力能力
/// </summary>
public class TimelyMagnetAbility : TimelyAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs args = e as ItemArgs;
        ItemModel item = args.TargetView.ItemModel;

        //如果触碰到的是磁力
        if (item.Type == ItemTypes.Magnet)
        {
            Gain(item.Duration + m_lucasModel.MyItemTime);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == (int)ItemTypes.Magnet)
        {
            int time = ConfigManager.Instance.GetItemByID((int)ItemTypes.Magnet).Duration;
            Gain(time + m_lucasModel.MyItemTime + m_lucasModel.MyItemTime);
        }
    }
   

    private void MagnetHideHandle(NotifyArgs e)
    {
        // Fever entry and theme change stop the clock and call Lose directly, so EventItemLose is
        // raised even when no magnet was active.
        m_isTiming = false;
        Lose();
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        SetWarning(ItemTypes.Magnet);
        m_lucasModel.RemoveAdditionState(LucasAdditionState.AntiMagnet);
        m_lucasModel.AddAdditonState(LucasAdditionState.Magnet);
        
    }

    protected override void Lose()
    {
        base.Lose();
        m_lucasModel.RemoveAdditionState(LucasAdditionState.Magnet);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), MagnetHideHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), MagnetHideHandle);
       
    }
}
