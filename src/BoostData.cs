/// <summary>
/// 开局道具 (Config/Boosts), 价格来自 preConfi.
/// </summary>
public class BoostData
{
    public int ID;
    public string Name;
    public string Name_Simple;
    public string IconName;
    public string LocationIndex_ObjectName;
    public int LevelLimit;
    public int Price;
    public int OwnCount;
}
