/// <summary>
/// 选中宠物: 只有它在使用中.
/// </summary>
public class ChoosePetCommand : Command
{
    public void Execute(string petID)
    {
        foreach (PetData pet in ObjectManager.MyPkgModel.PetList)
        {
            // IDs are compared as strings; if none matches, every pet ends up not in use.
            pet.IsUsing = pet.PetID.ToString() == petID;
        }
        NotifyManager.RaiseEvent(NotifyEventTypes.EventUsePet.ToString(), null);
    }
}
