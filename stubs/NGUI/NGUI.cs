// Stand-in for the NGUI widgets the game's scripts call. Widgets hold their values (the host prints
// labels and sprites as the screen); buttons, checkboxes, tables and tweens do their small work.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { Left, Center }
    public Color color = Color.white;
    public Pivot pivot = Pivot.Center;
    public float alpha { get { return color.a; } set { color.a = value; } }
    public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = string.Empty;
    public int lineWidth;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
    public string text { get { return mText; } set { mText = value ?? string.Empty; } }
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
    public Vector4 clipRange;
}

/// <summary>Drag start is announced on the game's event bus under this name.</summary>
public class UIDraggablePanel : MonoBehaviour
{
    public const string StartDragEventHandler = "StartDragEventHandler";
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

/// <summary>On a click, sends functionName (with this object) to target, or to its own object.</summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;
    void OnClick()
    {
        if (enabled && !string.IsNullOrEmpty(functionName))
            (target ?? gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>A checkbox: a click toggles it and tells functionName on eventReceiver (or its own object).</summary>
public class UICheckbox : MonoBehaviour
{
    [SerializeField] bool mChecked;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public bool isChecked
    {
        get { return mChecked; }
        set
        {
            if (mChecked == value) return;
            mChecked = value;
            if (!string.IsNullOrEmpty(functionName))
                (eventReceiver ?? gameObject).SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
        }
    }
    void OnClick() { isChecked = !isChecked; }
}

public class UISlider : MonoBehaviour
{
    public float sliderValue;
}

/// <summary>Lays its active children out in a column, one cellHeight apart.</summary>
public class UITable : MonoBehaviour
{
    public bool repositionNow;
    public float cellHeight = 100;
    public void Reposition()
    {
        repositionNow = false;
        Transform[] items = transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.name).ToArray();
        for (int i = 0; i < items.Length; i++) items[i].localPosition = new Vector3(0, -i * cellHeight, items[i].localPosition.z);
    }
    void LateUpdate() { if (repositionNow) Reposition(); }
}

/// <summary>Lays its active children out in a row, one cellWidth apart.</summary>
public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
    public float cellWidth = 200;
    public void Reposition()
    {
        repositionNow = false;
        Transform[] items = transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.name).ToArray();
        for (int i = 0; i < items.Length; i++) items[i].localPosition = new Vector3(i * cellWidth, 0, items[i].localPosition.z);
    }
    void LateUpdate() { if (repositionNow) Reposition(); }
}

public class UITweener : MonoBehaviour
{
    public float duration = 0.2f;
    protected float m_factor = 1;
    protected bool m_forward = true;
    public void Play(bool forward) { m_forward = forward; m_factor = 0; enabled = true; }
    public void Reset() { m_factor = 0; Sample(); }
    protected virtual void Sample() { }
    void Update()
    {
        if (m_factor >= 1) return;
        m_factor = duration <= 0 ? 1 : Mathf.Clamp01(m_factor + Time.deltaTime / duration);
        Sample();
    }
}

/// <summary>Moves an object's local position from where it is to a target over a duration.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample() { transform.localPosition = Vector3.Lerp(from, to, m_forward ? m_factor : 1 - m_factor); }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tw = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tw.from = go.transform.localPosition;
        tw.to = pos;
        tw.duration = duration;
        tw.Play(true);
        return tw;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Sample() { transform.localScale = Vector3.Lerp(from, to, m_forward ? m_factor : 1 - m_factor); }
}
