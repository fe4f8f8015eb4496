/*
 * Shows new-player guide overlays inside the game. ShowGuide keeps only the child whose name
 * equals the guide type's name active. OnGuideClick hides all of them and raises
 * RestorationMovement so the hero resumes. The GuideOver event, registered in Awake, shows the
 * guide-over view.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新手引导: 显示一种引导 (子对象名为 GuideTypes 的名字); 点击后关闭, 主角继续移动; 引导结束时显示引导结束界面.
/// </summary>
public class GuidesManager : View
{
    public List<GameObject> Guides;
    public GuideOverView GuideOverView;
    private static GuidesManager m_instance;

    public static GuidesManager Instance { get { return m_instance; } }

    void Awake()
    {
        m_instance = this;
        AddEventHandler(NotifyEventTypes.GuideOver.ToString(), GuideOverHandle);
    }

    private void GuideOverHandle(NotifyArgs e)
    {
        GuideOverView.gameObject.SetActive(true);
    }

    public void ShowGuide(GuideTypes type)
    {
        // If no child has that name, every guide ends up hidden.
        CommonTools.ApplyAllItem(Guides, item => item.SetActive(item.name == type.ToString()));
    }

    private void OnGuideClick()
    {
        CommonTools.ApplyAllItem(Guides, item => item.SetActive(false));
        RaiseEvent(NotifyEventTypes.RestorationMovement.ToString());
    }
}
