/*
 * Switches the game between the menu state and the in-game state, and runs the energy-recovery
 * countdown. The instance registers itself in Awake. From Start it ticks the countdown once per
 * second. Entering JumpingScene hides the main SubView and loads the game scene additively, then
 * calls the optional callback. Leaving destroys every JumpingScene object and restores time. While
 * in the game, Update drives StartJumpingCommand.Timing each frame. The Escape key opens the quit
 * confirmation and pauses.
 */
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

    /// <summary>
    /// Null until Awake has run.
    /// </summary>
    public static GameManager Instance { get { return m_instance; } }

    void Awake()
    {
        m_instance = this;
    }

    void Start()
    {
        // The first tick runs one second after Start, then one every second.
        InvokeRepeating("EnergyTick", 1, 1);
    }

    public void GotoState(GameState state)
    {
        GotoState(state, null);
    }

    /// <summary>
    /// 游戏中: 隐藏主界面, 加载游戏场景, 加载好后调用 onLoaded; 界面: 卸掉游戏场景.
    /// </summary>
    public void GotoState(GameState state, System.Action onLoaded)
    {
        // State is set before loading starts, so Update calls Timing even while the scene is still
        // loading.
        State = state;
        if (state == GameState.JumpingScene)
        {
            ((SubView)Resources.FindObjectsOfTypeAll(typeof(SubView))[0]).gameObject.SetActive(false);
            StartCoroutine(LoadJumpingScene(onLoaded));
        }
        else
        {
            // Resources.FindObjectsOfTypeAll also returns inactive objects, so hidden game scenes
            // are destroyed too.
            CommonTools.ApplyAllItem(Resources.FindObjectsOfTypeAll(typeof(JumpingScene)), scene => Destroy(((JumpingScene)scene).gameObject));
            // Undoes a pause (timeScale 0) left over from the game or the quit dialog.
            Time.timeScale = 1;
        }
    }

    private System.Collections.IEnumerator LoadJumpingScene(System.Action onLoaded)
    {
        // onLoaded runs only after the additive load has completed.
        yield return Application.LoadLevelAdditiveAsync("JumpingScene");
        if (onLoaded != null)
        {
            onLoaded();
        }
    }

    void Update()
    {
        if (State == GameState.JumpingScene)
        {
            StartJumpingCommand.Timing();
        }
        // 返回键: 打开离开游戏确认并暂停, 取消时恢复打开前的 timeScale
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.UINotice(UINoticeStatus.QuiteConfirm);
            // Sets timeScale to 0 after the notice opens. Nothing in Update sets it back.
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// 每秒显示倒计时, 到时间后向服务器取体力.
    /// </summary>
    private void EnergyTick()
    {
        // Does nothing while the countdown is 0; some other code has to set it again.
        if (EnergyCountDown > 0)
        {
            EnergyCountDown--;
            NotifyManager.RaiseEvent(NotifyEventTypes.UIEnergyTimeClick.ToString(), new UIEnergyCountClickArgs() { Time = EnergyCountDown });
            // For example, from 3 the ticks report 2, 1, 0, and the life-info request is sent on
            // the tick that reaches 0.
            if (EnergyCountDown == 0)
            {
                ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLifeInfoAction);
            }
        }
    }
}
