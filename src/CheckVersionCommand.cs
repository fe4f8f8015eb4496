/// <summary>
/// 检查版本, 通过后登录 (InitService 收到 ActionCheckVersionOK).
/// </summary>
public class CheckVersionCommand : Command
{
    public void CheckVersionService()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._InitService.CheckVersionAction, PlayerSetting.Version);
    }
}
