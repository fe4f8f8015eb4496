/// <summary>
/// 成长技能 (Config/Skills) 和玩家的等级.
/// </summary>
public class SkillData
{
    public int SkillID;
    public string SkillName;
    public string SkillDetail;
    /// <summary>
    /// 图标.
    /// </summary>
    public string AvatarName;
    public int maxLevel;
    public int LevelUpPrice;
    public int CurrentLevel;
}
