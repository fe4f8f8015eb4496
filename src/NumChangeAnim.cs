/*
 * Plays a change animation for one counter. ChangeCount sets the change label, records the start
 * value (end minus change) and the end value, and plays the Animation with the current-value label
 * hidden. AnimEnd shows the label again and rolls it from start to end through NumRoll.Roll.
 * m_isAnim makes a re-enabled object replay an unfinished animation and stops AnimEnd from rolling
 * twice.
 */
using UnityEngine;

/// <summary>
/// 数字滚动组件.
/// </summary>
public class NumChangeAnim : MonoBehaviour
{
    /// <summary>
    /// 加的数量标签.
    /// </summary>
    public UILabel AddCount;

    /// <summary>
    /// 当前数值标签.
    /// </summary>
    public UILabel CrtCount;

    private int m_numStart;
    private int m_numEnd;
    private bool m_isAnim;

    private void OnEnable()
    {
        if (m_isAnim)
        {
            AnimPlay();
        }
    }

    /// <summary>
    /// 外部改变数字
    /// </summary>
    /// <param name="numEnd">最终数值.</param>
    /// <param name="countChange">增加数值.</param>
    public void ChangeCount(int numEnd, int countChange)
    {
        string temp;
        if (countChange > 0)
        {
            temp = "+" + countChange.ToString();
        }
        else
        {
            temp = countChange.ToString();
        }
        AddCount.text = temp;
        // With numEnd 150 and countChange 30, the label shows "+30" and the roll runs from 120 to
        // 150.
        m_numStart = numEnd - countChange;
        m_numEnd = numEnd;
        AnimPlay();
    }

    /// <summary>
    /// 开始动画.
    /// </summary>
    void AnimPlay()
    {
        m_isAnim = true;
        CrtCount.gameObject.SetActive(false);
        animation.Play();

    }
    /// <summary>
    /// 动画结束.
    /// </summary>
    void AnimEnd()
    {
        // The flag is cleared before rolling, so a second AnimEnd call for the same change does
        // nothing.
        if (m_isAnim)
        {
            m_isAnim = false;
            CrtCount.gameObject.SetActive(true);
            NumRoll.Roll(CrtCount, m_numStart, m_numEnd, 1);
        }
    }
}
