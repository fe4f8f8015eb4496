/// <summary>
/// 时间性能力：护盾: 挡住一次障碍 (道具或开局的道具).
/// </summary>
public class TimelyShieldAbility : TimelyAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        // The cast expects EventHitItem to carry ItemArgs; other args make the next access throw.
        ItemModel item = (e as ItemArgs).TargetView.ItemModel;
        if (item.Type == ItemTypes.Shield)
        {
            // The item's own duration is lengthened by the player's MyItemTime, e.g. 10 + 2 gives
            // 12.
            Gain(item.Duration + m_lucasModel.MyItemTime);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        if ((e as BoostArgs).BoostID == (int)ItemTypes.Shield)
        {
            // A pre-run boost has no item view, so the duration comes from the Shield item config.
            Gain(ConfigManager.Instance.GetItemByID((int)ItemTypes.Shield).Duration + m_lucasModel.MyItemTime);
        }
    }

    /// <summary>
    /// 挡住障碍后护盾消失.
    /// </summary>
    private void EventUseShiledHandle(NotifyArgs e)
    {
        // Blocking one hit ends the shield at once, before its time is up; m_isTiming is cleared
        // before Lose runs.
        m_isTiming = false;
        Lose();
    }

    /// <summary>
    /// Every gain re-sets the Shield warning and adds WithShield; Lose removes that state again.
    /// </summary>
    protected override void Gain(float time)
    {
        base.Gain(time);
        SetWarning(ItemTypes.Shield);
        m_lucasModel.AddAdditonState(LucasAdditionState.WithShield);
    }

    protected override void Lose()
    {
        base.Lose();
        m_lucasModel.RemoveAdditionState(LucasAdditionState.WithShield);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
        AddEventHandler(NotifyEventTypes.EventUseShiled.ToString(), EventUseShiledHandle);
    }
}
