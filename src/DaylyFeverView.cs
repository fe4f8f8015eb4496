/*
 * Shows a seven-day sign-in strip and sends the claim request for the current day. SetData stores
 * the streak and sets each DaylyItemView's state. OnGetButton later uses that stored day to mark
 * its item and call RqtGetLoginPrize.
 */
using UnityEngine;
public class DaylyFeverView : MonoBehaviour
{
    /// <summary>
    /// 签到脚底光圈
    /// </summary>
    public GameObject IAround;

    void Awake()
    {
        // The highlight starts hidden, and nothing in this class shows it again.
        if (IAround)
        {
            IAround.SetActive(false);
        }
    }

    public DaylyItemView[] m_daylyItemList;
    private int m_currentDayly;



    private Transform daylyItemGroupTransform;
    private Vector3[] m_itemPosConfig;
    /// <summary>
    /// 设置 当前连续签到的天数
    /// </summary>
    /// <param name="dayly"></param>
    public void SetData(int dayly)
    {
        m_currentDayly = dayly;

        for (int i = 0; i < m_daylyItemList.Length; i++)
        {
            DaylyItemView item = m_daylyItemList[i];
            // With dayly = 3, items 0 and 1 are claimed, item 2 is claimable and the rest are
            // disabled. With dayly = 0, every item is disabled.
            if (i < dayly - 1)
            {
                item.SetHasGot();
            }
            else if (i == dayly - 1)
            {
                item.SetEnableGet();

            }
            else
            {
                item.SetDisableGet();
            }
        }
    }

    bool hasClick = false;//已经领取奖励 的连点问题

    private void OnGetButton()
    {
        // Only days 1 to 7 index the list. hasClick blocks a second claim, and nothing in this
        // class clears it.
        if (m_currentDayly >= 1 && m_currentDayly <= 7 && !hasClick)
        {
            hasClick = true;

            DaylyItemView itemview = m_daylyItemList[m_currentDayly - 1];
            itemview.SetHasGot();
            ObjectManager.MyPkgModel.RqtGetLoginPrize();
        }
    }
}
