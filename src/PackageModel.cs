/*
 * Holds the player's currencies, level, pets, avatars, skills and shop lists, shared through
 * ObjectManager. Each change method updates a field and then calls views bound to a property name:
 * "Coin", "Diamond", "Cream", "Energy", "Experience", "PetList", "AvatarList" or
 * "AskFriendItemList". Numeric changes pass the signed amount as NumChangeArgs. Request methods
 * only send a service action with string arguments and change no field here.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 玩家的背包: 货币, 体力, 等级, 宠物, 形象, 技能, 道具和商店. 数值改变时通知绑定的界面 (NumChangeArgs 为变化量).
/// </summary>
public class PackageModel : Notifier
{
    public int Energy;
    public int Coin;
    public int Diamond;
    public int Cream;
    public int Exp;
    /// <summary>
    /// Experience still needed for the next level; zero or less stops AddExp from levelling up.
    /// </summary>
    public int ExpNeed;
    public int Level;
    public int MessageCount;
    public string NoticeInfo = string.Empty;
    public GenderTypes Gender = GenderTypes.Male;
    public int RecSendEnergy;
    public int RecAskEnergy;
    public ChallengeTaskData ChallengeTaskData = new ChallengeTaskData();

    /// <summary>
    /// 拥有的宠物.
    /// </summary>
    public List<PetData> PetList = new List<PetData>();
    /// <summary>
    /// 所有宠物.
    /// </summary>
    public List<PetData> allPetDatas = new List<PetData>();
    public List<PetEggData> PetEggList = new List<PetEggData>();
    /// <summary>
    /// 所有形象, IsOwn 为拥有.
    /// </summary>
    public List<AvatarData> AvatarList = new List<AvatarData>();
    public List<SkillData> SkillList = new List<SkillData>();
    public List<BoostData> BoostList = new List<BoostData>();
    public List<DiamondShopItemData> EnergyItemList = new List<DiamondShopItemData>();
    public List<DiamondShopItemData> DiamondItemList = new List<DiamondShopItemData>();
    public List<DiamondShopItemData> CoinItemList = new List<DiamondShopItemData>();
    public List<DiamondShopItemData> CreamItemList = new List<DiamondShopItemData>();
    public List<AskFriendData> AskFriendItemList = new List<AskFriendData>();

    #region 数值
    /// <summary>
    /// The signed amount goes to views, so DelCoin(30) notifies -30.
    /// </summary>
    public void AddCoin(int num)
    {
        // There is no lower bound, so totals can go negative; CheckCoins and CheckDiamond are
        // separate tests.
        Coin += num;
        NotifyPropertyChanged("Coin", new NumChangeArgs() { Num = num });
    }

    public void DelCoin(int num)
    {
        AddCoin(-num);
    }

    public void AddDiamond(int num)
    {
        Diamond += num;
        NotifyPropertyChanged("Diamond", new NumChangeArgs() { Num = num });
    }

    public void DelDiamond(int num)
    {
        AddDiamond(-num);
    }

    public void AddCream(int num)
    {
        Cream += num;
        NotifyPropertyChanged("Cream", new NumChangeArgs() { Num = num });
    }

    public void DelCream(int num)
    {
        AddCream(-num);
    }

    public void AddEnergy(int num)
    {
        Energy += num;
        NotifyPropertyChanged("Energy", new NumChangeArgs() { Num = num });
    }

    /// <summary>
    /// 经验满了升级, 剩下的经验留到下一级.
    /// </summary>
    public void AddExp(int num)
    {
        Exp += num;
        // Exp 80 with ExpNeed 100 and AddExp(150) gives 230, one level up leaves 130, and if the
        // next need is 100 a second level leaves 30; the ExpNeed guard ends the loop when the
        // table gives 0.
        while (Exp >= ExpNeed && ExpNeed > 0)
        {
            Exp -= ExpNeed;
            Level++;
            ExpNeed = (int)FromInitData.getToNextLevelExp(Level);
        }
        // Notified once with the added amount, even after several level-ups, under "Experience"
        // rather than "Exp".
        NotifyPropertyChanged("Experience", new NumChangeArgs() { Num = num });
    }

    public bool CheckCoins(int num)
    {
        // An exactly equal total counts as enough.
        return Coin >= num;
    }

    public bool CheckDiamond(int num)
    {
        return Diamond >= num;
    }
    #endregion

    #region 宠物 形象 技能
    /// <summary>
    /// 新的宠物加到拥有列表的最后.
    /// </summary>
    public void AddPet(PetData pet)
    {
        // Duplicates are not checked, so adding one pet twice lists it twice.
        pet.own = true;
        PetList.Add(pet);
        NotifyPropertyChanged("PetList", null);
    }

    public void SortPetList()
    {
        // A new sorted list replaces the old one, so references to the old list stay unsorted, and
        // no view is notified.
        PetList = PetList.OrderBy(item => item.PetID).ToList();
    }

    public void BuyAvatar(AvatarData avatar)
    {
        // Only the flag changes; no currency is deducted here.
        avatar.IsOwn = true;
        NotifyPropertyChanged("AvatarList", null);
    }

    /// <summary>
    /// 技能升一级; raiseEvent 为 false 时由调用者在升完后发 ActionSkillUpgrade.
    /// </summary>
    public void UpgradeSkill(string skillID, bool raiseEvent)
    {
        // IDs are compared as the text form of SkillID.
        SkillData skill = SkillList.Find(item => item.SkillID.ToString() == skillID);
        // An unknown ID or a skill at max level is left unchanged, but the event is still raised
        // when raiseEvent is true.
        if (skill != null && skill.CurrentLevel < skill.maxLevel)
        {
            skill.CurrentLevel++;
        }
        if (raiseEvent)
        {
            RaiseEvent(NotifyEventTypes.ActionSkillUpgrade.ToString());
        }
    }

    public void UpdateAskFriendItemList(List<AskFriendData> list)
    {
        // Copying means later changes to the caller's list do not reach this one.
        AskFriendItemList = new List<AskFriendData>(list);
        NotifyPropertyChanged("AskFriendItemList", null);
    }
    #endregion

    #region 请求
    public void RqtBuyItem(string itemID)
    {
        // The item ID is sent with the extra argument "1".
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyItemAction, itemID, "1");
    }

    public void RqtBuyLife(string itemID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyLifeAction, itemID);
    }

    public void RqtBuyPetEgg(string eggID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._BuyService.BuyAndUseItemAction, eggID);
    }

    public void RqtBuyCream(string itemID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.BuyCreamAction, itemID);
    }

    public void RqtChoosePet(string petID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.UsePetAction, petID);
    }

    public void RqtSelectAvatar(string avatarID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.UseAvatarAction, avatarID);
    }

    public void RqtUpgradeSkill(string skillID, int level)
    {
        // The level is sent as text.
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.UpgradePropertyAction, skillID, level.ToString());
    }

    public void RqtGetLoginPrize()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._UserService.GetLoginPrizeAction);
    }

    public void RqtFriendList()
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.AskedFriendListAction);
    }

    public void RqtAskEnergy(int friendID)
    {
        // The friend ID is sent as text.
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.AskEnergyAction, friendID.ToString());
    }

    public void RqtSendEnergy(string friendID, string type, string num)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.SendEnergyAction, friendID, type, num);
    }

    public void RqtReceiveEnergy(string snsID)
    {
        ServiceManager.Instance.Request(ServiceManager.Instance._SocialService.ReceiveEnergyAction, snsID);
    }
    #endregion
}
