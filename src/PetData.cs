/// <summary>
/// 宠物: 配置 (Config/Pets) 和玩家的等级, 使用状态.
/// </summary>
public class PetData
{
    public int PetID;
    public string PetName;
    public string PetDetail;
    public string SkillDetail;
    public string IconName;
    public int Quality;
    public int ExtraAdd;
    public int FeverAdd;
    public int CloneNum;
    public float CloneTimePct;
    public string Remark;
    public int Interval;
    /// <summary>
    /// 每一级升级需要的宠物精华.
    /// </summary>
    public string[] consts;
    public string SortName;
    /// <summary>
    /// PackageFactory.GetPetData sets the level, AddPet sets own, and PlanetView spawns the pet
    /// whose IsUsing is true.
    /// </summary>
    public int PetLevel;
    public bool IsUsing;
    public bool own;
}
