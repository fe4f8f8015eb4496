/*
 * Floating pickup label: shows "+num" with the picked item's icon, for example SetText(5) shows
 * "+5".
 */
using UnityEngine;

/// <summary>
/// 捡到道具时飘出的数字.
/// </summary>
public class EffectText : MonoBehaviour
{
    public UILabel NumLabel;
    public UISprite Icon;

    public void SetText(int num)
    {
        NumLabel.text = "+" + num.ToString();
    }

    public void SetIcon(string iconName)
    {
        Icon.spriteName = iconName;
    }
}
