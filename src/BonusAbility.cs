/*
 * Turns item hits into bonus-word progress: a letter the model's bonus word lacks is added, and a
 * repeat letter pays coins instead. The handler is registered in the base constructor, so Init
 * must set the model before any hit event arrives.
 */
using System;
using UnityEngine;

/// <summary>
/// Bonus技能.
/// </summary>
public class BonusAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BonusAbility"/> class.
    /// </summary>
	public BonusAbility()
    {
    }

	#region event handle
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs tmpArgs = e as ItemArgs;
        ItemView tmpView = tmpArgs.TargetView;
        if (tmpView.ItemModel.Type == ItemTypes.Letter)
        {
            LetterModel tmpLetterModal = tmpView.ItemModel as LetterModel;
			// 如果不包含，则增加，否则增加金币
			if(!m_lucasModel.BonusWord.Contains(tmpLetterModal.Letter))
			{
				m_lucasModel.AddBonusWord(tmpLetterModal.Letter);
			}
			else
			{
					// The same 10 is both added to Coin and passed to the text popup, so the shown
					// amount matches the gain.
					m_lucasModel.Coin += 10;
					TextFactory.Instance.ShowTextEffect(10, tmpView.transform.position, EffectTypes.EffectCoin);
			}
			
        }
    }
	#endregion

	protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
    }
}
