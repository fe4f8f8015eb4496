/// <summary>
/// 服务返回类型: 成功只有一个值, 三个名字.
/// </summary>
public enum RET_TYPE
{
    SUCESS = 0,
    SUCESS_GATE_RET = 0,
    OK = 0,
    ERROR_GAME_LIVE = 1,
    ERROR_GAME_PLAY_GAEM_NOT_ENOUGHT_COIN = 2
}
