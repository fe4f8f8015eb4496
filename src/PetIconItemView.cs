/*
 * Shows one pet's icon and in-use marker from MyData; a click asks the grid to snap to this icon.
 */
using UnityEngine;

public class PetIconItemView : MonoBehaviour {

	public PetData MyData;
	
	public UISprite MyIcon;
	
	public GameObject SelectFlag;
	
	public MyGrid Grid;
	
	public void Sedata()
	{
		if(MyData != null)
		{
			MyIcon.spriteName = MyData.IconName;
			if(MyData.IsUsing)
			{
				SelectFlag.SetActive(true);
			}
			else
			{
				SelectFlag.SetActive(false);
			}
		}
	}
	
	private void ClickOn2()
	{
		Grid.CloserObject = this.gameObject;
	}
}
