/*
 * Applies the result of opening an egg, which arrives as a response Hashtable. When "type" is 0,
 * the pet is built from "petId", added to the package, counted for the HavePet achievement and
 * announced. Any other type adds "num" pet cream. Convert.ToInt32 accepts both numeric and string
 * values.
 */
using System;
using System.Collections;

/// <summary>
/// 开蛋的结果: type 0 得到新宠物 petId, type 1 重复的宠物变成 num 个宠物精华.
/// </summary>
public class BuyPetCommand : Command
{
    public void Execute(Hashtable table)
    {
        if (Convert.ToInt32(table["type"]) == 0)
        {
            PetData pet = PackageFactory.GetPetData(Convert.ToInt32(table["petId"]), 1);
            ObjectManager.MyPkgModel.AddPet(pet);
            // Passes the total pet count after the add, not an increment.
            ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HavePet, ObjectManager.MyPkgModel.PetList.Count);
            NotifyManager.RaiseEvent(NotifyEventTypes.ActionGetAPet.ToString(), new GetAPetEventArgs() { ThePetData = pet });
        }
        else
        {
            ObjectManager.MyPkgModel.AddCream(Convert.ToInt32(table["num"]));
        }
    }
}
