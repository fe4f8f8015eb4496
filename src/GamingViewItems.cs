/*
 * Shows icons for the items the player holds, lined up leftward. Icons come from Items, matched by
 * object name to the ItemTypes name. m_myItems holds the icons currently shown, in pickup order,
 * and that order sets their slots. Get, warn and lose events add, animate or remove icons, and
 * game over clears the held list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GamingViewItems :View {

    public List<GameObject> Items;

    private List<GameObject> m_myItems;

    public GameObject ItemRoot;

    private Vector3 m_itemPos;
    private bool hasRigist = false;

    // Use this for initialization
    void   OnEnable ()
    {
        // Setup runs on the first enable only, so the held list and handler bindings survive the
        // view being toggled.
        if (!hasRigist)
        {
            RegisterEventHandler();
            m_itemPos = Vector3.zero;
            m_myItems = new List<GameObject>();
            CommonTools.ApplyAllItem(Items,item =>
                {
                    item.SetActive(false);
                });
            hasRigist = true;
        }
    }

    #region Func

    private void AddItem(ItemTypes type)
    {
        GameObject _GameObject = Items.Find(item =>
        {
            return  item.name == type.ToString();
        });

        // An icon already shown is not added twice, and a type with no matching icon is ignored.
        if (_GameObject != null && !m_myItems.Contains(_GameObject))
        {
            m_myItems.Add(_GameObject);
            // Icons line up leftward 70 units apart from x = 140, e.g. 1st at 70, 2nd at 0, 3rd at
            // -70. Removing one closes the gap (LoseItem), so the next icon takes a free slot.
            m_itemPos.x = 140 - (70 * m_myItems.Count);
            _GameObject.transform.localPosition = m_itemPos;
            _GameObject.SetActive(true);
            // Stops any warning animation and samples its clip at time zero, so the icon starts in
            // its first pose.
            _GameObject.animation.Stop();
            _GameObject.SampleAnimation(_GameObject.animation.clip, 0);
       }
    }

    private void WarnItem(ItemTypes type)
    {
        GameObject _GameObject = Items.Find(item =>
        {
            return item.name == type.ToString();
        });

        // The warning animation plays only for an item currently shown.
        if (_GameObject != null && m_myItems.Contains(_GameObject))
        {
            _GameObject.animation.Play();
        }
    }

    private void LoseItem(ItemTypes type)
    {
        GameObject _GameObject = Items.Find(item =>
        {
            return item.name == type.ToString();
        });

        if (_GameObject != null && m_myItems.Contains(_GameObject))
        {
            m_myItems.Remove(_GameObject);
            _GameObject.SetActive(false);
            // Remaining icons shift into slots 1 to n in list order, e.g. after losing the first
            // of three, the other two move to 70 and 0.
            for (int i = 0; i < m_myItems.Count; i++)
            {
                m_myItems[i].transform.localPosition = new Vector3(140 - (70 * (i + 1)), m_itemPos.y, m_itemPos.z);
            }
        }
    }

    #endregion

    #region NotifyHandler

    private void EventItemGetHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs _ItemGetWarnLoseArgs = e as ItemGetWarnLoseArgs;

        // Magnet and AntiMagnet, and Parachute and IronBall, cancel each other: picking up one
        // removes the other's icon before the new one is added.
        switch (_ItemGetWarnLoseArgs.Type)
        {
            case ItemTypes.AntiMagnet:
                LoseItem(ItemTypes.Magnet);
                break;
            case ItemTypes.Magnet:
                LoseItem(ItemTypes.AntiMagnet);
                break;
            case ItemTypes.Parachute:
                LoseItem(ItemTypes.IronBall);
                break;
            case ItemTypes.IronBall:
                LoseItem(ItemTypes.Parachute);
                break;
        }

        AddItem(_ItemGetWarnLoseArgs.Type);
    }

    private void EventWarningHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs _ItemGetWarnLoseArgs = e as ItemGetWarnLoseArgs;
        WarnItem(_ItemGetWarnLoseArgs.Type);
    }

    private void EventItemLoseHandle(NotifyArgs e)
    {
        ItemGetWarnLoseArgs _ItemGetWarnLoseArgs = e as ItemGetWarnLoseArgs;

        LoseItem(_ItemGetWarnLoseArgs.Type);
    }

    private void GameOverHandle(NotifyArgs e)
    {
        // Forgets the held items and samples each clip at its end, leaving the icons in their
        // final animated pose.
        m_myItems.Clear();

        CommonTools.ApplyAllItem(Items,item =>
            {
                item.SampleAnimation(item.animation.clip, item.animation.clip.length);
            });
    }

    #endregion

    #region Init

    private void RegisterEventHandler()
    {// 获得道具
        AddEventHandler(NotifyEventTypes.EventItemGet.ToString(), EventItemGetHandle);

        // 道具警报
        AddEventHandler(NotifyEventTypes.EventItemWarn.ToString(), EventWarningHandle);

        // 失去道具
        AddEventHandler(NotifyEventTypes.EventItemLose.ToString(), EventItemLoseHandle);

        // 游戏结束清理状态
        AddEventHandler(NotifyEventTypes.GameOver.ToString(), GameOverHandle);
    }

    #endregion
}
