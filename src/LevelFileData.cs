/// <summary>
/// 关卡配置中的一个关卡文件和难度.
/// </summary>
public class LevelFileData
{
    public string FileName;
    public LevelDifficulty LevelDifficulty;
}
