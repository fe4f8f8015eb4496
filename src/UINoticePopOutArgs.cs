/// <summary>
/// 弹框的文字和按钮.
/// </summary>
public class UINoticePopOutArgs : NotifyArgs
{
    /// <summary>
    /// Only carries values for the popup event; none of these fields are checked here.
    /// </summary>
    public string NoticeText;
    public string NoticeTitleText;
    public string sureBtn_Text;
    public OKButton MyOKButton;
    public CancelButton MyCancelButton;
}
