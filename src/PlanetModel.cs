using System.Collections.Generic;

/// <summary>
/// 关卡: 服务器给的关卡编号队列.
/// </summary>
public class PlanetModel : Notifier
{
    public Queue<string> NetLevelIDs = new Queue<string>();
}
