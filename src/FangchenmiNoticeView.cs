/*
 * The OK button quits the application when the global NogameTime flag is set, and otherwise only
 * closes this notice.
 */
using UnityEngine;

public class FangchenmiNoticeView :MonoBehaviour {

    public UILabel NoticeLable;
	// Use this for initialization
	public FangchenmiNoticeView()
    {
    }

    void MyOKButton()
    {
        if (Galobaldata.Instance.NogameTime)
        {
            Application.Quit();
        }
        else
        SceneManager.UINotice(UINoticeStatus.CloseFangchenmi, string.Empty, string.Empty);
    }
}
