/*
 * Reuses inactive GameObjects per prefab. Every object the pool instantiates is recorded with its
 * source prefab in m_prefabOf. Release deactivates an object and parks it in m_free. AcquireLocal
 * then returns a parked object of the same prefab, placed at the requested position and rotation,
 * before it instantiates a new one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池: 按预设重用不用的对象.
/// </summary>
public class GOPool
{
    private static GOPool m_instance;
    private Dictionary<GameObject, GameObject> m_prefabOf = new Dictionary<GameObject, GameObject>();
    private List<GameObject> m_free = new List<GameObject>();

    public static GOPool Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GOPool();
            }
            return m_instance;
        }
    }

    public GameObject AcquireLocal(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        // The item != null check skips parked objects that have since been destroyed. The lookup
        // assumes every parked object was created by this pool.
        GameObject obj = m_free.Find(item => item != null && m_prefabOf[item] == prefab);
        if (obj == null)
        {
            obj = Object.Instantiate(prefab, position, rotation) as GameObject;
            // Only newly created objects are recorded; reused ones already have their prefab
            // entry.
            m_prefabOf[obj] = prefab;
        }
        else
        {
            m_free.Remove(obj);
            obj.transform.position = position;
            obj.transform.rotation = rotation;
        }
        return obj;
    }

    public void Release(GameObject obj)
    {
        obj.SetActive(false);
        // Releasing the same object twice parks it only once.
        if (!m_free.Contains(obj))
        {
            m_free.Add(obj);
        }
    }
}
