/// <summary>
/// 数值变化量.
/// </summary>
public class NumChangeArgs : NotifyArgs
{
    public int Num;
}
