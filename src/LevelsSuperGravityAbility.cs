/*
 * Gives the player the SuperGravity addition state while an iron ball effect lasts, tracked by the
 * level-based base class against the current PosLevel. Touching an IronBall item starts it with
 * the item's Duration, and an OperateBoost with the IronBall ID starts it with 10. Gain adds the
 * state and raises EventItemGet. Entering fever or preparing a theme change removes a held effect
 * and raises EventItemLose.
 */
using UnityEngine;

/// <summary>
/// 永久能力：超重力能力
/// </summary>
public class LevelsSuperGravityAbility : LevelsAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs args = e as ItemArgs;
        ItemModel item = args.TargetView.ItemModel;
        //如果触碰到的是超重力
        if (item.Type == ItemTypes.IronBall)
        {
            Gain(item.Duration, m_lucasModel.PosLevel);
        }
    }

    /// <summary>
    /// The iron ball boost uses a fixed length of 10, not a config value.
    /// </summary>
    private void OperateBoostHandle(NotifyArgs e)
    {
        BoostArgs args = e as BoostArgs;
        if (args.BoostID == (int)ItemTypes.IronBall)
        {
            Gain(10, m_lucasModel.PosLevel);
        }
    }
    private void ItemHideHandle(NotifyArgs e)
    {
        // Only a held effect is lost, and its floor count ends with it.
        if (m_lucasModel.IsHaveAdditionState(LucasAdditionState.SuperGravity))
        {
            Lose();
            // Lose leaves m_beginlevel untouched, so the count is cleared here after the state
            // goes.
            m_beginlevel = 0;
        }
    }

    protected override void Gain(int totalLevel, int crtLevel)
    {
        base.Gain(totalLevel, crtLevel);
        m_lucasModel.AddAdditonState(LucasAdditionState.SuperGravity);
        RaiseEvent(NotifyEventTypes.EventItemGet.ToString(), new ItemGetWarnLoseArgs() { Type = ItemTypes.IronBall });
    }

    protected override void Lose()
    {
        m_lucasModel.RemoveAdditionState(LucasAdditionState.SuperGravity);
        RaiseEvent(NotifyEventTypes.EventItemLose.ToString(), new ItemGetWarnLoseArgs() { Type = ItemTypes.IronBall });
    }

    protected override void RegistEventHandler()
    {
        base.RegistEventHandler();
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.EventFeverEnter.ToString(), ItemHideHandle);
        // EventPrepareTheme ends this effect rather than EventChangeTheme, so it is gone before
        // the theme transition starts.
        AddEventHandler(NotifyEventTypes.EventPrepareTheme.ToString(), ItemHideHandle);

    }
}
