/*
 * MyOKButton closes this notice through SceneManager, while MyOKButton2 quits the application
 * outright.
 */
using UnityEngine;

/// <summary>
/// 一个按钮提示框
/// </summary>
public class OneButtonNoticeView :MonoBehaviour {

    public UILabel NoticeLable;
	// Use this for initialization
	public OneButtonNoticeView () {
	}
	
    void MyOKButton()
    {
        SceneManager.UINotice(UINoticeStatus.CloseOneButton, string.Empty, string.Empty);
    }
    void MyOKButton2()
    {
        Application.Quit();
    }
}
