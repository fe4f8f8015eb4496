/*
 * Gives the most recently awakened instance, with its 2D camera, through the static Instance,
 * which is null before any Awake.
 */
using UnityEngine;

/// <summary>
/// 游戏界面的根: 2D 界面的相机.
/// </summary>
public class RootPanelManager : MonoBehaviour
{
    public Camera My2DCM;
    private static RootPanelManager m_instance;

    public static RootPanelManager Instance { get { return m_instance; } }

    void Awake()
    {
        m_instance = this;
    }
}
