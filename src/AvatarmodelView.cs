/*
 * Avatar selection screen that pages through the avatar list from MyPkgModel. For the current
 * entry it spawns a 3D model and sets the name, the price or select button, the skill labels and
 * the score bonus. OnEnable registers event handlers once and captures the list once net data has
 * loaded, then redraws through SetData. Swipes in Update and the arrow buttons move
 * CurrentAvatarIndex and call SetData, which destroys the previous model before building the next.
 * MyBuyButton sends select or buy requests, and the resulting ActionUseAvatar and ActionBuyItem
 * events come back through UseAvatarEvent to redraw. CrtAvatarTrf always belongs to the model held
 * in CurrenAvatar.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AvatarmodelView : View
{
    public UILabel AvatarName;
    public UILabel AvatarDetailLable;
    public GameObject ArrowsGroup;
    public GameObject PriceGroup;
    public GameObject SelectGroup;
    public GameObject SkillDetailModel;
    public GameObject DetailBackGround;
    public UISprite SelectButtonBackgroundSprite;
    public GameObject Skill1;
    public GameObject skill2;
    public GameObject ScoreAdd;
    public GameObject LeftSelectButton;
    public GameObject RightSelectButton;
    public UISprite TipSprite;
    public GameObject libao_btn;
    private List<GameObject> AbilitySkillItems = new List<GameObject>();

    /// <summary>
    /// Assigned once from MyPkgModel.AvatarList. Until then it is null, and CurrentData,
    /// CheckAvalable and ShowSelectButton all need it.
    /// </summary>
    private List<AvatarData> TheAvatarList;

    private GameObject CurrenAvatar;

    private Transform CrtAvatarTrf;
    private bool m_hasRigist = false;
    /// <summary>
    /// Indexes the list directly, so it throws when the list is null or empty, or when
    /// CurrentAvatarIndex is out of range.
    /// </summary>
    public AvatarData CurrentData
    {
        get { return TheAvatarList[CurrentAvatarIndex]; }
    }

    private bool m_hasInitShopData = false;

    void OnEnable()
    {
        if (!m_hasRigist)
        {
            RigistEventHandllers();
            m_hasRigist = true;
        }
        if (Service.HasLoadNetData)
        {
            if (!m_hasInitShopData)
            {
                // Assigned only on the first enable after net data exists; later enables reuse the
                // stored list.
                TheAvatarList = ObjectManager.MyPkgModel.AvatarList;
                m_hasInitShopData = true;
            }
            SetData();
        }


        // Before net data loads TheAvatarList is still null, and the arrows wait for it.
        if (TheAvatarList != null)
        {
            ShowSelectButton();
        }

        // 提示
        if (showSkillLevelUpTip())
        {
            TipSprite.enabled = true;
        }
        else
        {
            TipSprite.enabled = false;
        }

        //是否显示礼包按钮
        if (FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") != -1)
        {
            libao_btn.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the LiBao shop with the same product id that MyBuyButton uses for avatar 4001102.
    /// </summary>
    void Btn_OnLiBao()
    {
        LiBaoShop.CurLiBao = "com.ellelin.jump.manGift";
        SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg);
    }
    /// <summary>
    /// The index is not reset in OnEnable, so reopening the screen returns to the last avatar
    /// viewed.
    /// </summary>
    int CurrentAvatarIndex = 0;
    float m_mouseStartX;
    /// <summary>
    /// A release more than 150 px from the press point counts as a swipe. Pressing at x=400 and
    /// releasing at x=600 gives +200, which calls SelectLeftItemButton to go to the previous
    /// avatar; a leftward swipe goes to the next one. Smaller moves do nothing.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_mouseStartX = Input.mousePosition.x;
        }
        if (Input.GetMouseButton(0))
        {
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (Input.mousePosition.x - m_mouseStartX > 150f)
            {
                SelectLeftItemButton();
            }
            else if (Input.mousePosition.x - m_mouseStartX < -150f)
            {
                SelectRightItemButton();
            }
            else
            {
            }
            // Every release puts the model back at x 0, keeping its y and z.
            if (CurrenAvatar != null)
            {
                CurrenAvatar.transform.localPosition = new Vector3(0, CurrenAvatar.transform.localPosition.y, CurrenAvatar.transform.localPosition.z);
            }

        }
        // Whenever no clip is playing, a number from 0 to 9 picks the next idle clip. For avatar
        // 4001001, 1–3 play Show (30%), 4 plays Stand3, 5–6 play Stand2, and 0, 7, 8 and 9 play
        // Stand1 (40%). Every other avatar gets Show 20%, Stand2 20% and Stand1 60%.
        if (CurrenAvatar != null && !CrtAvatarTrf.animation.isPlaying)
        {
            int theRandom = Random.Range(0, 10);
            if (CurrentData.AvatarID == 4001001)
            {
                switch (theRandom)
                {
                    case 1:
                        CrtAvatarTrf.animation.Play("Show");
                        break;
                    case 2:
                        CrtAvatarTrf.animation.Play("Show");
                        break;
                    case 3:
                        CrtAvatarTrf.animation.Play("Show");
                        break;
                    case 4:
                        CrtAvatarTrf.animation.Play("Stand3");
                        break;
                    case 5:
                        CrtAvatarTrf.animation.Play("Stand2");
                        break;
                    case 6:
                        CrtAvatarTrf.animation.Play("Stand2");
                        break;
                    default:
                        CrtAvatarTrf.animation.Play("Stand1");
                        break;
                }
            }
			else 
			{
				switch (theRandom)
				{
				case 1:
					CrtAvatarTrf.animation.Play("Show");
					break;
				case 2:
					CrtAvatarTrf.animation.Play("Show");
					break;
				case 3:
					CrtAvatarTrf.animation.Play("Stand2");
					break;
				case 4:
					CrtAvatarTrf.animation.Play("Stand2");
					break;
				default:
					CrtAvatarTrf.animation.Play("Stand1");
					break;
				}
			}

        }
    }

    /// <summary>
    /// Entries with SkillID 0 are dropped. Both labels are hidden first, so zero real skills, or
    /// more than two, leave both hidden. One skill is centred at x -60; two sit at -204 and 87. The
    /// query is deferred, so each Count and ToArray call runs the filter again.
    /// </summary>
    private void ShowSkillItems(List<AbilitySkillData> skills)
    {

        var skills_new = from q in skills where q.SkillID != 0 select q;
        Skill1.SetActive(false);
        skill2.SetActive(false);
        if (skills_new.Count() == 1)
        {
            Skill1.SetActive(true);
            skill2.SetActive(false);
            Skill1.GetComponentInChildren<UILabel>().text = skills_new.ToArray()[0].SkillName;
            Skill1.transform.localPosition = new Vector3(-60, -875f, 0f);
        }
        else if (skills_new.Count() == 2)
        {
            Skill1.SetActive(true);
            skill2.SetActive(true);
            Skill1.GetComponentInChildren<UILabel>().text = skills_new.ToArray()[0].SkillName;
            skill2.GetComponentInChildren<UILabel>().text = skills_new.ToArray()[1].SkillName;
            Skill1.transform.localPosition = new Vector3(-204f, -875f, 0f);
            skill2.transform.localPosition = new Vector3(87, -875, 0f);
        }
       

    }

    /// <summary>
    /// The previous model is destroyed before anything else. If the index check fails, the name and
    /// detail labels keep their earlier text.
    /// </summary>
    public void SetData()
    {
        if (CurrenAvatar != null)
        {
            Destroy(CurrenAvatar);
        }
        if (CheckAvalable(CurrentAvatarIndex))
        {
            CurrenAvatar = InstanceAvatar(CurrentData.AvatarID);
            AvatarName.text = CurrentData.Name;
            AvatarDetailLable.text = CurrentData.AvatarDetail;
        }
        // The avatar detail text and its background start hidden on every redraw.
        AvatarDetailLable.gameObject.SetActive(false);
        DetailBackGround.SetActive(false);
        // There are three button states. Owned and in use shows "开始游戏" and keeps the colour and
        // sprite from an earlier redraw. Owned but unused shows "选择" with an orange outline and
        // the yellow sprite. Unowned shows the price, except avatar 4001102, which shows the
        // select group labelled "特卖礼包" instead.
        if (CurrentData.IsOwn)
        {
            PriceGroup.SetActive(false);
            SelectGroup.SetActive(true);

            if (CurrentData.IsUsing)
            {
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text = "开始游戏";
            }
            else
            {
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text = "选择";
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().effectColor = new Color(0.6392157f, 0.31764707f, 0.05490196f); //深橙色
                SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
            }
        }
        else
        {
            if (CurrentData.AvatarID != 4001102)
            {
                PriceGroup.SetActive(true);
                SelectGroup.SetActive(false);
                SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().effectColor = new Color(0.6392157f, 0.31764707f, 0.05490196f);//深橙色

                PriceGroup.transform.FindChild("lable").GetComponent<UILabel>().text = CurrentData.AvatarPrice.ToString();
            }
            else
            {
                PriceGroup.SetActive(false);
                SelectGroup.SetActive(true);
                SelectGroup.transform.FindChild("lable").GetComponent<UILabel>().text = "特卖礼包";
            }

        }
        ShowSkillItems(CurrentData.Skills);
        ShowScoreAdd(CurrentData.ScoreAdd);
        // With no model (ID 0 or none from the factory) there is nothing to animate.
        if (CurrenAvatar != null)
        {
            CrtAvatarTrf.animation.Play("Show");
        }
    }

    private void ShowScoreAdd(float scoreAdd)
    {
        if (scoreAdd <= 0)
        {
            ScoreAdd.SetActive(false);
        }
        else
        {
            ScoreAdd.SetActive(true);
            // scoreAdd is a fraction, so 0.15 shows as "+15%". Zero or a negative value hides the bonus.
            ScoreAdd.GetComponentInChildren<UILabel>().text = "+" + scoreAdd * 100 + "%";
        }
    }

    

    /// <summary>
    /// ID 0 returns null without asking the factory. A returned model must have an "Avatar" child
    /// with an Animation component, because CrtAvatarTrf is taken from it. The model is moved to
    /// the UI layer, parented to this view, and placed at (0, -810, 50) at scale 21. When the
    /// factory returns null, CrtAvatarTrf keeps the previous model's transform.
    /// </summary>
    private GameObject InstanceAvatar(int avatarID)
    {
        if (avatarID == 0)
        {
            return null;
        }
        else
        {
            GameObject ret = AvatarFactory.Instance.GetAvatarByID(avatarID);


            if (ret != null)
            {

                CrtAvatarTrf = ret.transform.FindChild("Avatar");
                CommonTools.ChangeGameObjectAndItsChildLayer(ret, "UI");
                ret.transform.parent = transform;
                ret.transform.localPosition = new Vector3(0, -810, 50);
                ret.transform.localScale = new Vector3(21, 21, 1);
                CrtAvatarTrf.animation.Play("Stand3");
            }

            return ret;
        }
    }

    /// <summary>
    /// With a non-empty list an index is valid only when 0 &lt;= index &lt; Count; for Count 3, -1
    /// and 3 fail while 2 passes. An empty list passes any index.
    /// </summary>
    bool CheckAvalable(int index)
    {
        if (TheAvatarList.Count > 0)
        {
            if (index < TheAvatarList.Count && index >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The index moves only when the target is valid, and the arrows are refreshed either way.
    /// </summary>
    void SelectLeftItemButton()
    {
        if (CheckAvalable(CurrentAvatarIndex - 1))
        {
            CurrentAvatarIndex--;
            SetData();
        }
        ShowSelectButton();
    }
    /// <summary>
    /// The left arrow hides at index 0 and the right arrow at the last index, so a single avatar
    /// hides both.
    /// </summary>
    void ShowSelectButton()
    {
        if (CurrentAvatarIndex == 0)
        {
            LeftSelectButton.SetActive(false);
        }
        else
        {
            LeftSelectButton.SetActive(true);
        }

        if (CurrentAvatarIndex == TheAvatarList.Count - 1)
        {
            RightSelectButton.SetActive(false);
        }
        else
        {
            RightSelectButton.SetActive(true);
        }
    }
    void SelectRightItemButton()
    {
        if (CheckAvalable(CurrentAvatarIndex + 1))
        {
            CurrentAvatarIndex++;
            SetData();
        }
        ShowSelectButton();
    }

    /// <summary>
    /// Checks run in a fixed order: ownership, then level, then avatar 4001102, then coins.
    /// Selecting or buying only sends a request; the view redraws when the matching event arrives
    /// in UseAvatarEvent.
    /// </summary>
    void MyBuyButton()
    {
        if (CurrentData.IsOwn)
        {
            if (!CurrentData.IsUsing)
            {
                ObjectManager.MyPkgModel.RqtSelectAvatar(CurrentData.AvatarID.ToString());
            }
            else
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
            }
        }
        else
        {
            if (CurrentData.NeedLevel > ObjectManager.MyPkgModel.Level)
            {

                // The localized message has its "{0}" replaced with the required level.
                SceneManager.ShowToast(string.Empty, CommonTools.LanguageEnumToContentString(LanguageType.BuyItemNeed_Level).Replace("{0}", CurrentData.NeedLevel.ToString()));
            }
            else
            {
                if (CurrentData.AvatarID != 4001102)
                {
                    if (CurrentData.AvatarPrice > ObjectManager.MyPkgModel.Coin)
                    {
                        // When coins are short, a two-button confirm appears, and its OK handler
                        // opens the coin shop.
                        SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(() => { SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop, UIGameOverSubStatus.Countting); }), null, "金币不足\r\n\r\n是否购买？", "购买金币", "购买");
                    }
                    else
                    {
                        ObjectManager.MyPkgModel.RqtBuyItem(CurrentData.AvatarID.ToString());
                    }
                }
                else
                {
                    LiBaoShop.CurLiBao = "com.ellelin.jump.manGift";
                    SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg);
                }
            }
        }
    }

    /// <summary>
    /// Set by callers through SetIsToReady. GoBackButton reads it and resets it, so it affects a
    /// single back press.
    /// </summary>
    private bool m_isToReady = false;
    public void SetIsToReady(bool isToReady)
    {
        m_isToReady = isToReady;
    }
    void GoBackButton()
    {
        if (m_isToReady)
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
        else
        {
            SceneManager.UIChangeToShop(ShopStatus.SelectShop, ShopPetStatus.Egg);
        }
        m_isToReady = false;
    }
    void OnHelpButton()
    {
        SceneManager.UIChangeToShop(ShopStatus.Growing,ShopPetStatus.Egg);
    }
    void UseAvatarEvent(NotifyArgs e)
    {
        // 隐藏时 (如在预览里买或选) 技能标签取不到; OnEnable 会再刷新.
        if (!gameObject.activeInHierarchy) return;
        // SetData plays Show first, and the Selected clip started next replaces it.
        SetData();
        if (CurrenAvatar != null)
        {
            CrtAvatarTrf.animation.Play("Selected");
        }
    }

    /// <summary>
    /// Select and buy events share one handler. OnEnable's m_hasRigist guard keeps this from
    /// registering twice.
    /// </summary>
    private void RigistEventHandllers()
    {
        AddEventHandler(NotifyEventTypes.ActionUseAvatar.ToString(), UseAvatarEvent);
        AddEventHandler(NotifyEventTypes.ActionBuyItem.ToString(), UseAvatarEvent);
    }

    /// <summary>
    /// Returns true as soon as one skill is below its max level. An empty SkillList returns false.
    /// </summary>
    private bool showSkillLevelUpTip()
    {
        for (int i = 0; i < ObjectManager.MyPkgModel.SkillList.Count; i++)
        {
            SkillData skill = ObjectManager.MyPkgModel.SkillList[i];
            if (skill.CurrentLevel < skill.maxLevel)
            {
                return true;
            }
        }
        return false;
    }
}
