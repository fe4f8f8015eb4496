/*
 * On enable, if exactly one pet is owned and it is unused, requests choosing that pet.
 */
using UnityEngine;

public class PetViewHandler : View
{
	public PetmodelView PetModelData;

	void OnEnable()
	{
		if(ObjectManager.MyPkgModel.PetList != null && ObjectManager.MyPkgModel.PetList.Count == 1 && !ObjectManager.MyPkgModel.PetList[0].IsUsing)
		{
			ObjectManager.MyPkgModel.RqtChoosePet(ObjectManager.MyPkgModel.PetList[0].PetID.ToString());
		}
	}
}
