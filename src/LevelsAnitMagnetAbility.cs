/*
 * Turns the anti-magnet item or boost into an effect measured against the player's PosLevel rather
 * than a clock. Touching an AntiMagnet item, or an OperateBoost whose ID equals
 * ItemTypes.AntiMagnet, calls Gain with a duration and the current PosLevel. Gain clears any
 * Magnet state, sets AntiMagnet and raises EventItemGet. Entering fever or changing theme drops a
 * held effect through Lose, which clears the state and raises EventItemLose.
 */
using UnityEngine;

/// <summary>
/// 永久能力：反磁力能力
/// </summary>
public class LevelsAnitMagnetAbility : LevelsAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs args = e as ItemArgs;
        ItemModel item = args.TargetView.ItemModel;

        //如果触碰到的是反磁力
        if (item.Type == ItemTypes.AntiMagnet)
        {
            // The item's Duration is passed as the base Gain's first argument, paired with the
            // level the player is on now.
            Gain(item.Duration, m_lucasModel.PosLevel);
        }
    }

    /// <summary>
    /// The anti-magnet boost reads its duration from the config entry with the same ID.
    /// </summary>
    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == (int)ItemTypes.AntiMagnet)
        {
            int time = ConfigManager.Instance.GetItemByID((int)ItemTypes.AntiMagnet).Duration;
            Gain(time, m_lucasModel.PosLevel);
        }
    }

    private void AnitMagnetHideHandle(NotifyArgs e)
    {
        // Only a held effect is lost, and its floor count ends with it.
        if (m_lucasModel.IsHaveAdditionState(LucasAdditionState.AntiMagnet))
        {
            Lose();
            // Lose leaves m_beginlevel alone, so it is reset here after the state is dropped.
            m_beginlevel = 0;
        }
    }

    protected override void Gain(int totalLevel, int crtLevel)
    {
        base.Gain(totalLevel, crtLevel);
        // Magnet and AntiMagnet are kept apart: gaining this effect removes the magnet state
        // first.
        m_lucasModel.RemoveAdditionState(LucasAdditionState.Magnet);
        m_lucasModel.AddAdditonState(LucasAdditionState.AntiMagnet);
        RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs() { Type = ItemTypes.AntiMagnet });
    }

    protected override void Lose()
    {
        m_lucasModel.RemoveAdditionState(LucasAdditionState.AntiMagnet);
        RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs() { Type = ItemTypes.AntiMagnet });
    }

    protected override void RegistEventHandler()
    {
        base.RegistEventHandler();
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        // The same handler serves both events.
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), AnitMagnetHideHandle);
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), AnitMagnetHideHandle);
    }
}
