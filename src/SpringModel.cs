/// <summary>
/// 弹簧和弹跳树叶: 弹起的速度.
/// </summary>
public class SpringModel : PhyItemModel
{
    public float SpeedAddX;
    public float SpeedAddY;
}
