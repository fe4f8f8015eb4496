/*
 * Turns loosely typed service values into a Hashtable or arrays, parsing strings as JSON first and
 * giving null for anything of the wrong shape.
 */
using System.Collections;

/// <summary>
/// 把服务参数和回应中的对象转换成表或数组.
/// </summary>
public class ObjectConvertor<T>
{
    /// <summary>
    /// Hashtable 原样返回, JSON 字符串解析成表.
    /// </summary>
    public static Hashtable Object2Hashtable(object obj)
    {
        if (obj is string)
        {
            return JsonConvertor<Hashtable>.Json2Object((string)obj);
        }
        // Other dictionaries are copied into a new Hashtable, and anything that is not a Hashtable
        // yields null.
        if (obj is IDictionary && !(obj is Hashtable))
        {
            return new Hashtable((IDictionary)obj);
        }
        return obj as Hashtable;
    }

    public static object[] Object2ListObject(object obj)
    {
        if (obj is string)
        {
            obj = JsonConvertor<object>.Json2Object((string)obj);
        }
        // A value that is not a list yields null, which the int and string variants pass on.
        IList list = obj as IList;
        if (list == null)
        {
            return null;
        }
        object[] result = new object[list.Count];
        list.CopyTo(result, 0);
        return result;
    }

    public static int[] Object2ListInt(object obj)
    {
        object[] list = Object2ListObject(obj);
        if (list == null)
        {
            return null;
        }
        int[] result = new int[list.Length];
        for (int i = 0; i < list.Length; i++)
        {
            // Convert.ToInt32 rounds doubles to the nearest even integer (2.5 gives 2), gives 0
            // for null, and throws on non-numeric text.
            result[i] = System.Convert.ToInt32(list[i]);
        }
        return result;
    }

    public static string[] Object2ListString(object obj)
    {
        object[] list = Object2ListObject(obj);
        if (list == null)
        {
            return null;
        }
        string[] result = new string[list.Length];
        for (int i = 0; i < list.Length; i++)
        {
            // Null entries stay null instead of becoming text.
            result[i] = list[i] == null ? null : list[i].ToString();
        }
        return result;
    }
}
