/// <summary>
/// 形象带的技能.
/// </summary>
public class AbilitySkillData
{
    public int SkillID;
    public string SkillName;
    public string SkillDescription;
    /// <summary>
    /// SkillParam keeps each parameter as text; nothing in this class parses them.
    /// </summary>
    public string[] SkillParam;
    public string IconName;
    public SkillType SkillType;
}
