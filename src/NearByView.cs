/// <summary>
/// 附近的人.
/// </summary>
public class NearByView : View
{
}
