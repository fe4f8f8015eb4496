/*
 * Keeps the pet at a fixed offset from its target each frame and reparents it to the target's
 * parent, so both share one root.
 */
using UnityEngine;

/// <summary>
/// 游戏中的宠物, 跟在目标 (主角) 旁边.
/// </summary>
public class PetView : MonoBehaviour
{
    public Vector3 Offset = new Vector3(-15, 10, 0);
    private PetModel m_petModel;
    private Transform m_target;

    public void Init(PetModel petModel, Transform target)
    {
        m_petModel = petModel;
        m_target = target;
        transform.parent = target.parent;
    }

    void Update()
    {
        if (m_target != null)
        {
            // The offset is in world space; the default puts the pet 15 left of and 10 above the
            // target.
            transform.position = m_target.position + Offset;
        }
    }
}
