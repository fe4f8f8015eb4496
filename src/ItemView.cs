/*
 * Tracks every item object currently enabled in the scene, adding it in OnEnable and removing it
 * in OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡中道具的对象.
/// </summary>
public class ItemView : MonoBehaviour
{
    /// <summary>
    /// 场景中显示着的道具.
    /// </summary>
    public static List<ItemView> All = new List<ItemView>();
    public ItemModel ItemModel;

    void OnEnable()
    {
        // Deactivation, including GOPool.Release, removes the item from All through OnDisable.
        All.Add(this);
    }

    void OnDisable()
    {
        All.Remove(this);
    }
}
