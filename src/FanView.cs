/// <summary>
/// 电扇: 在它的风里时受到的推力.
/// </summary>
public class FanView : PhyItemView
{
    public UnityEngine.Vector3 WindSpeed;
}
