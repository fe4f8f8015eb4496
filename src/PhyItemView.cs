/*
 * Elements are in the static All list only while enabled; MyCollider reads that list each frame.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡中物理元素的对象.
/// </summary>
public class PhyItemView : MonoBehaviour
{
    /// <summary>
    /// 场景中显示着的物理元素.
    /// </summary>
    public static List<PhyItemView> All = new List<PhyItemView>();
    public PhyItemModel PhyItemModel;

    void OnEnable()
    {
        All.Add(this);
    }

    void OnDisable()
    {
        All.Remove(this);
    }
}
