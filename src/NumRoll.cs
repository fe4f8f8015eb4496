/*
 * Roll reuses the label's existing component, so a new roll replaces a running one and restarts
 * the timer.
 */
using UnityEngine;

/// <summary>
/// 数字滚动: 标签上的数字在 time 秒内从 start 变到 end.
/// </summary>
public class NumRoll : MonoBehaviour
{
    private UILabel m_label;
    private float m_start;
    private float m_end;
    private float m_time;
    private float m_passed;

    public static void Roll(UILabel label, int start, int end, float time)
    {
        NumRoll roll = label.GetComponent<NumRoll>() ?? label.gameObject.AddComponent<NumRoll>();
        roll.m_label = label;
        roll.m_start = start;
        roll.m_end = end;
        roll.m_time = time;
        roll.m_passed = 0;
        label.text = start.ToString();
    }

    void Update()
    {
        if (m_label != null && m_passed < m_time)
        {
            m_passed += Time.deltaTime;
            // Mathf.Lerp clamps t to 1, so the last frame shows end; rolling 0 to 100 over 2
            // seconds shows 25 at 0.5 seconds, and with time 0 the label keeps start.
            m_label.text = ((int)Mathf.Lerp(m_start, m_end, m_passed / m_time)).ToString();
        }
    }
}
