/*
 * Instantiates a player avatar's model by its ID. AvatarFactory is a lazily created singleton.
 * GetAvatarByID looks the ID up in the package model's avatar list and loads the prefab named by
 * that entry's AvatarName.
 */
using UnityEngine;

/// <summary>
/// 形象模型: 预设 Prefabs/Avatars/{AvatarName}, 有 "Avatar" 子对象和它的动画.
/// </summary>
public class AvatarFactory
{
    private static AvatarFactory m_instance;

    public static AvatarFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AvatarFactory();
            }
            return m_instance;
        }
    }

    public GameObject GetAvatarByID(int avatarID)
    {
        // The ID must be in MyPkgModel.AvatarList, because data is used without a null check.
        AvatarData data = ObjectManager.MyPkgModel.AvatarList.Find(item => item.AvatarID == avatarID);
        return Object.Instantiate(Resources.Load("Prefabs/Avatars/" + data.AvatarName)) as GameObject;
    }
}
