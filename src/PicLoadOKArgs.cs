/// <summary>
/// 加载好的图片.
/// </summary>
public class PicLoadOKArgs : NotifyArgs
{
    public string Name;
}
