using LitJson;
using UnityEngine;

/// <summary>
/// 一张配置表: Resources/Config 下的 JSON 数组.
/// </summary>
public class ConfigDB<T>
{
    public T[] _dataTable;

    public ConfigDB(string name)
    {
        TextAsset asset = Resources.Load("Config/" + name) as TextAsset;
        _dataTable = JsonMapper.ToObject<T[]>(asset.text);
    }
}
