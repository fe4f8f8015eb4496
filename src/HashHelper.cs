/*
 * Reads a value from a response Hashtable, giving null when the table is null or the key is
 * absent.
 */
using System.Collections;

/// <summary>
/// 从回应表里取值.
/// </summary>
public class HashHelper
{
    public static object GetHashtableObject(Hashtable table, string key)
    {
        if (table == null || !table.ContainsKey(key))
        {
            // A stored null value also yields null, so it cannot be told apart from a missing key.
            return null;
        }
        return table[key];
    }
}
