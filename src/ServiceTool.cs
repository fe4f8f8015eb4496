using System.Collections;

/// <summary>
/// 服务用的工具, 取值交给 HashHelper.
/// </summary>
public class ServiceTool
{
    public static object GetHashtavleObject(Hashtable table, string key)
    {
        return HashHelper.GetHashtableObject(table, key);
    }
}
