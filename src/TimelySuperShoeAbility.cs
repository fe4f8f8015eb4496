/// <summary>
/// 时间性能力：超级跑鞋: 跳得更高 (道具或开局的道具).
/// </summary>
public class TimelySuperShoeAbility : TimelyAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        // Every hit item raises this event, so only SuperShoe items are acted on here.
        ItemModel item = (e as ItemArgs).TargetView.ItemModel;
        if (item.Type == ItemTypes.SuperShoe)
        {
            // The duration is the item's own plus MyItemTime, e.g. 8 + 2 gives 10 seconds.
            Gain(item.Duration + m_lucasModel.MyItemTime);
        }
    }

    private void OperateBoostHandle(NotifyArgs e)
    {
        if ((e as BoostArgs).BoostID == (int)ItemTypes.SuperShoe)
        {
            // A boost bought before the run has no view, so the duration comes from the SuperShoe
            // item config.
            Gain(ConfigManager.Instance.GetItemByID((int)ItemTypes.SuperShoe).Duration + m_lucasModel.MyItemTime);
        }
    }

    protected override void Gain(float time)
    {
        // The base timing runs first; then the warning and the SuperJump state are added.
        base.Gain(time);
        SetWarning(ItemTypes.SuperShoe);
        m_lucasModel.AddAdditonState(LucasAdditionState.SuperJump);
    }

    protected override void Lose()
    {
        base.Lose();
        m_lucasModel.RemoveAdditionState(LucasAdditionState.SuperJump);
    }

    /// <summary>
    /// There is no use event here, unlike the shield, so the shoes last until their time runs out.
    /// </summary>
    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), OperateBoostHandle);
    }
}
