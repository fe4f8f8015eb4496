/*
 * Adds a coin item's Value to the model's Coin count when the player hits it. Other item types on
 * the same hit event are ignored here, since other abilities listen for that event too.
 */
using System;
using UnityEngine;

/// <summary>
/// 金币技能.
/// </summary>
public class CoinAbility : BaseAbility
{
    public CoinAbility()
    {
    }
	
	#region event handle

	private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs tmpArgs = e as ItemArgs;
        ItemView tmpView = tmpArgs.TargetView;
        ItemModel tmpItemModel = tmpView.ItemModel;
        if (tmpItemModel.Type == ItemTypes.Coin)
        {
            m_lucasModel.Coin += tmpItemModel.Value;
        }
    }
	#endregion

	protected override void RegistEventHandler ()
	{
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
	}
}
