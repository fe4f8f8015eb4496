using UnityEngine;

/// <summary>
/// 游戏状态 (界面或游戏中) 和体力恢复的倒计时.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum GameState
    {
        OutsideScene,
        JumpingScene
    }

    /// <summary>
    /// 这一局带宠物.
    /// </summary>
    public static bool PetActive;
    /// <summary>
    /// 下一点体力恢复的倒计时 (秒), 0 为不在恢复.
    /// </summary>
    public static int EnergyCountDown;

    private static GameManager m_instance;
    public GameState State = GameState.OutsideScene;

    public static GameManager Instance { get { return m_instance; } }

    void Awake()
    {
        m_instance = this;
    }

    void Start()
    {
        InvokeRepeating("EnergyTick", 1, 1);
    }

    public void GotoState(GameState state)
    {
        State = state;
    }

    /// <summary>
    /// 每秒显示倒计时, 到时间后向服务器取体力.
    /// </summary>
    private void EnergyTick()
    {
        if (EnergyCountDown > 0)
        {
            EnergyCountDown--;
            NotifyManager.RaiseEvent(NotifyEventTypes.UIEnergyTimeClick.ToString(), new UIEnergyCountClickArgs() { Time = EnergyCountDown });
            if (EnergyCountDown == 0)
            {
                ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
            }
        }
    }
}
