using UnityEngine;

/// <summary>
/// 两按钮确认提示界面
/// </summary>
public class TwoButtonConfirmView : MonoBehaviour {

    public UINoticePopOutArgs _UINoticePopOutArgs;

    #region AssemblyUI
    public UILabel Text;
    public UILabel Title_text;
    public UILabel SureBtn_Text;
    #endregion

	// Use this for initialization
	public TwoButtonConfirmView () {
        
	}

    /// <summary>
    /// _UINoticePopOutArgs must be set before this call; an empty confirm text falls back to the
    /// default label.
    /// </summary>
    public void SetData()
    {
        Text.text = _UINoticePopOutArgs.NoticeText;
        string btnName = "确认";
        if(!string.IsNullOrEmpty(_UINoticePopOutArgs.sureBtn_Text))
        {
            btnName = _UINoticePopOutArgs.sureBtn_Text;
        }
        SureBtn_Text.text = btnName;
        Title_text.text = _UINoticePopOutArgs.NoticeTitleText;
    }


    /// <summary>
    /// The dialog closes first, then the optional callback runs, so a callback that opens another
    /// confirm leaves that one open.
    /// </summary>
    void MyOKButton()
    {
        SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
        if (_UINoticePopOutArgs.MyOKButton != null)
        {
            _UINoticePopOutArgs.MyOKButton();
        }
    }
    void MyCancelButton()
    {
        if (_UINoticePopOutArgs.MyCancelButton != null)
        {
            _UINoticePopOutArgs.MyCancelButton();
        }
        SceneManager.UINotice(UINoticeStatus.Close, string.Empty,string.Empty);
    }
}
