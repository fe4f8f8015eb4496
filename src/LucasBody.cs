/*
 * Moves the hero each frame from the speed in LucasModel. While airborne it applies gravity,
 * scaled by addition states, and adds the wind of every fan in range. It clamps x to the play
 * width and tracks the highest floor reached. The main camera follows upward only. When the hero
 * first drops below the bottom of the camera's view, the body raises EventStruggle once. A fall
 * start is reported when the vertical speed turns from positive to zero or below.
 */
using UnityEngine;

/// <summary>
/// 主角的身体: 每帧按模型的速度, 重力和电扇的风移动; 开始下落时发出 EventDropBegin, 爬过的层数写进 PosLevel (挣扎时不算);
/// 相机跟着向上, 掉出屏幕时发出 EventStruggle.
/// </summary>
public class LucasBody : MonoBehaviour
{
    /// <summary>
    /// 一层的高度.
    /// </summary>
    public const float FloorHeight = 100;
    /// <summary>
    /// 左右能到的范围.
    /// </summary>
    public const float HalfWidth = 300;
    /// <summary>
    /// 站在上面的平台, 没有为 null (MyCollider 设置).
    /// </summary>
    public PhyItemView Ground;
    /// <summary>
    /// Recorded before the moving checks, so while stopped it equals the current position.
    /// </summary>
    public Vector3 PrevPosition;
    private LucasModel m_model;
    /// <summary>
    /// Whether the hero was below the view last frame; used to raise EventStruggle only on the
    /// frame it leaves.
    /// </summary>
    private bool m_isOut;

    void Awake()
    {
        m_model = ObjectManager.MyLucasModel;
    }

    void Update()
    {
        PrevPosition = transform.position;
        if (!m_model.IsMoving || m_model.Stop)
        {
            return;
        }
        float dt = Time.deltaTime;
        // Vertical speed before this frame's gravity, used below to find the start of the fall.
        float speedY = m_model.MovingSpeed.y;
        if (Ground == null)
        {
            float gravity = m_model.Gravity;
            if (m_model.IsHaveAdditionState(LucasAdditionState.SuperGravity))
            {
                // Both states together multiply: 500 becomes 500 × 1.5 × 0.3 = 225.
                gravity *= 1.5f;
            }
            if (m_model.IsHaveAdditionState(LucasAdditionState.LittleGravity))
            {
                gravity *= 0.3f;
            }
            m_model.MovingSpeed.y -= gravity * dt;
        }
        Vector3 speed = m_model.MovingSpeed;
        foreach (FanView fan in m_model.FanViews)
        {
            // Wind is added only to this frame's displacement, not stored in MovingSpeed.
            speed += fan.WindSpeed;
        }
        Vector3 pos = transform.position + speed * dt;
        pos.x = Mathf.Clamp(pos.x, -HalfWidth, HalfWidth);
        transform.position = pos;
        // Compares the model speed without wind, so wind alone cannot trigger the fall event.
        if (speedY > 0 && m_model.MovingSpeed.y <= 0)
        {
            NotifyManager.RaiseEvent(NotifyEventTypes.EventDropBegin.ToString(), null);
        }
        // For example, y = 250 is floor 2. The cast truncates toward zero, so -50 is floor 0.
        int floor = (int)(pos.y / FloorHeight);
        // Only raises the level, and not while struggling, so falling never lowers it.
        if (floor > m_model.PosLevel && m_model.State != LucasStates.Struggle)
        {
            m_model.PosLevel = floor;
        }
        Camera cam = Camera.main;
        if (cam != null)
        {
            if (pos.y > cam.transform.position.y)
            {
                // The camera never moves down.
                cam.transform.position = new Vector3(cam.transform.position.x, pos.y, cam.transform.position.z);
            }
            bool isOut = pos.y < cam.transform.position.y - cam.orthographicSize;
            // Relies on the LucasStates order: only states before Struggle trigger it.
            if (isOut && !m_isOut && m_model.State < LucasStates.Struggle)
            {
                NotifyManager.RaiseEvent(NotifyEventTypes.EventStruggle.ToString(), null);
            }
            m_isOut = isOut;
        }
    }
}
