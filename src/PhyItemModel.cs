/// <summary>
/// 关卡中的物理元素 (平台, 障碍, 弹簧, 电扇).
/// </summary>
public class PhyItemModel
{
    public PhyItemTypes Type;
}
