/*
 * Fills one help entry's icon, picture, title and text from a HelpConfigData record.
 */
using Common;
using UnityEngine;
/// <summary>
/// 每条帮助数据
/// </summary>
public class HelpItemView : MonoBehaviour
{
    public UISprite m_icon;//图标 
    public UILabel m_name;//当前ui的名称

    public UILabel m_content;

    public UISprite m_picture;//文字下的图片

    public void SetData(HelpConfigData data)
    {
        m_icon.spriteName = data.IconName;
        // Resizes the icon to the new sprite's own size, so this must come after the spriteName
        // change.
        m_icon.MakePixelPerfect();
        m_picture.spriteName = data.PictureName;
        m_name.text = data.Name;
        m_content.text = data.Contents;
    }

}
