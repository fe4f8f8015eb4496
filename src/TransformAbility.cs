/*
 * Changes the player's character type and life count, either from an item hit or from a boost
 * operation whose BoostID is cast to an item type. Ninja, Paratrooper, RocketMan and Magician give
 * 2 lives and DeathWarrior gives 1; any other type leaves the model unchanged.
 */
using System;
using UnityEngine;

/// <summary>
/// 变身技能.
/// </summary>
public class TransformAbility : BaseAbility
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TransformAbility"/> class.
    /// </summary>
    public TransformAbility()
    {

    }

	#region event handle
	private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs tmpArgs = e as ItemArgs;
        ItemView tmpView = tmpArgs.TargetView;
        ItemModel tmpModel = tmpView.ItemModel;
        // Every hit is passed on. Non-character items such as Coin fall through Gain's switch with
        // no effect.
        Gain(tmpModel.Type);
    }

    private void EventOperateBoostHandle(NotifyArgs e)
    {
        BoostArgs tmpArgs = e as BoostArgs;
        // BoostID is cast directly, so it must use the same numbering as ItemTypes. An ID matching
        // no character case does nothing.
        Gain((ItemTypes)tmpArgs.BoostID);
    }

	#endregion
    private void Gain(ItemTypes type)
    {
        switch (type)
        {
            case ItemTypes.Ninja:
                m_lucasModel.Type = LucasTypes.Ninja;
                m_lucasModel.Life = 2;
                break;
            case ItemTypes.Paratrooper:
                m_lucasModel.Type = LucasTypes.Paratrooper;
                m_lucasModel.Life = 2;
                break;
            case ItemTypes.RocketMan:
                m_lucasModel.Type = LucasTypes.RocketMan;
                m_lucasModel.Life = 2;
                break;
            case ItemTypes.Magician:
                m_lucasModel.Type = LucasTypes.Magician;
                m_lucasModel.Life = 2;
                break;
            case ItemTypes.DeathWarrior:
                m_lucasModel.Type = LucasTypes.DeathWarrior;
                m_lucasModel.Life = 1;
                break;
        }
    }

	protected override void RegistEventHandler ()
	{
		AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
        AddEventHandler(NotifyEventTypes.OperateBoost.ToString(), EventOperateBoostHandle);
	}
}
