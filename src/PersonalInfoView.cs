/// <summary>
/// 好友的资料.
/// </summary>
public class PersonalInfoView : View
{
    public UILabel NameLable;
    public UILabel ScoreLable;

    public void SetData(FriendData data)
    {
        NameLable.text = data.Name;
        // "N0" adds group separators and no decimals, e.g. 1234567 as 1,234,567 in an English
        // culture.
        ScoreLable.text = data.Score.ToString("N0");
    }

    private void MyReturnButton()
    {
        SceneManager.Back();
    }
}
