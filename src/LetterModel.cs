/// <summary>
/// 字母道具.
/// </summary>
public class LetterModel : ItemModel
{
    public string Letter;
}
