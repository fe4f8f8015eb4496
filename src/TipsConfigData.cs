/// <summary>
/// 加载时的小提示 (Config/Tips).
/// </summary>
public class TipsConfigData
{
    public string Content;
}
