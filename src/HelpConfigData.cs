/// <summary>
/// 帮助页 (Config/Help).
/// </summary>
public class HelpConfigData
{
    public HelpType Type;
    public string Name;
    public string Contents;
    public string IconName;
    public string PictureName;
}
