/*
 * Switches one sign-in day between three looks, using the flag sprite's visibility and the
 * background sprite name.
 */
using UnityEngine;
/// <summary>
/// 控制签到选项的显示隐藏。
/// </summary>
public class DaylyItemView : MonoBehaviour
{
    public UISprite m_flagSprite;
    public UISprite m_bgSprite;
    public UILabel m_daylyLabel;
    public UILabel m_moneyLabel;

    private string[] m_dayToString = new string[]{
        "第一天",
        "第二天",
        "第三天",
        "第四天",
        "第五天",
        "第六天",
        "第七天"
    };



    /// <summary>
    /// Claimed look: the flag is shown over the "on" background.
    /// </summary>
    public void SetHasGot()
    {
        m_flagSprite.gameObject.SetActive(true);
        m_bgSprite.spriteName = "btn_meizhousong_on";
    }

    /// <summary>
    /// Claimable look: the same background as claimed, but without the flag.
    /// </summary>
    public void SetEnableGet()
    {
        m_flagSprite.gameObject.SetActive(false);
        m_bgSprite.spriteName = "btn_meizhousong_on";
    }

    /// <summary>
    /// Not yet reachable: no flag, and the "off" background.
    /// </summary>
    public void SetDisableGet()
    {
        m_flagSprite.gameObject.SetActive(false);
        m_bgSprite.spriteName = "btn_meizhousong_off";
    }
}
