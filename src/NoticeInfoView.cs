/* file:    NoticeInfoView.cs
 * data:    2014/1/6
 * desc:    用于显示提示消息的界面脚本
 */

using UnityEngine;

public class NoticeInfoView : MonoBehaviour 
{
    public UILabel lable;       //用于显示消息的对象

    /* 功能:提供外部调用的接口，用于设置要显示的信息
     * 参数:string text 要显示的信息
     */ 
    public void setText(string text)
    {
        // Sets the message text shown by the info dialog.
        lable.text = text;

    }

    /* 功能:用于响应关闭的事件
     * 参数: 无
     */ 
    public void OnCloseButtonClick()
    {
        //发送关闭对话框的消息
        SceneManager.UINotice(UINoticeStatus.CloseNoticeInfo, string.Empty, string.Empty);
    }
}
