/*
 * Turns horizontal mouse drags into 0.25 steps of PlayerSetting.Sensitivity between MinSensitivity
 * and MaxSensitivity, and draws the value as a bar with the knob at its end. ClickSlid arms
 * dragging, Update runs SetState while the button is held, and release disarms it. BarScale maps
 * the value to a width of 0 to 264; with Min 0.5, Max 2 and value 1.25, the width is 132.
 */
using UnityEngine;

public class SensitivityController : MonoBehaviour
{
    public GameObject SlidButton;
    public GameObject SlidBar;

    private bool m_canMove = false;
    private float m_oldX = 0.0f;
    private float m_moveValue = 0.0f;
    public float MaxSensitivity = 2;
    public float MinSensitivity = 0.5f;
    private float SensitivityBound
    {
        get
        {
            return MaxSensitivity - MinSensitivity;
        }
    }

    private Vector3 BarScale {
        get
        {
            return new Vector3((PlayerSetting.Sensitivity - MinSensitivity) / SensitivityBound * 264, SlidBar.transform.localScale.y, SlidBar.transform.localScale.z);
        }
    }

    private void SetState()
    {
        if (m_canMove)
        {
            // Drag is scaled so 302 px spans the whole range, then accumulated. At 0.2 in either
            // direction, the value moves one step and the total resets, so with a range of 1.5
            // about 41 px makes one step. A single frame gives at most one step.
            m_moveValue += (Input.mousePosition.x - m_oldX) / 302 * SensitivityBound;
            if (Mathf.Abs(m_moveValue) >= 0.2f)
            {
                PlayerSetting.Sensitivity += ((m_moveValue / Mathf.Abs(m_moveValue)) * 0.25f);
                m_moveValue = 0.0f;
            }
            PlayerSetting.Sensitivity = Mathf.Clamp(PlayerSetting.Sensitivity, MinSensitivity, MaxSensitivity);
            m_oldX = Input.mousePosition.x;
            SlidBar.transform.localScale = BarScale;
            SlidButton.transform.localPosition = SlidBar.transform.localPosition
                                        + new Vector3(SlidBar.transform.localScale.x, 0, -1);
        }
    }

    void OnEnable()
    {
        SlidBar.transform.localScale = BarScale;
        SlidButton.transform.localPosition = SlidBar.transform.localPosition
                                    +new Vector3(SlidBar.transform.localScale.x, 0, -1);
    }
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_canMove = false;

            SlidBar.transform.localScale = BarScale;
            SlidButton.transform.localPosition = SlidBar.transform.localPosition
                                    + new Vector3(SlidBar.transform.localScale.x, 0, -1);
        }
        if (Input.GetMouseButton(0))
        {
            SetState();
        }
	}


    private void ClickSlid()
    {
        m_canMove = true;
        m_oldX = Input.mousePosition.x;
        m_moveValue = 0.0f;
    }
}
