/*
 * Shows one ability skill as an icon tile. ClickMe toggles a description panel, and SetData sets
 * the icon and the marker for an upgraded or new skill. The static currentSkillID is shared by
 * every tile: clicking a tile shows its text and records its ID, and clicking the same ID again
 * hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarSkillItemView : MonoBehaviour
{
	/// <summary>
	/// Static, so all tiles read and write the same value; 0 means no description is open.
	/// </summary>
	public static int currentSkillID = 0 ;
	public UILabel DetailLable;
    public AbilitySkillData MyData;
    public GameObject DetailBackGround;
    public UISprite MySprite;
    public UISprite UpgradeSprite;
    public UILabel MyLevelUpDetail;
    public UISprite MyLevelUpDetailBackground;
    public GameObject SkillInfo;
    public Texture NewSkillTex;
    public Texture UpGradeSkillTex;

    private void ClickMe()
    {
		// A second click on the tile whose description is already open closes the panel and resets
		// the shared ID to 0.
		if(currentSkillID==MyData.SkillID)
		{
			DetailBackGround.SetActive(false);
			DetailLable.gameObject.SetActive(false);
			currentSkillID = 0 ;
			return ;
		}


        DetailBackGround.SetActive(true);
        DetailLable.gameObject.SetActive(true);
        string desc = MyData.SkillDescription;
        
        // "{0}" takes the first param as it is. "{1}" takes the second param plus "%, " and
        // MyFeverTime scaled by that percent: param "20" with MyFeverTime 10 gives "20%, 2".
        // float.Parse throws if that param is not numeric.
        if (desc.Contains("{0}"))
        {
			desc = desc.Replace("{0}", MyData.SkillParam[0]);
        }
        if (desc.Contains("{1}"))
        {
			desc = desc.Replace("{1}", MyData.SkillParam[1] +"%, " + (ObjectManager.MyLucasModel.MyFeverTime*(float.Parse(MyData.SkillParam[1])/100)).ToString());
        }

		DetailLable.text =MyData.SkillName+ ":"+ desc;
		currentSkillID = MyData.SkillID ;
    }
    /// <summary>
    /// MyData must be set before this runs. The icon is made pixel perfect and then shrunk to 90%
    /// of its native size.
    /// </summary>
    public void SetData(SkillUpgradeType type = SkillUpgradeType.None, PetData thePet = null)
    {
        
        MySprite.spriteName = MyData.IconName;
        MySprite.MakePixelPerfect();
        MySprite.transform.localScale = MySprite.transform.localScale * 0.9f;

     
        // Every case hides UpgradeSprite. Upgrade and NewSkill differ only in which texture goes
        // on the SkillInfo material.
        switch (type)
        {
            case SkillUpgradeType.None:
                UpgradeSprite.gameObject.SetActive(false);
                SkillInfo.SetActive(false);
                break;
            case SkillUpgradeType.Upgrade:
                SkillInfo.SetActive(true);
                SkillInfo.renderer.material.mainTexture = UpGradeSkillTex;
                UpgradeSprite.gameObject.SetActive(false);
                break;
            case SkillUpgradeType.NewSkill:
                SkillInfo.SetActive(true);
                SkillInfo.renderer.material.mainTexture = NewSkillTex;
                UpgradeSprite.gameObject.SetActive(false);
                break;
        }
        UpgradeSprite.MakePixelPerfect();
    }
    /// <summary>
    /// Linear search that returns the first skill with a matching SkillID, or null when none match.
    /// </summary>
    private AbilitySkillData SkillListContainsId(List<AbilitySkillData> skills, int ID)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillID == ID)
            {
                return skills[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Same search keyed on SkillType: the first match wins, and null is returned when nothing
    /// matches.
    /// </summary>
    private AbilitySkillData SkillListContainsType(List<AbilitySkillData> skills, SkillType type)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillType == type)
            {
                return skills[i];
            }
        }
        return null;
    }
}
