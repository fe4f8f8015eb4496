/// <summary>
/// 宣传 (Config/AD).
/// </summary>
public class ADConfigData
{
    public ADType Type;
    public string Content;
}
