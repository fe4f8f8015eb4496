/// <summary>
/// 暂停 (时间停止, 显示暂停界面) 和继续.
/// </summary>
public class PauseJumpingCommand : Command
{
    public void Execute()
    {
        // timeScale 0 makes Time.deltaTime zero, which freezes frame-scaled motion such as the
        // magnet pull and NumRoll.
        UnityEngine.Time.timeScale = 0;
        // FindObjectsOfTypeAll also finds inactive objects, which FindObjectOfType skips; the
        // first one found is used.
        NoticeView notice = UnityEngine.Resources.FindObjectsOfTypeAll(typeof(NoticeView))[0] as NoticeView;
        notice.gameObject.SetActive(true);
        notice.GamePause.gameObject.SetActive(true);
    }

    public void Retrograde()
    {
        NoticeView notice = UnityEngine.Resources.FindObjectsOfTypeAll(typeof(NoticeView))[0] as NoticeView;
        notice.GamePause.gameObject.SetActive(false);
    }
}
