/// <summary>
/// 碰到的物理元素.
/// </summary>
public class PhyItemArgs : NotifyArgs
{
    public PhyItemView TargetView;
}
