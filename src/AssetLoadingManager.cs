/*
 * Caches one texture per key in a lazily created singleton. The first AddPicLoading for a key
 * stores a blank Texture2D named with the url, and every call, repeated or not, raises
 * ActionPicLoadOK at once with that key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 网络图片 (头像): 这里不下载, 每张都是空白图片, 加载好后发出 ActionPicLoadOK.
/// </summary>
public class AssetLoadingManager
{
    private static AssetLoadingManager m_instance;
    public Dictionary<string, Texture> NetTextrueCollection = new Dictionary<string, Texture>();

    public static AssetLoadingManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AssetLoadingManager();
            }
            return m_instance;
        }
    }

    public void AddPicLoading(string key, string url)
    {
        if (!NetTextrueCollection.ContainsKey(key))
        {
            NetTextrueCollection[key] = new Texture2D() { name = url };
        }
        NotifyManager.RaiseEvent(NotifyEventTypes.ActionPicLoadOK.ToString(), new PicLoadOKArgs() { Name = key });
    }
}
