/// <summary>
/// 开局使用的道具.
/// </summary>
public class BoostArgs : NotifyArgs
{
    public int BoostID;
}
