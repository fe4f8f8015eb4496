using System;
using UnityEngine;

/// <summary>
/// 跳得分数技能.
/// </summary>
public class ScoreAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ScoreAbility"/> class.
    /// </summary>
    public ScoreAbility()
    {

    }

	#region event handle
	private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs tmpArgs = e as ItemArgs;
        ItemView tmpView = tmpArgs.TargetView;
        ItemModel tmpItemModel = tmpView.ItemModel;
        // Only Score items count here, and each adds its own Value to Score. Other item types pass
        // through untouched.
        if (tmpItemModel.Type == ItemTypes.Score)
        {
            m_lucasModel.Score += tmpItemModel.Value;
        }
    }
	#endregion

	protected override void RegistEventHandler ()
	{
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
	}
}
