/*
 * Adds an Experience item's Value to the model's Exp when the player hits it, and ignores every
 * other item type on the same hit event. Like the other abilities, it subscribes in its
 * constructor and needs Init to have set the model first.
 */
using System;
using UnityEngine;

/// <summary>
/// 经验技能.
/// </summary>
public class ExperienceAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExperienceAbility"/> class.
    /// </summary>
    public ExperienceAbility()
    {

    }
	#region event handle
	private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs tmpArgs = e as ItemArgs;
        ItemView tmpView = tmpArgs.TargetView;
        ItemModel tmpItemModel = tmpView.ItemModel;
        if (tmpItemModel.Type == ItemTypes.Experience)
        {
            m_lucasModel.Exp += tmpItemModel.Value;
        }
    }
	#endregion

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
    }
}
