/// <summary>
/// 关卡中的道具: 类型, 数值 (分数, 金币, 经验或引导类型), 持续时间 (秒或层, Config/Items).
/// </summary>
public class ItemModel
{
    public ItemTypes Type;
    public int Value;
    public int Duration;
}
