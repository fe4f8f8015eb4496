/// <summary>
/// 每日挑战 (Config/ChallengeTasks), 每周一行.
/// </summary>
public class ChallengeTaskConfigData
{
    public string Week;
    public int TaskType;
    public string[] Condition;
    public string[] prizeCount;
    public string text;
}
