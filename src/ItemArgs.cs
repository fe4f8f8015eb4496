/// <summary>
/// 碰到的道具.
/// </summary>
public class ItemArgs : NotifyArgs
{
    public ItemView TargetView;
}
