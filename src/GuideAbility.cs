/*
 * Shows tutorial guides when the player hits a guide item, whose Value holds the guide type. Pet
 * and BONUS guides also stop the player until a RestorationMovement event clears Stop. An Exit
 * guide does nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// 引导技能.
/// </summary>
public class GuideAbility : BaseAbility
{
    private float value = 0;
    /// <summary>
    /// Initializes a new instance of the <see cref="GuideAbility"/> class.
    /// </summary>
    public GuideAbility()
    {
        
    }

	#region event handle
	private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs tmpArgs = e as ItemArgs;
        if (tmpArgs.TargetView.ItemModel.Type == ItemTypes.Guide)
        {
            GuideTypes tmpGuideType = (GuideTypes)tmpArgs.TargetView.ItemModel.Value;
            if (tmpGuideType == GuideTypes.Exit)
            {                
            }
            else
            {
                if (tmpGuideType == GuideTypes.Pet || tmpGuideType == GuideTypes.BONUS)
                {
                    // 玩家暂停，并显示引导层
                    m_lucasModel.Stop = true;
                }
                // When the bonus display flag is off, a BONUS guide is skipped entirely and the
                // Stop set just above is undone, so the player keeps moving.
                if (!SDKManager.isShowBonus && tmpGuideType == GuideTypes.BONUS) 
                {
                    m_lucasModel.Stop = false;
                    return;
                }
                GuidesManager.Instance.ShowGuide(tmpGuideType);
            }
        }
    }

    private void RestorationMovementHandle(NotifyArgs e)
    {
        // Clears Stop whichever guide set it.
        m_lucasModel.Stop = false;
    }
	#endregion

	protected override void RegistEventHandler ()
	{

		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.RestorationMovement.ToString(), RestorationMovementHandle);
	}
}
