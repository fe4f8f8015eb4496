/// <summary>
/// 服务返回结果.
/// </summary>
public class ReturnRetErrorEventArgs : NotifyArgs
{
    public RET_TYPE RetType;
    public string ItemID;
}
