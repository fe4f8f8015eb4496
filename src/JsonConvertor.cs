/*
 * Converts between JSON text and loose objects using LitJson's token reader and writer. Read walks
 * the tokens recursively, building a Hashtable for each object, an ArrayList for each array and a
 * boxed value otherwise. Json2Object then casts that tree to T, with special handling for
 * Dictionary<string, string> and int[]. Write walks an object recursively, mapping dictionaries to
 * JSON objects and other enumerables to arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;

/// <summary>
/// JSON 和对象互转: 对象读成 Hashtable, 数组读成 ArrayList (可以用单引号).
/// </summary>
public class JsonConvertor<T>
{
    public static string Object2Json(T obj)
    {
        JsonWriter writer = new JsonWriter();
        Write(writer, obj);
        return writer.ToString();
    }

    public static T Json2Object(string json)
    {
        JsonReader reader = new JsonReader(json);
        reader.AllowSingleQuotedStrings = true;
        // Moves to the first token, which Read expects to be current.
        reader.Read();
        object value = Read(reader);
        Type type = typeof(T);
        if (type == typeof(Dictionary<string, string>))
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // The top-level JSON value must be an object here; each value becomes its ToString(),
            // and null stays null.
            foreach (DictionaryEntry entry in (Hashtable)value)
            {
                dic[entry.Key.ToString()] = entry.Value == null ? null : entry.Value.ToString();
            }
            return (T)(object)dic;
        }
        if (type == typeof(int[]))
        {
            return (T)(object)ObjectConvertor<object>.Object2ListInt(value);
        }
        // Any other T must match what Read built (Hashtable, ArrayList or the scalar's boxed
        // type), or the cast throws.
        return (T)value;
    }

    private static object Read(JsonReader reader)
    {
        switch (reader.Token)
        {
            case JsonToken.ObjectStart:
                Hashtable table = new Hashtable();
                // The loop ends at the first token that is not a property name, which is
                // ObjectEnd.
                while (reader.Read() && reader.Token == JsonToken.PropertyName)
                {
                    string key = (string)reader.Value;
                    // Moves onto the value token before recursing.
                    reader.Read();
                    table[key] = Read(reader);
                }
                return table;
            case JsonToken.ArrayStart:
                ArrayList list = new ArrayList();
                // Each element token is already current when Read is called on it.
                while (reader.Read() && reader.Token != JsonToken.ArrayEnd)
                {
                    list.Add(Read(reader));
                }
                return list;
            case JsonToken.Null:
                return null;
            default:
                // Numbers, strings and booleans come back as LitJson boxes them.
                return reader.Value;
        }
    }

    private static void Write(JsonWriter writer, object obj)
    {
        if (obj == null)
        {
            writer.Write(null);
        }
        else if (obj is string)
        {
            writer.Write((string)obj);
        }
        else if (obj is bool)
        {
            writer.Write((bool)obj);
        }
        else if (obj is int || obj is short || obj is byte)
        {
            writer.Write(Convert.ToInt32(obj));
        }
        else if (obj is long)
        {
            writer.Write((long)obj);
        }
        else if (obj is float || obj is double || obj is decimal)
        {
            writer.Write(Convert.ToDouble(obj));
        }
        else if (obj is IDictionary)
        {
            writer.WriteObjectStart();
            foreach (DictionaryEntry entry in (IDictionary)obj)
            {
                writer.WritePropertyName(entry.Key.ToString());
                Write(writer, entry.Value);
            }
            writer.WriteObjectEnd();
        }
        else if (obj is IEnumerable)
        {
            // For example, List<int>{3, 5} becomes [3,5].
            writer.WriteArrayStart();
            foreach (object item in (IEnumerable)obj)
            {
                Write(writer, item);
            }
            writer.WriteArrayEnd();
        }
        else
        {
            // Any other type is written as its ToString() in a JSON string.
            writer.Write(obj.ToString());
        }
    }
}
