/// <summary>
/// 离开游戏场景.
/// </summary>
public class ExitJumpingCommand : Command
{
    public void Execute()
    {
        // Stops the hero before the state change unloads the game scene.
        ObjectManager.MyLucasModel.IsMoving = false;
        GameManager.Instance.GotoState(GameManager.GameState.OutsideScene);
    }
}
