/// <summary>
/// 场景切换位置.
/// </summary>
public class EventThemeArgs : NotifyArgs
{
    public float Pos;
}
