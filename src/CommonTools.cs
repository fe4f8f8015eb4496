/*
 * Static helpers used across the UI and game code. They cover applying an action to each item,
 * looking up localized text from a Resources table, setting a layer on a whole object tree, star
 * display, fixed-width line wrapping and share messages. StaticScore is the shared state: it holds
 * the last settlement score, and GetShareContext reads it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用工具.
/// </summary>
public class CommonTools
{
    /// <summary>
    /// 结算时的分数, 分享时用.
    /// </summary>
    public static float StaticScore;

    /// <summary>
    /// Filled the first time LanguageEnumToContentString is called, then reused.
    /// </summary>
    private static Dictionary<string, string> m_texts;

    public static void ApplyAllItem<T>(IEnumerable<T> items, Action<T> action)
    {
        foreach (T item in items)
        {
            action(item);
        }
    }

    /// <summary>
    /// 文字表 Resources/Config/Language: 每行 "名字=文字".
    /// </summary>
    public static string LanguageEnumToContentString(LanguageType type)
    {
        // The table is parsed only once; changes to the asset after that are not seen.
        if (m_texts == null)
        {
            m_texts = new Dictionary<string, string>();
            TextAsset asset = Resources.Load("Config/Language") as TextAsset;
            foreach (string line in asset.text.Split('\n'))
            {
                int index = line.IndexOf('=');
                // Skips lines with no '=' and lines that begin with '='.
                if (index > 0)
                {
                    // The key is trimmed. The value is everything after the first '=', with only a
                    // trailing '\r' removed, so "a=b=c" maps a to "b=c". A later duplicate key
                    // overwrites an earlier one.
                    m_texts[line.Substring(0, index).Trim()] = line.Substring(index + 1).TrimEnd('\r');
                }
            }
        }
        string text;
        // An unknown key falls back to the enum name itself.
        return m_texts.TryGetValue(type.ToString(), out text) ? text : type.ToString();
    }

    public static void ChangeGameObjectAndItsChildLayer(GameObject obj, string layerName)
    {
        obj.layer = LayerMask.NameToLayer(layerName);
        // Recurses depth-first, so every descendant gets the layer, not just direct children.
        foreach (Transform child in obj.transform)
        {
            ChangeGameObjectAndItsChildLayer(child.gameObject, layerName);
        }
    }

    /// <summary>
    /// 显示 num 颗星的底, 拥有时点亮.
    /// </summary>
    public static void StarNum(int num, GameObject[] stars, GameObject[] starsBG, bool own)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            // A star lights only when its index is below num and the item is owned.
            stars[i].SetActive(i < num && own);
        }
        for (int i = 0; i < starsBG.Length; i++)
        {
            starsBG[i].SetActive(i < num);
        }
    }

    /// <summary>
    /// 每 lineWordNum 个字换行.
    /// </summary>
    public static string SwitchLine(string text, int lineWordNum)
    {
        string result = string.Empty;
        for (int i = 0; i < text.Length; i += lineWordNum)
        {
            // For example, "abcdefg" with 3 gives "abc\ndef\ng". The last chunk takes whatever is
            // left.
            result += (i > 0 ? "\n" : string.Empty) + text.Substring(i, Math.Min(lineWordNum, text.Length - i));
        }
        return result;
    }

    public static string GetShareContext(ShareType type)
    {
        switch (type)
        {
            case ShareType.BeFirst:
                return "我在好友排行榜上拿到了第一名，快来挑战我吧！";
            case ShareType.RankChange:
                return "我在好友排行榜上超过了好友，快来挑战我吧！";
            default:
                // StaticScore is truncated toward zero, so 99.7 shows as 99.
                return "我这次得了" + ((int)StaticScore).ToString() + "分，快来挑战我吧！";
        }
    }
}
