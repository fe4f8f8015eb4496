/*
 * Notice shown after pets merge and level up. SetData fills the name, level, wrapped description
 * and split-skill text, and lights one star per quality point. It then starts a coroutine that
 * builds the pet model 0.9 s later under this view on the UI layer. Closing the notice opens the
 * pet egg page of the shop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 合并宠物更新界面UI
/// </summary>
public class PetLevelUpNoticeView :MonoBehaviour
{

    #region AssemblyUI
    public UILabel PetNameLable;
    public UILabel PetDetailLable;
    public UILabel PetSplitSkillDetailLable;
    public UILabel PetLevelLable;
    public List<UISprite> SpriteStar;
    public GameObject thePetAvatar;
    public UISprite PetSkillSprite;
    public UISprite PetSplitSkillSprite;
    #endregion
    int lineWordNum = 14;

    public PetLevelUpNoticeView()
    {
    }

    public void SetData(PetData data)
    {
        PetNameLable.text = data.PetName;
        PetDetailLable.text = data.PetDetail;
        PetLevelLable.text = "LV" + data.PetLevel.ToString();
        PetDetailLable.text = CommonTools.SwitchLine(PetDetailLable.text, lineWordNum);
        StarNum(data.Quality);
        // Level 0 gets the "off" skill icon; the skill text is the same in both branches.
        if (data.PetLevel == 0)
        {
            PetSplitSkillSprite.spriteName = "icon_cw_fsjn_off";
            PetSplitSkillDetailLable.text = data.SkillDetail;
        }
        else
        {
            PetSplitSkillSprite.spriteName = "icon_cw_fsjn";
            PetSplitSkillDetailLable.text = data.SkillDetail;
        }
        PetSplitSkillDetailLable.text = CommonTools.SwitchLine(PetSplitSkillDetailLable.text, lineWordNum);
        // Each call starts its own coroutine, and thePetAvatar ends up pointing at the model built
        // last.
        StartCoroutine(InitPet(data));
    }

    IEnumerator InitPet(PetData data)//延迟加载
    {
        yield return new WaitForSeconds(0.9f);
        thePetAvatar = PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(data));
        CommonTools.ChangeGameObjectAndItsChildLayer(thePetAvatar, "UI");
        thePetAvatar.transform.parent = transform;
        thePetAvatar.transform.localPosition = new Vector3(0, 25, -1);
        // Scale is taken from the freshly created model rather than from the factory's quality
        // scale. For example, (1, 1, 1) becomes (15, 15, 1).
        Vector3 originalScale = thePetAvatar.transform.localScale;
        thePetAvatar.transform.localScale = new Vector3(15 * originalScale.x, 15 * originalScale.y, 1);
    }

    /// <summary>
    /// 进化星设置
    /// </summary>
    /// <param name="num"></param>
	void StarNum(int num)
	{
		// Example: 5 star sprites and quality 3 shows the first three and hides the last two.
		for(int i=0;i<SpriteStar.Count;i++)
		{
			if(i<num)
			{SpriteStar[i].gameObject.SetActive(true);}
			else
			{SpriteStar[i].gameObject.SetActive(false);}
		}
	}
	
	void MyCloseButton ()
	{
		// The notice closes first, then the shop opens on the pet egg tab.
		SceneManager.UINotice(UINoticeStatus.Close, string.Empty,string.Empty);
        SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg,false);
	}
    
}
