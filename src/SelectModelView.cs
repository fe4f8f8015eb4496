/*
 * Routes this selection screen's shop-category buttons to the matching shop page and returns to
 * the main view. It can also draw a random ad text per category from the ad config table. Each
 * shop button calls SceneManager.UIChangeToShop with its own ShopStatus and always
 * ShopPetStatus.Egg. OnEnable registers handlers once per component and calls SetData only when
 * network data is loaded and the package model exists.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
internal class PetModelItem
{
    public PetData PetData;
    public PetEggData EggData;
    public bool IsEgg;
}

public class PetItemData
{
    public GameObject IconObject;
    public PetData PetData = new PetData();
}

/// <summary>
/// 计费点界面
/// </summary>
public class SelectModelView : MonoBehaviour
{
    public GameObject LiBaoModel;

    private bool hasRegist;

    /// <summary>
    /// Gathers every ADConfigData row whose Type equals theType and returns one at random. The int
    /// overload of Random.Range excludes its upper bound, so with 3 matches the index is 0, 1 or 2.
    /// With no matches Range(0, 0) returns 0 and the indexer throws ArgumentOutOfRangeException.
    /// </summary>
    private ADConfigData GetTargetData(ADType theType)
    {
        List<ADConfigData> theTypeDatas = new List<ADConfigData>();
        CommonTools.ApplyAllItem(ConfigManager.Instance.ADDB._dataTable, item =>
        {
            if (item.Type == theType)
            {
                theTypeDatas.Add(item);
            }
        });

        return theTypeDatas[UnityEngine.Random.Range(0, theTypeDatas.Count)];
    }

    /// <summary>
    /// Each read draws again, so two reads can return different texts; the Growing and Avatar
    /// properties behave the same way.
    /// </summary>
    string PetADContent
    {
        get
        {
            ADConfigData targetData = GetTargetData(ADType.Pet);
            return targetData.Content;
        }
    }

    string GrowingADContent
    {
        get
        {
            ADConfigData targetData = GetTargetData(ADType.Growing);
            return targetData.Content;
        }
    }

    string AvatarADContent
    {
        get
        {
            ADConfigData targetData = GetTargetData(ADType.Avatar);
            return targetData.Content;
        }
    }

    private void OnEnable()
    {
        // OnEnable runs on every activation; the flag limits registration to the first one.
        if (hasRegist == false)
        {
            RegistEventHandle();
            hasRegist = true;
        }
        if (Service.HasLoadNetData && ObjectManager.MyPkgModel != null)
        {
            SetData();
        }
    }

    private void SetData()
    {
    }

    private void PetButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg);
    }

    private void AvatarButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Egg);
    }

    private void GrowingButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Growing, ShopPetStatus.Egg);
    }

    private void LiBaoButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg);
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
        if (LiBaoModel != null)
        {
            LiBaoModel.SetActive(false);
        }
    }

    private void BeginButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
    }
    private void RegistEventHandle()
    {
    }
}
