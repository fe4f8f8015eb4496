/// <summary>
/// 倾斜操作, -1 到 1.
/// </summary>
public class OperateTiltArgs : NotifyArgs
{
    public float Value;
}
