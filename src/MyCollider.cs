/*
 * After movement each frame, the hero's box is tested against every enabled physics element and
 * item, and the results go out as global events. Platforms and springs are landed on only from
 * above: the hero must be falling, overlap horizontally, and have crossed the top this frame.
 * Landing snaps him onto the top, and only a normal platform becomes ground. Other elements, such
 * as obstacles and fans, raise one hit event on entry and one exit event on leaving, tracked in a
 * touching list. Ground is cleared once the hero leaves it, and that raises the drop event.
 * Overlapped items are hidden and reported, and a magnet pulls nearby coins.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主角的碰撞: 从上面落到平台, 弹簧上 (EventHitPhyItem), 离开平台开始下落 (EventDropBegin),
/// 碰到障碍和进出电扇的风 (EventHitPhyItem, EventExitPhyItem), 碰到道具 (EventHitItem, 道具消失);
/// 有磁铁时吸过附近的金币.
/// </summary>
public class MyCollider : MonoBehaviour
{
    /// <summary>
    /// World distance from the hero's position within which coins are pulled while the magnet state
    /// is on.
    /// </summary>
    public float MagnetRange = 150;
    private LucasBody m_body;
    private LucasModel m_model;
    /// <summary>
    /// Non-landing elements overlapped in an earlier frame and not yet left, so each contact gives
    /// exactly one hit event and one exit event.
    /// </summary>
    private List<PhyItemView> m_touching = new List<PhyItemView>();

    void Awake()
    {
        m_body = GetComponent<LucasBody>();
        m_model = ObjectManager.MyLucasModel;
    }

    /// <summary>
    /// 碰撞盒 (世界坐标); 没有 BoxCollider 时是脚在位置上的 30 x 30.
    /// </summary>
    public static Rect Box(Component view)
    {
        BoxCollider box = view.GetComponent<BoxCollider>();
        // Without a BoxCollider the box is 30 by 30 centred 15 above the position, so its bottom
        // is at the position; with one, the size is scaled by lossyScale but the center offset is
        // added unscaled.
        Vector3 size = box == null ? new Vector3(30, 30, 1) : Vector3.Scale(box.size, view.transform.lossyScale);
        Vector3 center = view.transform.position + (box == null ? new Vector3(0, 15, 0) : box.center);
        return new Rect(center.x - size.x / 2, center.y - size.y / 2, size.x, size.y);
    }

    private static bool Overlaps(Rect a, Rect b)
    {
        // Comparisons are strict, so boxes that only share an edge do not overlap.
        return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height;
    }

    private static bool OverX(Rect a, Rect b)
    {
        return a.x < b.x + b.width && b.x < a.x + a.width;
    }

    void LateUpdate()
    {
        Rect me = Box(this);
        // Bottom edge at the previous position: a bottom of 95 after moving down 8 gives 103.
        float prevBottom = me.y - (transform.position.y - m_body.PrevPosition.y);
        bool dying = m_model.State == LucasStates.Struggle || m_model.State == LucasStates.Dying;
        if (m_body.Ground != null)
        {
            Rect ground = Box(m_body.Ground);
            // Ground is let go when it is inactive, no longer under the hero horizontally, the
            // hero moves upward, or his bottom is more than 1 unit off its top.
            if (!m_body.Ground.gameObject.activeInHierarchy || !OverX(me, ground) || m_model.MovingSpeed.y > 0 || Mathf.Abs(me.y - (ground.y + ground.height)) > 1)
            {
                m_body.Ground = null;
                // An upward jump also clears ground, but only a non-upward speed counts as the
                // start of a fall.
                if (m_model.MovingSpeed.y <= 0)
                {
                    NotifyManager.RaiseEvent(NotifyEventTypes.EventDropBegin.ToString(), null);
                }
            }
        }
        // Iterating a copy lets PhyItemView.All change while events are raised.
        foreach (PhyItemView view in new List<PhyItemView>(PhyItemView.All))
        {
            Rect box = Box(view);
            PhyItemTypes type = view.PhyItemModel.Type;
            if (type == PhyItemTypes.Normal || type == PhyItemTypes.Spring || type == PhyItemTypes.SpringLeaf)
            {
                float top = box.y + box.height;
                // The bottom must have been at or above the top last frame (0.01 slack) and be at
                // or below it now, so a fast fall through the top is still caught.
                if (!dying && m_body.Ground == null && m_model.MovingSpeed.y <= 0 && OverX(me, box) && prevBottom >= top - 0.01f && me.y <= top)
                {
                    // The hero is moved up by the gap so his bottom equals the top, and his box is
                    // recomputed for the remaining tests.
                    transform.position = new Vector3(transform.position.x, transform.position.y + top - me.y, transform.position.z);
                    me = Box(this);
                    if (type == PhyItemTypes.Normal)
                    {
                        // Springs and spring leaves raise the hit event but are never stood on.
                        m_body.Ground = view;
                    }
                    NotifyManager.RaiseEvent(NotifyEventTypes.EventHitPhyItem.ToString(), new PhyItemArgs() { TargetView = view });
                }
                // Landing elements never enter the touching list.
                continue;
            }
            bool touch = Overlaps(me, box);
            if (touch && !m_touching.Contains(view))
            {
                m_touching.Add(view);
                NotifyManager.RaiseEvent(NotifyEventTypes.EventHitPhyItem.ToString(), new PhyItemArgs() { TargetView = view });
            }
            else if (!touch && m_touching.Remove(view))
            {
                NotifyManager.RaiseEvent(NotifyEventTypes.EventExitPhyItem.ToString(), new PhyItemArgs() { TargetView = view });
            }
        }
        foreach (ItemView view in new List<ItemView>(ItemView.All))
        {
            if (m_model.IsHaveAdditionState(LucasAdditionState.Magnet) && view.ItemModel.Type == ItemTypes.Coin
                && Vector3.Distance(view.transform.position, transform.position) < MagnetRange)
            {
                // Coins in range move toward the hero at 600 units per second.
                view.transform.position = Vector3.MoveTowards(view.transform.position, transform.position, 600 * Time.deltaTime);
            }
            // While struggling or dying, items are not collected, though the magnet still pulls
            // coins.
            if (!dying && Overlaps(me, Box(view)))
            {
                view.gameObject.SetActive(false);
                NotifyManager.RaiseEvent(NotifyEventTypes.EventHitItem.ToString(), new ItemArgs() { TargetView = view });
            }
        }
    }
}
