/// <summary>
/// 提示文字.
/// </summary>
public class UITipsPopArgs : NotifyArgs
{
    public string Text;
}
