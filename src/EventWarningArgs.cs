/// <summary>
/// 危险警告的横向位置.
/// </summary>
public class EventWarningArgs : NotifyArgs
{
    public int PosX;
}
