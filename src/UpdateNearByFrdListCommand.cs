using System.Collections;

/// <summary>
/// 附近的人: 这里没有附近的人的服务.
/// </summary>
public class UpdateNearByFrdListCommand : Command
{
    public void Execute(Hashtable table)
    {
    }
}
