/*
 * Notice for a newly obtained pet. SetData fills the name, level, wrapped description and
 * split-skill text, and lights one star per quality point. It then starts a coroutine that builds
 * the pet model 0.9 s later. That model is moved to the UI layer, parented under this view and
 * scaled up. Closing the notice opens the pet egg page of the shop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 获得新的宠物界面
/// </summary>
public class GetAPetNoticeView :View 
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
    /// <summary>
    /// Line length handed to CommonTools.SwitchLine for both description labels.
    /// </summary>
    int lineWordNum = 14;
    
    public GetAPetNoticeView()
    {
    }

    public void SetData(PetData data)
    {
        PetNameLable.text = data.PetName;
        PetDetailLable.text = data.PetDetail;
        PetLevelLable.text = "LV" + data.PetLevel.ToString();
        PetDetailLable.text = CommonTools.SwitchLine(PetDetailLable.text, lineWordNum);
        StarNum(data.Quality);
        if (data.PetLevel ==0)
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
        Vector3 originalScale = PetViewFactory.Instance.ScalePetByQuality(data);
        // The factory's quality-based scale is multiplied by 15 on x and y, with z fixed at 1. For
        // example, (0.8, 0.8, z) becomes (12, 12, 1).
        thePetAvatar.transform.localScale = new Vector3(15 * originalScale.x, 15 * originalScale.y, 1);
    }

    /// <summary>
    /// 进化星设置
    /// </summary>
    /// <param name="num"></param>
    void StarNum(int num)
    {
        // Example: 4 star sprites and quality 2 shows the first two. Quality of 4 or more shows
        // all four, and 0 or less hides them all.
        for (int i = 0; i < SpriteStar.Count; i++)
        {
            if (i < num)
            { SpriteStar[i].gameObject.SetActive(true); }
            else
            { SpriteStar[i].gameObject.SetActive(false); }
        }
    }

    void  MyCloseButton()
    {
        // The notice closes first, then the shop opens on the pet egg tab.
        SceneManager.UINotice(UINoticeStatus.Close, string.Empty, string.Empty);
        SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg,false);
    }
}
