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
    /// The optional callback runs first, then the dialog always closes, whichever button was
    /// pressed.
    /// </summary>
    void MyOKButton()
    {
        if (_UINoticePopOutArgs.MyOKButton != null)
        {
            _UINoticePopOutArgs.MyOKButton();
        }
        SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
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
