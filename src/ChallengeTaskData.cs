/// <summary>
/// 今天的每日挑战: 每一阶段的目标, 当前进度和阶段, 奖励.
/// </summary>
public class ChallengeTaskData
{
    public string[] needValue;
    public int value;
    public int stage;
    public int totalStage;
    public string msg;
    public int kprize;
}
