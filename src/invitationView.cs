/// <summary>
/// 邀请好友.
/// </summary>
public class invitationView : View
{
}
