/*
 * Runs the pet and egg screen. On the first enable after network data has loaded, it builds three
 * lists from the package model: TheItemList holds pets and eggs together, ThePetList holds pets
 * with their grid icons, and TheEggList holds eggs. It sorts all three by descending ID and points
 * CurrentPetIndex at the in-use pet. SetEggViewData and SetPetViewData switch between egg mode and
 * pet mode by toggling the same shared UI objects, rebuilding the 3D avatar and the skill rows.
 * BuyButton and PetLeveUp send requests to the model. The results come back through handlers
 * registered once in RigistEventHandllers, which either play the egg-break and get-a-pet sequence
 * or refresh the pet page. Update turns horizontal swipes into egg navigation, but only after
 * EggClick has armed it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PetmodelView : View
{
    /// <summary>
    /// Pets and eggs in one list, indexed by CurrentIndex and read by SetData and CheckIsEgg.
    /// SortListByID orders it by one descending key: EggID for eggs and PetID for pets.
    /// </summary>
    private List<PetModelItem> TheItemList;

    /// <summary>
    /// One entry per catalog pet, each paired with its grid icon object. After sorting it is in
    /// descending PetID order, and CurrentPetIndex indexes into it.
    /// </summary>
    public List<PetItemData> ThePetList;

    /// <summary>
    /// Position in the sorted ThePetList. OnEnable sets it to the in-use pet and SetViewToTargetPet
    /// sets it to a given pet.
    /// </summary>
    public int CurrentPetIndex = 0;

    /// <summary>
    /// Skill row objects made by the last CreateSkillItems call. Each call destroys and clears them
    /// first, so rows never accumulate across page changes.
    /// </summary>
    List<GameObject> TheSkillItemList = new List<GameObject>();

    /// <summary>
    /// Eggs offered for purchase, sorted by descending EggID. It stays null until OnEnable runs
    /// with network data loaded.
    /// </summary>
    private List<PetEggData> TheEggList;

    /// <summary>
    /// Index into TheEggList. SelectLeftItemButton and SelectRightItemButton keep it within the
    /// list; BuyEggAgain sets it straight from m_lastTimeBuyEgg.
    /// </summary>
    private int CurrentEggIndex = 0;

    [HideInInspector]
    public FromPage fromPage;

    /// <summary>
    /// Null while ThePetList is unbuilt or empty. Many callers dereference the result directly, so
    /// they depend on OnEnable having filled the list.
    /// </summary>
    private PetData m_currentPetData
    {
        get
        {
            if (ThePetList != null && ThePetList.Count > 0)
            {
                return ThePetList[CurrentPetIndex].PetData;
            }
            else
            {
                return null;
            }
        }
    }

    private int CurrentIndex = 0;

    /// <summary>
    /// Checks only that the list exists, not its size, so CurrentEggIndex must already point inside
    /// TheEggList.
    /// </summary>
    private PetEggData m_currentEggData
    {
        get
        {
            if (TheEggList != null)
            {
                return TheEggList[CurrentEggIndex];
            }
            else
                return null;
        }
    }

    /// <summary>
    /// Current entry of the mixed pet/egg list, used only by SetData.
    /// </summary>
    private PetModelItem m_currentData
    {
        get
        {
            if (TheItemList != null)
            {
                return TheItemList[CurrentIndex];
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>
    /// Shown when an egg purchase request is sent. It is hidden again at the end of GetPet, 1.5
    /// seconds after the item event, and once when handlers are first registered.
    /// </summary>
    public GameObject BreakPanel;

    /// <summary>
    /// Guards RigistEventHandllers so repeated enables do not register the handlers twice.
    /// </summary>
    private bool m_hasRigist = false;

    /// <summary>
    /// Set once the lists are built. Later changes arrive through PetListChange instead of a
    /// rebuild.
    /// </summary>
    private bool m_hasInitShopData = false;

    /// <summary>
    /// The 3D pet model on the pet page. Each view setter destroys the old one before creating
    /// another, and Update recentres its x after a swipe.
    /// </summary>
    GameObject PetAvatarObject;

    GameObject GetAPetAvatarObject;

    GameObject PetSynthesisSucessObject;

    public GameObject[] Stars;

    public GameObject[] GetAPetStars;

    public GameObject[] GetNewPetStars;

    public GameObject[] StarsBG;

    public GameObject[] GetAPetStarsBG;

    public GameObject[] GetNewPetStarsBG;

    public UISprite PetLevelUpLowSprite;

    public UISprite PetLevelUpHightSprite;

    public UISprite PetLevelUpNormalSprite;

    public MyGrid MyPetGrid;

    public UILabel PetLevelUpNameLable;

    public GameObject PetLevelUpAnimation;

    public GameObject[] PetLevelUpStars;

    public GameObject[] PetLevelUpStarsBG;

    public GameObject PetLevelUpHideGroup;

    public UISprite PetLevelSprite;

    public UISprite GetNewPetLevelSprite;

    public UISprite GetAPetPetLevelSprite;

    public GameObject PetShadow;

    public GameObject LeveUpEffect;

    public UILabel PetNameLable;

    public UILabel GetAPetPetNameLable;

    public UILabel GetNewPetPetNameLable;

    public GameObject GetAPetAnimation;

    public GameObject GetAPetHideGroup;

    public GameObject libao_btn;



    //底部的按钮状态
    public UILabel PetSelectLable;
    public UILabel EggPriceLable;
    public UILabel EggNameLable;
    public UILabel EggDesLable;
    public UISprite SelectButtonBackgroundSprite;
    public UILabel LeveUpCreamCount;
    public UIButton LeveUpButton;

    public UILabel DetailLable;

    public GameObject DetailBackGround;

    //那个动画
    public GameObject EggObject;

    public GameObject PetGroupObject;

    public GameObject PriceObject;

    public GameObject GetAPetGroupObject;

    //普通的那个动画
    GameObject GetAPetAvatar;

    public GameObject PetsNormalGroupObject;

    public GameObject PetsSkillGroupObject;

    public AnimationClip SmallPetAni = null;

    public GameObject PetAnimationRoot;

    public GameObject LeftRightButtonGroupObject;

    public GameObject GetPetAnimation;

    public GameObject PetsSynthesisAnimation;
    public Texture GoldEggTexture;
    public Texture NormalEggTexture;

    public GameObject TheGetPetLight;

    public GameObject TheLevelUpLight;


    /// <summary>
    /// The help button sprite is picked every frame from the page state. Egg mode is PetGroupObject
    /// inactive; pet mode with m_isToReady set gets its own sprite, and any other pet mode gets a
    /// third.
    /// </summary>
    private void Update()
    {
        if (!PetGroupObject.activeSelf)
            Help_EggButtonSpring.spriteName = "btn_selectPet";
        else if (m_isToReady)
            Help_EggButtonSpring.spriteName = "btn_chuizi";
        else
            Help_EggButtonSpring.spriteName = "icon_wenhao";
        // Swipes are read only after EggClick sets CanMove. Pressing records the start x;
        // releasing more than 150 pixels to the right goes to the previous egg and more than 150
        // to the left goes to the next. For example, a press at x=400 and release at 600 is +200,
        // which calls SelectLeftItemButton. Anything between -150 and 150 does nothing.
        if (CanMove)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_mouseStartX = Input.mousePosition.x;
            }
           
            if (Input.GetMouseButtonUp(0))
            {
                if(Input.mousePosition.x-m_mouseStartX>150)
                {
                    SelectLeftItemButton();
                }
                else if(Input.mousePosition.x - m_mouseStartX < -150)
                {
                    SelectRightItemButton();
                }

                if(PetAvatarObject != null)
                    PetAvatarObject.transform.localPosition = new Vector3(0f, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
                // Cleared on every release, so each swipe needs another EggClick first.
                CanMove = false;
            }
                
        }
    }
    /// <summary>
    /// Hides the left arrow at the first egg and the right arrow at the last. With a single egg,
    /// both arrows are hidden.
    /// </summary>
    private void ShowSelectButton()
    {
        if(CurrentEggIndex==0)
        {
            LeftSelectButton.SetActive(false);
        }
        else
        {
            LeftSelectButton.SetActive(true);
        }
        if(CurrentEggIndex== TheEggList.Count-1)
        {
            RightSelectButton.SetActive(false);

        }
        else
        {
            RightSelectButton.SetActive(true);

        }
    }

    /// <summary>
    /// Pet from the last get-a-pet event. CheckPetDataSynthesisButton and CheckPetDataButton read
    /// it.
    /// </summary>
    private PetData TheGetPetData;

    /// <summary>
    /// Only GetPet writes this, and it sets it to false. CheckPetDataButton changes to the shop
    /// only while it is false.
    /// </summary>
    private bool isPetLevelUp;

    /// <summary>
    /// Detail panel state: 0 means hidden, 1 means the pet detail is shown, and 2 means the skill
    /// detail is shown.
    /// </summary>
    private int DetailStatus;

    /// <summary>
    /// Stores the gift package key and opens the shop on its gift page.
    /// </summary>
    private void Btn_OnLiBao()
    {
        LiBaoShop.CurLiBao = "com.ellelin.jump.playGift";
        SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg);
    }

    private void OnEnable()
    {
        // Read again on every enable. CreateSkillItems uses it to decide whether one specific
        // unowned pet keeps its select button.
        haslb = LiBaoShop.xnlb_active;

        if (!m_hasRigist)
        {
            RigistEventHandllers();
            BreakPanel.SetActive(false);
            m_hasRigist = true;
        }

        libao_btn.SetActive(false);
        if (FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") != -1)
        {
            libao_btn.SetActive(false);
        }
        // Built only once, and only after network data has loaded. An enable before that leaves
        // the lists null, so m_currentPetData returns null and the next enable tries again.
        if (Service.HasLoadNetData && (!m_hasInitShopData))
        {
            TheItemList = new List<PetModelItem>();
            ThePetList = new List<PetItemData>();
            TheEggList = new List<PetEggData>();
            // Maps each owned pet's PetID to its index in the owned PetList. Dictionary.Add throws
            // if two owned pets share a PetID.
            Dictionary<int, int> useableIndexDic = new Dictionary<int, int>();
            for (int i = 0; i < ObjectManager.MyPkgModel.PetList.Count; i++)
            {
                int key = ObjectManager.MyPkgModel.PetList[i].PetID;
                useableIndexDic.Add(key,i);
            }
            List<PetData> petlist = ObjectManager.MyPkgModel.allPetDatas;
            // Walks the full catalog and uses the owned instance where one exists, so the shown
            // level and state are the player's. The own flag is written onto whichever instance is
            // used, including catalog objects.
            for (int i = 0; i < petlist.Count; i++)
            {
                
                PetData usepet;
                if (useableIndexDic.ContainsKey(petlist[i].PetID))
                {
                    int ownedIndex = useableIndexDic[petlist[i].PetID];
                    usepet = ObjectManager.MyPkgModel.PetList[ownedIndex];
                    usepet.own = true;
                }
                else
                {
                    usepet = petlist[i];
                    usepet.own = false;
                }
                CreateAPetItem(usepet);
            }
            for (int i = 0; i < ObjectManager.MyPkgModel.PetEggList.Count; i++)
            {
                CreateAPetEggItem(ObjectManager.MyPkgModel.PetEggList[i]);
            }
            // Sorted before the in-use search, so CurrentPetIndex refers to sorted positions.
            SortListByID();

            // No break in the loop, so the last in-use pet wins. If no pet is in use,
            // CurrentPetIndex keeps its previous value, which starts at 0.
            for (int i = 0; i < ThePetList.Count; i++)
            {
                if (ThePetList[i].PetData.IsUsing)
                {
                    CurrentPetIndex = i;
                }
            }
            m_hasInitShopData = true;
        }
        // Runs on every enable once TheEggList is built (network data loaded).
        if (TheEggList != null)
        {
            ShowSelectButton();
        }
    }
    /// <summary>
    /// With newadd false, this creates both the model item and the grid icon. With newadd true, it
    /// puts the player's pet in every matching entry, marks it owned and hides its locked overlay.
    /// </summary>
    private void CreateAPetItem(PetData data,bool newadd=false)
    {
        // Creates the model entry and a grid icon. The icon is named from the petNum counter in
        // creation order, parented under MyPetGrid, and has its scale reset to one after
        // reparenting.
        if (!newadd)
        {
            PetModelItem newpet = new PetModelItem();
            PetItemData petitem = new PetItemData();
            newpet.IsEgg = false;
            newpet.PetData = data;
            TheItemList.Add(newpet);


            petitem.PetData = data;
            petitem.IconObject = (GameObject)Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/PetIconItem"));
            petitem.IconObject.name = (petNum++).ToString();
            petitem.IconObject.transform.parent = MyPetGrid.transform;
            petitem.IconObject.transform.localScale =Vector3.one;
            petitem.IconObject.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = petitem.PetData.IconName;
            petitem.IconObject.transform.FindChild("Icon1").GetComponent<UISprite>().spriteName = petitem.PetData.IconName;
            // Icon1 is the locked overlay, shown only for pets the player does not own.
            if (data.own == true)
                petitem.IconObject.transform.FindChild("Icon1").gameObject.SetActive(false);
            // Icon clicks are sent to the grid object, and the icon's view keeps a reference back
            // to the grid.
            petitem.IconObject.GetComponent<UIButtonMessage>().target = MyPetGrid.gameObject;
            petitem.IconObject.GetComponent<PetIconItemView>().Grid = MyPetGrid;
            ThePetList.Add(petitem);

        }
        else
        {
            // Adds no new entry or icon. Every entry with a matching PetID gets the new data and
            // loses its overlay, so a pet absent from the catalog changes nothing.
            for (int i = 0; i < ThePetList.Count; i++)
            {
                if(data.PetID == ThePetList[i].PetData.PetID)
                {
                    ThePetList[i].PetData = data;
                    ThePetList[i].IconObject.transform.FindChild("Icon1").gameObject.SetActive(false);
                    ThePetList[i].PetData.own = true;
                }
            }
        }
        
        
    }

    /// <summary>
    /// Each egg goes into both TheItemList and TheEggList. The two lists are sorted separately, so
    /// their positions need not match.
    /// </summary>
    private void CreateAPetEggItem(PetEggData data)
    {
        PetModelItem newpetegg = new PetModelItem ();
        newpetegg.IsEgg = true;
        newpetegg.EggData = data;
        TheItemList.Add(newpetegg);
        TheEggList.Add(data);
    }

    /// <summary>
    /// Three-state toggle. When hidden, it opens on the pet detail (state 1); on the pet detail it
    /// closes (state 0); on the skill detail it switches to the pet detail. It needs a current pet.
    /// </summary>
    private void PetDetailButton()
    {

        if (DetailBackGround.activeSelf)
        {
            if (DetailStatus == 1)
            {
                DetailBackGround.SetActive(false);
                DetailLable.text = string.Empty;
                DetailStatus = 0;
            }
            else if (DetailStatus == 2)
            {
                DetailLable.text = m_currentPetData.PetDetail;
                DetailStatus = 1;
            }
        }
        else
        {
            DetailBackGround.SetActive(true);
            DetailLable.text = m_currentPetData.PetDetail;


            DetailStatus = 1;
        }
    }

    /// <summary>
    /// Mirror of PetDetailButton. When hidden it opens on the skill detail (state 2), on the skill
    /// detail it closes, and on the pet detail it switches to the skill detail.
    /// </summary>
    private void SkillDetailButton()
    {
        if (DetailBackGround.activeSelf)
        {
            if (DetailStatus == 1)
            {
                DetailLable.text = m_currentPetData.SkillDetail;
                DetailStatus = 2;
            }
            else if (DetailStatus == 2)
            {
                DetailBackGround.SetActive(false);
                DetailLable.text = string.Empty;
                DetailStatus = 0;
            }
        }
        else
        {
            DetailBackGround.SetActive(true);
            DetailLable.text = m_currentPetData.SkillDetail;
            DetailStatus = 2;
        }
    }

    /// <summary>
    /// Linear scan that returns false for an empty list.
    /// </summary>
    bool SkillListContainsId(List<AbilitySkillData> skills, int ID)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillID == ID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Linear scan by skill type that returns false for an empty list.
    /// </summary>
    bool SkillListContainsType(List<AbilitySkillData> skills, SkillType type)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            if (skills[i].SkillType == type)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Screen x where the mouse was pressed, compared on release in Update.
    /// </summary>
    float m_mouseStartX = 0f;

    public GameObject LeftSelectButton;
    public GameObject RightSelectButton;

    public UIButtonMessage bmsg;
    public UIButton bcolor;
    public UILabel choose_label;
    public UISprite btn_huise;

    private bool haslb;

    /// <summary>
    /// Counter for icon names that is never reset, so names run 0, 1, 2 in catalog order from
    /// before the sort.
    /// </summary>
    private int petNum;

    private PetData m_levelUpPetData;

    /// <summary>
    /// thePet must be non-null despite its default, because it is dereferenced straight away. With
    /// no parant, rows go under PetsSkillGroupObject. Rows stack down from y=-460 at x=100 in steps
    /// of 55. For example, a pet with ExtraAdd and CloneNum both above zero gets rows at -460, then
    /// -515 and -570 for clone count and clone time.
    /// </summary>
    void CreateSkillItems(Transform parant = null, PetData thePet = null)
    {
        Transform parent;
        int startPso = -460;
        int titlex = 100;
        
        if (parant == null)
        {
            parent = PetsSkillGroupObject.transform;
        }
        else
        {
            parent = parant;
        }

        if (TheSkillItemList.Count > 0)
        {
            for (int i = 0; i < TheSkillItemList.Count; i++)
            {
                Destroy(TheSkillItemList[i]);
            }
            TheSkillItemList.Clear();
        }

        // Sets up the select button. Owned pets get it enabled. Unowned pets keep it enabled with
        // a gift label only for three specific IDs, and the third also needs haslb. Every other
        // unowned pet gets a greyed button with its message component disabled.
        if (thePet.own)
        {
            bmsg.enabled = true;
            btn_huise.gameObject.SetActive(false);
            choose_label.gameObject.SetActive(true);
        }
        else
        {
            if (thePet.PetID == 3001006 )
            {
                choose_label.text = "特卖礼包";
                bmsg.enabled = true;
                btn_huise.gameObject.SetActive(false);
                choose_label.gameObject.SetActive(true);
            }
            else if (thePet.PetID == 3001015)
            {
                choose_label.text = "特卖礼包";
                bmsg.enabled = true;
                btn_huise.gameObject.SetActive(false);
                choose_label.gameObject.SetActive(true);
            }
            else if (thePet.PetID == 3001016 && haslb == true)
            {
                choose_label.text = "特卖礼包";
                bmsg.enabled = true;
                btn_huise.gameObject.SetActive(false);
                choose_label.gameObject.SetActive(true);
            }
            else
            {
                bmsg.enabled = false;
                btn_huise.gameObject.SetActive(true);
                choose_label.gameObject.SetActive(false);
            }
        }

        // Every stat row shows the real value for an owned pet and a placeholder for an unowned
        // one, so unowned stats stay hidden.
        if (thePet.ExtraAdd > 0)
        {
            GameObject TitleItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem"));
            TitleItem.transform.parent = parent;
            TitleItem.transform.localScale = Vector3.one;
            SkillItem titleitem = TitleItem.GetComponent<SkillItem>();
            if(thePet.own)
                titleitem.SetData(new Color32(9, 95, 20, 255), new Color32(231, 240, 211, 255), "+" + thePet.ExtraAdd+"%", "icon_tongchijiacheng");
            else
                titleitem.SetData(new Color32(9, 95, 20, 255), new Color32(231, 240, 211, 255), "??", "icon_tongchijiacheng");
            TitleItem.transform.localPosition = new Vector3(titlex, startPso, 0);
            startPso -= 55;
            TheSkillItemList.Add(TitleItem);
        }

        if (thePet.FeverAdd > 0)
        {
            GameObject TitleItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem"));
            TitleItem.transform.parent = parent;
            TitleItem.transform.localScale = Vector3.one;
            SkillItem titleitem = TitleItem.GetComponent<SkillItem>();
            if(thePet.own)
                titleitem.SetData(new Color32(12, 88, 138, 255), new Color32(201, 234, 251, 255), "+" + thePet.FeverAdd + "秒", "icon_chaojijiangli");
            else
                titleitem.SetData(new Color32(12, 88, 138, 255), new Color32(201, 234, 251, 255), "??", "icon_chaojijiangli");
            TitleItem.transform.localPosition = new Vector3(titlex, startPso, 0);
            startPso -= 55;
            TheSkillItemList.Add(TitleItem);
        }

        // Clone stats take two rows, count and duration. The duration is CloneTimePct times 100;
        // for example, 0.25 is shown as 25%.
        if (thePet.CloneNum > 0)
        {
            GameObject TitleItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem"));
            TitleItem.transform.parent = parent;
            TitleItem.transform.localScale = Vector3.one;
            SkillItem titleitem = TitleItem.GetComponent<SkillItem>();
            if(thePet.own)
                titleitem.SetData(new Color32(140, 90, 19, 255), new Color32(254, 243, 215, 255), thePet.CloneNum.ToString(), "icon_fenshenshuliang");
            else
                titleitem.SetData(new Color32(140, 90, 19, 255), new Color32(254, 243, 215, 255), "??", "icon_fenshenshuliang");
            TitleItem.transform.localPosition = new Vector3(titlex, startPso, 0);
            startPso -= 55;
            TheSkillItemList.Add(TitleItem);

            TitleItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem"));
            TitleItem.transform.parent = parent;
            TitleItem.transform.localScale = Vector3.one;
            titleitem = TitleItem.GetComponent<SkillItem>();
            if(thePet.own)
            titleitem.SetData(new Color32(202, 146, 129, 255), new Color32(252, 204, 204, 255), (thePet.CloneTimePct*100)+"%", "icon_fenshenshichang");
            else
                titleitem.SetData(new Color32(202, 146, 129, 255), new Color32(252, 204, 204, 255), "??", "icon_fenshenshichang");
            TitleItem.transform.localPosition = new Vector3(titlex, startPso, 0);
            startPso -= 55;
            TheSkillItemList.Add(TitleItem);
        }

        // A non-empty Remark adds two rows: the remark text and the Interval in seconds.
        if (!String.IsNullOrEmpty(thePet.Remark))
        {
            GameObject TitleItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem"));
            TitleItem.transform.parent = parent;
            TitleItem.transform.localScale = Vector3.one;
            SkillItem titleitem = TitleItem.GetComponent<SkillItem>();
            if (thePet.own)
                titleitem.SetData(new Color32(12, 88, 138, 255), new Color32(201, 234, 251, 255), thePet.Remark, "icon_shengchanjineng");
            else
                titleitem.SetData(new Color32(12, 88, 138, 255), new Color32(201, 234, 251, 255), "??", "icon_shengchanjineng");
            TitleItem.transform.localPosition = new Vector3(titlex, startPso, 0);
            startPso -= 55;
            TheSkillItemList.Add(TitleItem);

            TitleItem = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UIPrefabs/Buttons/SkillItem"));
            TitleItem.transform.parent = parent;
            TitleItem.transform.localScale = Vector3.one;
            titleitem = TitleItem.GetComponent<SkillItem>();
            if (thePet.own)
                titleitem.SetData(new Color32(12, 88, 138, 255), new Color32(201, 234, 251, 255), (thePet.Interval )+"秒", "icon_shengchanjiange");
            else
                titleitem.SetData(new Color32(12, 88, 138, 255), new Color32(201, 234, 251, 255), "??", "icon_shengchanjiange");
            TitleItem.transform.localPosition = new Vector3(titlex, startPso, 0);
            startPso -= 55;
            TheSkillItemList.Add(TitleItem);
        }


        // Turned on even when the rows were placed under a different parent.
        PetsSkillGroupObject.SetActive(true);
    }

    /// <summary>
    /// Reads the mixed list at CurrentIndex. When CheckIsEgg reports ErrorData, because the list is
    /// empty or the index is out of range, only the common reset at the top runs.
    /// </summary>
    public void SetData()
    {
        if (PetAvatarObject != null)
        {
            PetAvatarObject.transform.localPosition = new Vector3(0f, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            Destroy(PetAvatarObject);
        }
        GetAPetGroupObject.SetActive(false);
        PetsSkillGroupObject.SetActive(true);
        PetsNormalGroupObject.SetActive(true);
        if (CheckIsEgg(CurrentIndex) == IsEggType.egg)
        {
            PetsSkillGroupObject.SetActive(false);
            UISprite pricesprite = PriceObject.transform.FindChild("icon").GetComponent<UISprite>();
            PetShadow.SetActive(false);
            EggObject.SetActive(true);
            EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(false);
            DetailBackGround.SetActive(false);
            DetailLable.text = string.Empty;
            PriceObject.SetActive(true);
            PetSelectLable.effectColor = new Color(((float)163) / 255, ((float)81) / 255, ((float)14) / 255);
            SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
            PetSelectLable.text = string.Empty;
          
            PetNameLable.text = m_currentData.EggData.PetName;
            PetLevelSprite.gameObject.SetActive(false);
            PetNameLable.transform.localPosition = new Vector3(0, PetNameLable.transform.localPosition.y, PetNameLable.transform.localPosition.z);

            // Diamond prices are shown multiplied by 40; a PetPrice of 5 is shown as 200. An RMB
            // price leaves EggPriceLable with its earlier text.
            if (m_currentData.EggData.PriceType == PriceType.Coin)
            {
                pricesprite.spriteName = "icon_jinbi";
                EggPriceLable.text = m_currentData.EggData.PetPrice.ToString();
            }
            else if (m_currentData.EggData.PriceType == PriceType.Diamond)
            {
                pricesprite.spriteName = "icon_jinbi";
                EggPriceLable.text = (m_currentData.EggData.PetPrice*40).ToString();
            }
            else if (m_currentData.EggData.PriceType == PriceType.RMB)
            {
                pricesprite.spriteName = "icon_renminbi";
            }

            pricesprite.MakePixelPerfect();
            pricesprite.transform.localScale = pricesprite.transform.localScale * 0.8f;
            // Puts the currency icon left of the price by half the text width plus 10. For
            // example, "200" (length 3) with label scale 20 gives x = -(3*20/2+10) = -40.
            pricesprite.transform.localPosition = new Vector3(-(EggPriceLable.text.Length * EggPriceLable.transform.localScale.x / 2 + 10), pricesprite.transform.localPosition.y, pricesprite.transform.localPosition.z);

            //蛋的星级显示
            for (int i = 0; i < Stars.Length; i++)
            {
                Stars[i].SetActive(false);
            }
            for (int i = 0; i < StarsBG.Length; i++)
            {
                StarsBG[i].SetActive(false);
            }
            if (m_currentData.EggData.MyType == EggType.NormalEgg)
            {
                EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = NormalEggTexture;
            }
            else
            {
                EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = GoldEggTexture;
            }

        }
        else if (CheckIsEgg(CurrentIndex) == IsEggType.pet)
        {
            PetShadow.SetActive(true);
            EggObject.SetActive(false);
            //宠物的星级显示
            CommonTools.StarNum(m_currentData.PetData.Quality, Stars,StarsBG,m_currentData.PetData.own);

            // InstancePet returns null for PetID 0, and that would throw on the next line, so a
            // displayed pet needs a non-zero ID.
            PetAvatarObject = InstancePet(m_currentData.PetData, transform);
            PetAvatarObject.transform.localPosition = new Vector3(0f, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            DetailBackGround.SetActive(false);
            DetailLable.text = string.Empty;
            DetailStatus = 0;
            if(m_currentData.PetData.own )
                PetNameLable.text = m_currentData.PetData.PetName;
            else
            {
                PetNameLable.text = "???";
            }
            // The name is shifted left to x=-36, and the level sprite is placed to its right by
            // half the name's width plus 15.
            PetNameLable.transform.localPosition = new Vector3(-36, PetNameLable.transform.localPosition.y, PetNameLable.transform.localPosition.z);

            PetLevelSprite.gameObject.SetActive(true);
            PetLevelSprite.spriteName = "icon_lv" + m_currentData.PetData.PetLevel.ToString();
            
            PetLevelSprite.transform.localPosition = PetNameLable.transform.localPosition + new Vector3(PetNameLable.text.Length * PetNameLable.transform.localScale.x * 0.5f + 15,0,0);

            if (m_currentData.PetData.IsUsing == true)
            {
                PetSelectLable.text = "已选择";
                PetSelectLable.effectColor = new Color(((float)19) / 255, ((float)108) / 255, ((float)141) / 255);
                SelectButtonBackgroundSprite.spriteName = "btn_lanseanniu";
            }
            else
            {
                PetSelectLable.text = "选择";
                PetSelectLable.effectColor = new Color(((float)163) / 255, ((float)81) / 255, ((float)14) / 255);
                SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
            }
            PriceObject.SetActive(false);

            CreateSkillItems(null, m_currentData.PetData);
        }
    }

    /// <summary>
    /// 设置蛋的界面内容
    /// </summary>
    public void SetEggViewData()
    {
        if (PetAvatarObject != null)
        {
            PetAvatarObject.transform.localPosition = new Vector3(0f, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            Destroy(PetAvatarObject);
        }
        GetAPetGroupObject.SetActive(false);
        PetsSkillGroupObject.SetActive(false);
        PetsNormalGroupObject.SetActive(true);

        UISprite pricesprite = PriceObject.transform.FindChild("icon").GetComponent<UISprite>();
        PetShadow.SetActive(false);
        EggObject.SetActive(true);
        PetGroupObject.SetActive(false);
        EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(false);
        DetailBackGround.SetActive(false);
        DetailLable.text = string.Empty;
        PriceObject.SetActive(true);
        PetSelectLable.effectColor = new Color(((float)163) / 255, ((float)81) / 255, ((float)14) / 255);
        SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
        PetSelectLable.text = string.Empty;

        EggNameLable.text = m_currentEggData.PetName;
        PetLevelSprite.gameObject.SetActive(false);
        EggNameLable.transform.localPosition = new Vector3(0, EggNameLable.transform.localPosition.y, EggNameLable.transform.localPosition.z);

        if (m_currentEggData.PriceType == PriceType.Coin)
        {
            pricesprite.spriteName = "icon_jinbi";
            EggPriceLable.text = m_currentEggData.PetPrice.ToString();
        }
        else if (m_currentEggData.PriceType == PriceType.Diamond)
        {
            pricesprite.spriteName = "icon_jinbi";
            EggPriceLable.text = (m_currentEggData.PetPrice * 40).ToString();
        }
        else if (m_currentEggData.PriceType == PriceType.RMB)
        {
            pricesprite.spriteName = "icon_renminbi";
        }

        pricesprite.MakePixelPerfect();
        pricesprite.transform.localScale = pricesprite.transform.localScale * 0.8f;
        pricesprite.transform.localPosition = new Vector3(-(EggPriceLable.text.Length * EggPriceLable.transform.localScale.x / 2 + 10), pricesprite.transform.localPosition.y, pricesprite.transform.localPosition.z);

        //蛋的星级显示
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].SetActive(false);
        }
        for (int i = 0; i < StarsBG.Length; i++)
        {
            StarsBG[i].SetActive(false);
        }
        // Arrow visibility here depends only on egg type: the normal egg shows only the left
        // arrow, other eggs only the right. SelectLeftItemButton and SelectRightItemButton call
        // ShowSelectButton afterwards, which replaces this with the index rule.
        if (m_currentEggData.MyType == EggType.NormalEgg)
        {
            EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = NormalEggTexture;
            EggDesLable.text = "砸普通彩蛋，可以获得1-3星宠物，或少量宠物精华";
            LeftSelectButton.SetActive(true);
            RightSelectButton.SetActive(false);
        }
        else
        {
            EggObject.transform.FindChild("Egg").GetComponent<UITexture>().mainTexture = GoldEggTexture;
            EggDesLable.text = "砸极品彩蛋，可以获得3-5星宠物，或大量宠物精华";
            LeftSelectButton.SetActive(false);
            RightSelectButton.SetActive(true);
        }
    }

    /// <summary>
    /// 设置宠物界面的内容（除了最顶部状态条）
    /// </summary>
    public void SetPetViewData()
    {
        int level = m_currentPetData.PetLevel;
        // Level 10 is treated as the cap, and no level-up cost is shown there. Below that,
        // consts[level - 1] is the essence price of the next level (unowned pets are level 0).
        if (level < 10 && m_currentPetData.own)
        {
            LeveUpButton.gameObject.SetActive(true);
            LeveUpCreamCount.text = m_currentPetData.consts[level - 1];
        }
        else
        {
            LeveUpButton.gameObject.SetActive(false);
        }

        if (!m_currentPetData.own)
        {
            LeveUpButton.gameObject.SetActive(false);
        }

        // The old avatar is destroyed before a new one is built, so only one model is shown at a
        // time.
        if (PetAvatarObject != null)
        {
            PetAvatarObject.transform.localPosition = new Vector3(0f, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
            Destroy(PetAvatarObject);
        }
        GetAPetGroupObject.SetActive(false);
        PetsSkillGroupObject.SetActive(true);
        PetsNormalGroupObject.SetActive(true);
        PetShadow.SetActive(true);
        EggObject.SetActive(false);
        PetGroupObject.SetActive(true);

        //宠物的星级显示
        CommonTools.StarNum(m_currentPetData.Quality, Stars,StarsBG,m_currentPetData.own);

        PetAvatarObject = InstancePet(m_currentPetData, transform);
        // On the pet page the avatar sits at x=-180 rather than centred.
        PetAvatarObject.transform.localPosition = new Vector3(-180f, PetAvatarObject.transform.localPosition.y, PetAvatarObject.transform.localPosition.z);
        DetailBackGround.SetActive(false);
        DetailLable.text = string.Empty;
        DetailStatus = 0;
        if (m_currentPetData.own)
            PetNameLable.text = m_currentPetData.PetName;
        else
        {
            PetNameLable.text = "???";
        }
        PetNameLable.transform.localPosition = new Vector3(PetNameLable.transform.localPosition.x, PetNameLable.transform.localPosition.y, PetNameLable.transform.localPosition.z);

        PetLevelSprite.gameObject.SetActive(true);
        PetLevelSprite.spriteName = "icon_lv" + m_currentPetData.PetLevel.ToString();

        PetLevelSprite.transform.localPosition = PetNameLable.transform.localPosition + new Vector3(PetNameLable.text.Length * PetNameLable.transform.localScale.x * 0.5f + 15, 0, 0);

        // The in-use case changes only the label text; the colour and background stay from
        // whatever was set before.
        if (m_currentPetData.IsUsing == true)
        {
            PetSelectLable.text = "开始游戏";
        }
        else
        {
            PetSelectLable.text = "选择";
            PetSelectLable.effectColor = new Color(((float)163) / 255, ((float)81) / 255, ((float)14) / 255);
            SelectButtonBackgroundSprite.spriteName = "btn_huangseanniu";
        }
        PriceObject.SetActive(false);

        CreateSkillItems(null, m_currentPetData);
        //更新更换的那个对勾
        for(int i=0;i<ThePetList.Count;i++)
        {
            if (ThePetList[i].PetData.IsUsing == true)
            {
                ThePetList[i].IconObject.transform.FindChild("Flag").gameObject.SetActive(true);
            }
            else
            {
                ThePetList[i].IconObject.transform.FindChild("Flag").gameObject.SetActive(false);
            }
        }
    }

    //修改模型界面到指定宠物的详细界面
    public void SetViewToTargetPet(PetData data)
    {
        CurrentPetIndex = GetIndexOfPetItems(data);
        SetPetViewData();
    }

    /// <summary>
    /// Builds the "new pet" reveal. The level sprite is always level 1. The avatar is created under
    /// GetAPetGroupObject and then moved into the hidden group, which GetAPetHideGroupOut shows
    /// once the pop animation has finished.
    /// </summary>
    public void SetGetAPetViewData(PetData data)
    {
        GetAPetHideGroup.SetActive(false);
        if (GetAPetAvatar != null)
        {
            Destroy(GetAPetAvatar);
        }
        CommonTools.StarNum(data.Quality, GetNewPetStars,GetNewPetStarsBG,data.own);
        if(data.own)
            GetNewPetPetNameLable.text = data.PetName;
        else
        {
            GetNewPetPetNameLable.text = "???";
        }
        GetNewPetLevelSprite.spriteName = "icon_lv1";
        GetNewPetLevelSprite.transform.localPosition = GetNewPetPetNameLable.transform.localPosition + new Vector3(GetNewPetPetNameLable.text.Length * GetNewPetPetNameLable.transform.localScale.x * 0.5f + 15, 0, 0);

        PetsSkillGroupObject.SetActive(true);
        GetAPetAvatar = InstancePet(data, GetAPetGroupObject.transform);
        GetAPetAvatar.transform.parent = GetAPetHideGroup.transform;
        GetAPetAvatar.transform.localPosition = new Vector3(-180f, GetAPetAvatar.transform.localPosition.y, GetAPetAvatar.transform.localPosition.z);
        PetsNormalGroupObject.SetActive(false);
        GetAPetGroupObject.SetActive(true);
        CreateSkillItems(GetAPetHideGroup.transform, data);

        // The texture is picked from m_lastTimeBuyEgg: 0 gives the golden texture and any other
        // value the normal one.
        if(m_lastTimeBuyEgg==0)
        {
            GetPetTexture.mainTexture = GetGoldenEggTextur;
        }
        else
        {
            GetPetTexture.mainTexture = GetNormalEggTexture;
        }
        TheGetPetLight.SetActive(true);
        StartCoroutine(GetAPetHideGroupOut());
    }

    public Texture GetNormalEggTexture;
    public Texture GetGoldenEggTextur;
    public UISprite Help_EggButtonSpring;

    /// <summary>
    /// Waits for the length of the "PopOuIn" clip on GetAPetAnimation before revealing the pet and
    /// turning off the light. That clip must exist there.
    /// </summary>
    IEnumerator GetAPetHideGroupOut()
    {
        AudioManager.Instance.Play(UIAudioTypes.GetPet);
        yield return new WaitForSeconds(GetAPetAnimation.animation.GetClip("PopOuIn").length);
        GetAPetHideGroup.SetActive(true);
        TheGetPetLight.SetActive(false);
    }

    /// <summary>
    /// Ignores data and only switches which groups are visible.
    /// </summary>
    public void SetPetLevelUpViewData(PetData data)
    {
        PetsSkillGroupObject.SetActive(false);
        PetsNormalGroupObject.SetActive(false);
        GetAPetGroupObject.SetActive(true);
    }


    void PetLevelUpHideGroupOut()
    {
        PetLevelUpHideGroup.SetActive(true);
        TheLevelUpLight.SetActive(false);
        PetLevelUpAnimation.SetActive(false);
    }

    /// <summary>
    /// Returns the first entry with a matching PetID, skipping null entries, and falls back to 0.
    /// </summary>
    int GetIndexOfPetItems(PetData data)
    {
        int index = 0;
        for (int i = 0; i < ThePetList.Count; i++)
        {
            if (ThePetList[i] != null && ThePetList[i].PetData.PetID == data.PetID)
            {
                index = i;
                break;
            }
        }
        return index;
    }



    void CheckPetDataSynthesisButton()
    {
        SetViewToTargetPet(TheGetPetData);
    }

    /// <summary>
    /// Does nothing without a received pet or while isPetLevelUp is set; otherwise it opens the pet
    /// shop page.
    /// </summary>
    void CheckPetDataButton()
    {
        if (TheGetPetData != null)
        {
            if (!isPetLevelUp)
            {
                SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet);
            }
        }
    }

    /// <summary>
    /// m_lastTimeBuyEgg is used directly as an egg index, so 0 selects the first sorted egg and 1
    /// the second.
    /// </summary>
    void BuyEggAgain()
    {
        CurrentEggIndex = m_lastTimeBuyEgg;

        SetEggViewData();
    }

    /// <summary>
    /// Set on purchase. It is 0 for a diamond egg or a special coin egg and 1 for the others, and
    /// it is read both as a texture choice and as an egg index.
    /// </summary>
    int m_lastTimeBuyEgg;

    /// <summary>
    /// The active group decides the mode: EggObject buys eggs and PetGroupObject selects pets.
    /// BreakPanel is shown as the request goes out and stays up until the result events hide it.
    /// </summary>
    void BuyButton()
    {
        if (EggObject.activeSelf == true)
        {
            if (m_currentEggData.PriceType == PriceType.Diamond)
            {
              // Diamond eggs are paid in coins at 40 times the price; a PetPrice of 5 needs at
              // least 200 Coin. RMB eggs have no branch, so the button does nothing for them.
              if (m_currentEggData.PetPrice*40 <= ObjectManager.MyPkgModel.Coin)
                {
                    BreakPanel.SetActive(true);
                    m_lastTimeBuyEgg = 0;
                    ObjectManager.MyPkgModel.RqtBuyPetEgg(m_currentEggData.EggID.ToString());
                }
                else
                {
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, delegate
                    {
                        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop);
                    }, null, "金币不足\r\n\r\n是否购买？", "购买金币", "购买");
                }

            }
            else if (m_currentEggData.PriceType == PriceType.Coin)
            {
                if(m_currentEggData.PetPrice<= ObjectManager.MyPkgModel.Coin)
                {
                    BreakPanel.SetActive(true);
                    m_lastTimeBuyEgg = m_currentEggData.MyType == EggType.SpecialEgg ? 0 : 1;
                    ObjectManager.MyPkgModel.RqtBuyPetEgg(m_currentEggData.EggID.ToString());
                }
                else
                {
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, delegate
                    {
                        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CoinShop);
                    }, null, "金币不足\r\n\r\n是否购买？", "购买金币", "购买");
                }
            }

        }
        else if (PetGroupObject.activeSelf == true)
        {
            //选择宠物
            if (ThePetList[CurrentPetIndex].PetData.own == false)
            {
                if (ThePetList[CurrentPetIndex].PetData.PetID == 3001006)
                {
                    LiBaoShop.CurLiBao = "com.ellelin.jump.newGift";
                    SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg);
                    return;
                }
                else if (ThePetList[CurrentPetIndex].PetData.PetID == 3001015)
                {
                    LiBaoShop.CurLiBao = "com.ellelin.jump.playGift";
                    SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg);
                    return;
                }
            }
            // IsUsing is set locally before the request is sent. Pressing again on a pet already
            // in use starts the game instead.
            if (m_currentPetData.IsUsing == false)
            {
                m_currentPetData.IsUsing = true;
                ObjectManager.MyPkgModel.RqtChoosePet(m_currentPetData.PetID.ToString());

            }
            else
            {
                //开始游戏
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
            }
        }
    }

    /// <summary>
    /// Stops at the first egg. ShowSelectButton runs even when the index did not move.
    /// </summary>
    void SelectLeftItemButton()
    {
        if (CurrentEggIndex > 0)
        {
            CurrentEggIndex--;
            SetEggViewData();
        }

        ShowSelectButton();
    }

    /// <summary>
    /// Stops at the last egg. Arrows are refreshed every time.
    /// </summary>
    void SelectRightItemButton()
    {
        if (TheEggList.Count - 1 > CurrentEggIndex)
        {
            CurrentEggIndex++;
            SetEggViewData();
        }

        ShowSelectButton();
    }

    /// <summary>
    /// Set from outside through SetIsToReady. It changes where back and help lead, and GoBackButton
    /// clears it.
    /// </summary>
    bool m_isToReady = false;

    public void SetIsToReady(bool isToReady)
    {
        m_isToReady = isToReady;
    }

    /// <summary>
    /// Restores the select button look first. In pet mode it goes back or, when m_isToReady is set,
    /// to the ready screen. In egg mode it goes back only if the page stack has entries.
    /// m_isToReady is cleared every time.
    /// </summary>
    void GoBackButton()
    {
        btn_huise.gameObject.SetActive(false);
        bmsg.enabled = true;
        if (PetGroupObject.activeSelf)
        {
            if (m_isToReady == false)
                SceneManager.Back();
            else
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
            }
        }
        else
        {
            if (SceneManager.FromPageStack != null && SceneManager.FromPageStack.Count > 0)
            {
                SceneManager.Back();
            }
        }
        m_isToReady = false;
    }

    /// <summary>
    /// m_isToReady is checked before the page state, so it sends the player to the egg shop from
    /// either page.
    /// </summary>
    void OnHelpButton()
    {
        bmsg.enabled = true;
        btn_huise.gameObject.SetActive(false);
        if (m_isToReady == true)
        {
            SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg);
        }
        else if (PetGroupObject.activeSelf == true)
        {
            SceneManager.UIChangeToHelp(HelpType.Pet, false, ShopPetStatus.Pet);
        }
        else if (EggObject.activeSelf == true)
        {
            if (ObjectManager.MyPkgModel.PetList.Count > 0)
            {
                SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Pet);
            }
            else//没有拥有的宠物
            {
                SceneManager.ShowToast(string.Empty, "您还没有宠物，请购买");
            }
        }
        else
        {
            SceneManager.UIChangeToHelp(HelpType.Pet, false, ShopPetStatus.Egg);
        }
    }

    void ChoosePetEvent(NotifyArgs e)
    {
        if (m_currentPetData != null)
        {
            SetPetViewData();
        }
    }

    /// <summary>
    /// Assumes the newly added pet is the last one in the model's PetList. It updates the existing
    /// catalog entry rather than adding one.
    /// </summary>
    void PetListChange(NotifyArgs e)
    {
        CreateAPetItem(ObjectManager.MyPkgModel.PetList[ObjectManager.MyPkgModel.PetList.Count - 1], true);
        SortListByID();
    }

    /// <summary>
    /// The cost is taken at the level before the increment. For example, level 3 deducts consts[2]
    /// and then becomes level 4. Turning the effect off and then on replays it. An in-use pet is
    /// chosen again with its new data.
    /// </summary>
    void PetLevelUpEventHandle(NotifyArgs e)
    {
        int Level = m_currentPetData.PetLevel;
        int cream = System.Int32.Parse(m_currentPetData.consts[Level - 1]);
        ObjectManager.MyPkgModel.DelCream(cream);

        m_currentPetData.PetLevel = m_currentPetData.PetLevel + 1;
        LeveUpEffect.SetActive(false);
        LeveUpEffect.SetActive(true);
        if (m_currentPetData.IsUsing)
        {
            new ChoosePetCommand().Execute(m_currentPetData.PetID.ToString());
        }
        SetPetViewData();
    }

    void GetAPetEventHandle(NotifyArgs e)
    {
        StartCoroutine(GetPet(e));
    }

    /// <summary>
    /// Break animation for 1s, a 0.5s pause, then the reveal view, then another 0.5s before the
    /// break animation and BreakPanel are hidden, about 2s in total. e must be a GetAPetEventArgs,
    /// because the as cast gives null otherwise.
    /// </summary>
    IEnumerator GetPet(NotifyArgs e)
    {
        EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(true);
        GetPetAnimation.SetActive(true);
        yield return new WaitForSeconds(1f);
        GetPetAnimation.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GetAPetEventArgs _GetAPetEventArgs = e as GetAPetEventArgs;
        TheGetPetData = _GetAPetEventArgs.ThePetData;
        SetGetAPetViewData(_GetAPetEventArgs.ThePetData);
        yield return new WaitForSeconds(0.5f);

        EggObject.transform.FindChild("EggBreakAni").gameObject.SetActive(false);
        isPetLevelUp = false;
        BreakPanel.SetActive(false);
    }

    /// <summary>
    /// PetID 0 gives null. The model is moved to the "UI" layer, placed at (0,-620,20), and scaled
    /// by 15 times the quality scale in x and y with z fixed at 1. For example, a quality scale of
    /// 1.2 gives (18,18,1).
    /// </summary>
    GameObject InstancePet(PetData data, Transform parent)
    {
        if (data.PetID == 0)
            return null;

        GameObject AvatarInstance;

        PlayerModel Model = ModelFactory.GetPetModelByData(data);

        AvatarInstance = PetViewFactory.Instance.CreatPet(Model);

        CommonTools.ChangeGameObjectAndItsChildLayer(AvatarInstance, "UI");
        AvatarInstance.transform.parent = parent;
        AvatarInstance.transform.localPosition = new Vector3(0, -620, 20);
        Vector3 scaleSize = PetViewFactory.Instance.ScalePetByQuality(data);
        AvatarInstance.transform.localScale = new Vector3(15f * scaleSize.x, 15f * scaleSize.y, 1);
        AvatarInstance.transform.localEulerAngles = Vector3.zero;
        return AvatarInstance;
    }

    /// <summary>
    /// Three bubble sorts in descending order by ID. The strict &gt; leaves equal IDs in their
    /// original order. For example, [3,7,5]: the first pass gives [7,3,5] and the second gives
    /// [7,5,3]. In TheItemList, egg IDs and pet IDs are compared against each other.
    /// </summary>
    void SortListByID()
    {
        for (int i = 0; i < TheItemList.Count; i++)
        {
            for (int j = TheItemList.Count - 1; j > i; j--)
            {
                int a;
                if (TheItemList[j].IsEgg)
                {
                    a = TheItemList[j].EggData.EggID;
                }
                else
                {
                    a = TheItemList[j].PetData.PetID;
                }
                int b;
                if (TheItemList[j - 1].IsEgg)
                {
                    b = TheItemList[j - 1].EggData.EggID;
                }
                else
                {
                    b = TheItemList[j - 1].PetData.PetID;
                }
                if (a > b)
                {
                    PetModelItem swap = TheItemList[j];
                    TheItemList[j] = TheItemList[j - 1];
                    TheItemList[j - 1] = swap;
                }
            }
        }
        for (int i = 0; i < ThePetList.Count; i++)
        {
            for (int j = ThePetList.Count - 1; j > i; j--)
            {
                if (ThePetList[j].PetData.PetID > ThePetList[j - 1].PetData.PetID)
                {
                    PetItemData swap = ThePetList[j];
                    ThePetList[j] = ThePetList[j - 1];
                    ThePetList[j - 1] = swap;
                }
            }
        }

        for (int i = 0; i < TheEggList.Count; i++)
        {
            for (int j = TheEggList.Count - 1; j > i; j--)
            {
                int a = TheEggList[j].EggID;

                int b = TheEggList[j - 1].EggID;

                if (a > b)
                {
                    PetEggData swap = TheEggList[j];
                    TheEggList[j] = TheEggList[j - 1];
                    TheEggList[j - 1] = swap;
                }
            }
        }
    }

    /// <summary>
    /// ErrorData covers both an empty list and an index outside 0..Count-1.
    /// </summary>
    IsEggType CheckIsEgg(int index)
    {
        if (TheItemList.Count > 0)
        {

            if (index < TheItemList.Count && index >= 0)
            {
                if (TheItemList[index].IsEgg == true)
                    return IsEggType.egg;
                else
                    return IsEggType.pet;
            }
            else
                return IsEggType.ErrorData;
        }
        else
            return IsEggType.ErrorData;
    }

    /// <summary>
    /// Plays the break sound and hides BreakPanel 1.5 seconds later.
    /// </summary>
    void BuyAndUseItemEvent(NotifyArgs e)
    {
        AudioManager.Instance.Play(UIAudioTypes.EggBreak);

        StartCoroutine(SetBreak());
    }

    IEnumerator SetBreak()
    {
        yield return new WaitForSeconds(1.5f);
        BreakPanel.SetActive(false);
    }

    /// <summary>
    /// Called once from OnEnable. Changes to the model's PetList go to PetListChange; the other
    /// four events go to the handlers named here.
    /// </summary>
    void RigistEventHandllers()
    {
        BindModel(ObjectManager.MyPkgModel, "PetList", this.PetListChange);
        this.AddEventHandler(NotifyEventTypes.EventUsePet.ToString(), ChoosePetEvent);
        this.AddEventHandler(NotifyEventTypes.ActionGetAPet.ToString(), GetAPetEventHandle);
        this.AddEventHandler(NotifyEventTypes.ActionPetLevelUp.ToString(), PetLevelUpEventHandle);
        this.AddEventHandler(NotifyEventTypes.ActionUseDragonFly.ToString(), BuyAndUseItemEvent);
    }

    /// <summary>
    /// consts entries are strings parsed with Int32.Parse, which throws on non-numeric text. This
    /// only checks Cream and sends the command; the deduction and level increment happen in
    /// PetLevelUpEventHandle.
    /// </summary>
    void PetLeveUp()
    {
        int Level = m_currentPetData.PetLevel;
        int cream = System.Int32.Parse(m_currentPetData.consts[Level - 1]);
        if (cream <= ObjectManager.MyPkgModel.Cream)
        {
            PetLevelUpCommand command = new PetLevelUpCommand();
            command.Execute(m_currentPetData.PetID.ToString());
        }
        else
        {
            SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, delegate
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.CreamShop);
            }, null, "宠物精华不足\r\n\r\n是否购买？", "购买精华", string.Empty);
        }
    }

    /// <summary>
    /// Turns the level-up effect off so it is not still showing when the view is enabled again.
    /// </summary>
    void OnDisable()
    {
        LeveUpEffect.SetActive(false);
    }

    /// <summary>
    /// Arms swipe handling in Update for one press-and-release.
    /// </summary>
    bool CanMove = false;
    public UITexture GetPetTexture;
    public void EggClick()
    {
        CanMove = true;
    }

}

public enum FromPage
{
    MainView,
    PetShop,
    PetGet,
    PetLevelUp
}
