/// <summary>
/// 结算数据.
/// </summary>
public class SettleOverEventArgs : NotifyArgs
{
    /// <summary>
    /// Score, coin and exp travel as display strings built by SettleCommand.
    /// </summary>
    public string Score;
    public string Coin;
    public string Exp;
    public float IsCoinDouble;
    public float IsExpDouble;
    public bool NewRecordScore;
}
