/*
 * Holds one avatar's config values, plus its skill list and its owned and in-use flags.
 */
using System.Collections.Generic;

/// <summary>
/// 形象 (Config/Avatars), 价格和等级来自商店.
/// </summary>
public class AvatarData
{
    public int AvatarID;
    public string Name;
    public string AvatarName;
    public string AvatarDetail;
    public int AvatarPrice;
    public int NeedLevel;
    public float ScoreAdd;
    public List<AbilitySkillData> Skills;
    public bool IsOwn;
    public bool IsUsing;
}
