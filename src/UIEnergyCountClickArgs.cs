/// <summary>
/// 倒计时秒数.
/// </summary>
public class UIEnergyCountClickArgs : NotifyArgs
{
    public int Time;
}
