/// <summary>
/// 得到的宠物.
/// </summary>
public class GetAPetEventArgs : NotifyArgs
{
    public PetData ThePetData;
}
