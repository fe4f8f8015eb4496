/*
 * Ends the guide sequence. Touching a Guide item whose Value, read as a GuideTypes, is Exit stops
 * the player in the PrepareFeverTime state for 1.5 seconds, after which Lose raises GuideOver.
 */
using UnityEngine;

/// <summary>
/// 时间性能力：退出引导能力
/// </summary>
public class TimelyExitGuideAbility : TimelyAbility
{
    private void EventHitItemHandle(NotifyArgs e)
    {
        ItemArgs args = e as ItemArgs;
        //如果触碰到的是道具，说明当前是引导员 
        if (args.TargetView.ItemModel.Type == ItemTypes.Guide)
        {    //如果当前道具是退出奖励
            // Guide items keep their guide kind in Value as an integer; any kind other than Exit
            // is ignored here.
            GuideTypes guideType = (GuideTypes)args.TargetView.ItemModel.Value;
            if (guideType == GuideTypes.Exit)
            {//如果触碰到退出的道具
                Gain(1.5f);
            }
        }
    }

    protected override void Gain(float time)
    {
        base.Gain(time);
        //停止能力
        m_lucasModel.IsMoving = false;
        m_lucasModel.State = LucasStates.PrepareFeverTime;
    }

    protected override void Lose()
    {
        RaiseEvent(NotifyEventTypes.GuideOver.ToString(), null);
    }

    protected override void RegistEventHandler()
    {
        AddEventHandler(NotifyEventTypes.EventHitItem.ToString(), EventHitItemHandle);
    }
}
