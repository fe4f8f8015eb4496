/// <summary>
/// 道具获得, 警告, 失去.
/// </summary>
public class ItemGetWarnLoseArgs : NotifyArgs
{
    public ItemTypes Type;
}
