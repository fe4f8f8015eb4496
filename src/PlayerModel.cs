/// <summary>
/// 玩家宠物的模型.
/// </summary>
public class PlayerModel : PetModel
{
    public PetData Data;
}
