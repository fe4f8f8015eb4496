/*
 * Declares the shared enums, small structs and delegates of the game: item kinds, player motion
 * and buff states, server actions, UI pages, audio cues and level-building elements. Members
 * without an explicit value take one more than the member before them, so inserting or reordering
 * members shifts the numbers of everything after. Most enums are plain sequences even when written
 * in hex; LucasAdditionState and BGLayer hold one bit per member and are meant to be combined.
 * Several enums reuse names from others with different numbers, so values cannot be cast from one
 * to another by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.ComponentModel;

/****************************************************************************
 * 在unity中枚举常量的使用方式建议：
 *      1、用static枚举类体中定义数子常量
 *      2、在类体下枚举类体
 *      3、在静态函数或方法中实现逻辑
 * ***************************************************************************/
#region items type
public enum Animation_Type
{
    /// <summary>
    /// The Description attributes hold display text readable through reflection; they leave the
    /// values 0 and 1 unchanged.
    /// </summary>
    [Description("成為第一名動畫")]
    NumberOneAnimation,
    [Description("升級動畫")]
    LevelUpAnimation
}

/// <summary>
/// Starts at 1, so Avatar is 2 and Prop is 3; no member is 0, the value of an unassigned field.
/// </summary>
public enum HelpType
{
    Pet=1,
    Avatar,
    Prop
}
/// <summary>
/// 物品总类
/// </summary>
public enum ItemTypes
{
    /// <summary>
    /// None, Score, Coin, Experience and Group take 0 through 4.
    /// </summary>
    None = 0,                      
    Score,              //分数                                
    Coin,              //金币               
    Experience,             //经验值         
    Group,
    /// <summary>
    /// A new seed restarts numbering: Paratrooper is 2006002, RocketMan 2006003, Magician 2006004
    /// and DeathWarrior 2006005.
    /// </summary>
    Ninja = 2006001,
    Paratrooper,
    RocketMan,
    Magician,
    DeathWarrior,

    /// <summary>
    /// Second seed: SuperShoe is 2001002 and so on up to Guide at 2001009, smaller than the block
    /// above although declared after it.
    /// </summary>
    Shield = 2001001,       //护盾                         
    SuperShoe,          //超级跑鞋                     
    Magnet,            //磁铁                          
    AntiMagnet,        //反磁铁                        
    IronBall,         //钢铁球                         
    Rocket,           //火箭                           
    Parachute,        //降落伞                         
    Letter,           //Letter道具                      
    Guide
}
#endregion

#region  setting type
/// <summary>
/// 设置游戏的相关序列化数据
/// </summary>
enum IsEggType
{
    /// <summary>
    /// Declared without an access modifier, so this enum is internal to the assembly; egg is 0, pet
    /// 1 and ErrorData 2.
    /// </summary>
    egg,
    pet,
    ErrorData
}

public enum EggType
{
    NormalEgg = 0,
    SpecialEgg = 1
}

/// <summary>
/// 设置游戏的相关序列化数据
/// </summary>
public enum GenderTypes
{
    Male = 0x00,
    Female = 0x01
}

/// <summary>
/// 文字编码
/// </summary>
public enum LanguageType
{
    /// <summary>
    /// Counting starts at 1001 and each member adds one; the trailing number comments, such as 1016
    /// on LoginErrorContent, match these positions.
    /// </summary>
    RankDays = 1001,
    BeginGame,
    Cost,
    SettingSoundTittle,
    SettingMusicTittle,
    CloseTittle,
    OpenTittle,
    SelectTittle,
    GamePauseContent,

    /// <summary>
    /// The blank line does not break the sequence: ConfirmQuiteGameContent follows GamePauseContent
    /// as 1010.
    /// </summary>
    ConfirmQuiteGameContent,
    NetOutTimeErrorContent,
    NotEnoughCoinContent,
    GameRestartContent,
    DataSyncError,
    WarmingNewVersionContent,
    LoginErrorContent,      //1016
    NotEnoughDiamondContent,
    NotEnoughEnergyContent,
    NoNetContent,
    HandleSucess,       //1020
    AchiCompleteGetDiamond_Num,
    CoinAdd_Num,
    EnergyAdd_Num,
    CheckingVersion,
    LoadingGame,        //1025
    RecieveEnergySucess,
    EnergyIsFull,
    AchiComplete_Name,
    BuyEnergySucess_Num,
    GetCoinSucess_Num,  //1030
    SendEnergySucess,
    SendEnergyFailed,
    UseAvatarSucess,
    CantSendEnergyTillCoolDown,
    HowToGetDiamond,    //1035
    BuyItemNeed_Level,
    ItemNeedsLevel_ItemName_Level,
    CoinNotEnughCantUseProp,
    BuyItemNeedsLevel_LevelNum,
    ClickBegin,     //1040
    LoadingData,
    ScoreAddPercent,
    AskEnergyFromFrd_Name,
    /// <summary>
    /// Two members share this line, TaskUseOut at 1044 and GetBoostItem_Name at 1045; the trailing
    /// comma adds no member.
    /// </summary>
    TaskUseOut, GetBoostItem_Name,
}

/// <summary>
/// UI提示类型
/// </summary>
public enum NoticeType
{
    SUCESS,
    NOT_ENOUGH_MONEY,
    GAME_PAUSE
}

#endregion

#region game type

/// <summary>
/// 广告活动类型
/// </summary>
public enum ADType
{
    /// <summary>
    /// Values 1 to 4 in hex are sequential, not bit flags: Avatar (3) equals Pet | Growing, so
    /// members must not be OR-ed together.
    /// </summary>
    Pet = 0x00001,     //宠物
    Growing = 0x00002,     //成长
    Avatar = 0x00003,      //形象
    LiBao = 0x0004

}


/// <summary>
/// GameBaseData难度等级
/// </summary>
public enum LevelDifficulty
{
    /// <summary>
    /// D1 is 1 and each next member adds one, so every member's value equals its numeric suffix, up
    /// to D23 at 23.
    /// </summary>
    D1 = 1,
    D2,
    D3,
    D4,
    D5,
    D6,
    D7,
    D8,
    D9,
    D10,
    D11,
    D12,
    D13,
    D14,
    D15,
    D16,
    D17,
    D18,
    D19,
    D20,
    D21,
    D22,
    D23
}

/// <summary>
/// 生命状态
/// </summary>
public enum LucasStates
{
    /// <summary>
    /// Stand 0 and Drop 1 are explicit; Jump continues at 2 up to Struggle at 18, and Start is 19.
    /// </summary>
    Stand = 0,
    Drop = 1,
    Jump,
    DJumpReady,
    DJump,
    TJumpReady,
    TJump,
    TJumpEnd,
    Glide,
    GlideEnd,
    Parachute,
    ParachuteEnd,
    Spring,
    Rush,
    RushEnd,
    RescueEnd,
    Rescue,
    Dying,
    Struggle,
    /// <summary>
    /// 之前的都是普通运动状态.
    /// </summary>
    Start,
    //Prepare
    PrepareFeverTime = 0x64,
    /// <summary>
    /// The fever and theme states sit at 100 to 106 (0x64 to 0x6a), so motion states added before
    /// Start stay clear of them while below 100.
    /// </summary>
    EnterFeverTime = 0x65,
    InFeverTime = 0x66,
    ExitFeverTime = 0x67,
    OutFeverTime = 0x68,
    PrepareTheme = 0x69,
    ChangeTheme = 0x6a

}

/// <summary>
/// 关卡类型
/// </summary>
public enum LevelTypes
{
    NormalLevel,
    FeverLevel
}

/// <summary>
/// 生命类型
/// </summary>
public enum LucasTypes
{
    /// <summary>
    /// Normal is 0 and Princess 1, then Ninja 2 through DeathWarrior 6; these share names with
    /// ItemTypes members 2006001 to 2006005 but not their values.
    /// </summary>
    Normal,
    Princess,
    Ninja,
    Paratrooper,
    RocketMan,
    Magician,
    DeathWarrior

}

/// <summary>
/// 生命的附加状态
/// </summary>
public enum LucasAdditionState
{
    /// <summary>
    /// Each member after Null owns one bit, from Magnet at 1 to Rush at 512 (1 &lt;&lt; 9), so
    /// states combine with | and are tested with &amp;; Magnet | WithShield is 1 + 32 = 33. Without
    /// a [Flags] attribute, ToString on such a combination prints the number, not the names.
    /// </summary>
    Null = 0x00,
    Magnet = 0x01,
    AntiMagnet = 1 << 1,
    SuperJump = 1 << 2,
    SuperGravity = 1 << 3,
    LittleGravity = 1 << 4,
    WithShield = 1 << 5,
    GetHurt = 1 << 6,
    HurtAfter = 1 << 7,
    Rescue = 1 << 8,
    Rush = 1 << 9,
}

/// <summary>
/// 捡到道具后出现的特效
/// </summary>
public enum EffectTypes
{
    EffectClear,
    EffectCoin,
    EffectScore,
    EffectBrkline
}

/// <summary>
/// 状态
/// </summary>
public enum EditStatus
{
    /// <summary>
    /// A hex-written sequence 1 to 4, not flags; no member is 0.
    /// </summary>
    NormalGameLevel = 0x01,   //普通游戏关卡
    SelecttingGameLevel = 0x02,   //选择关卡
    FeverTimeLevel = 0x03,   //狂热关卡
    LoadedGameLevel = 0x04
}
#endregion

#region 文字
/// <summary>
/// 文字类型
/// </summary>
public enum GuideTypes
{ 
    /// <summary>
    /// Starts at 1: TiltLeft 2, TiltRight 3, Clear 4, None 5, Exit 6, Pet 7 and BONUS 8, so None
    /// here is 5 rather than 0.
    /// </summary>
    Click =1,
    TiltLeft ,
    TiltRight ,
    Clear ,
    None,
    Exit ,
    Pet ,
    BONUS
}

#endregion



#region effect type
/// <summary>
/// 动画类型
/// </summary>
enum AnimTypes
{
    /// <summary>
    /// Internal to the assembly; Stand 0 and Walk 1 are explicit and the rest follow, Run 2 through
    /// FeverTime 10.
    /// </summary>
    Stand = 0,
    Walk = 1,
    Run,
    Drop,
    Spring,
    Jump1,
    Jump2,
    Jump3,
    Parachute,
    Glide,
    FeverTime
}

enum FaceTypes
{
    /// <summary>
    /// Internal to the assembly, with the four faces numbered 0 to 3.
    /// </summary>
    Normal = 0x00,
    Fear = 0x01,
    Happy = 0x02,
    Sad = 0x03
}
#endregion

#region actions
public enum ActionType
{
  /// <summary>
  /// All values are implicit, so the trailing number comments, 0 through 30 for ACTION_USE_PET,
  /// hold only while members are neither inserted nor reordered.
  /// </summary>
  ACTION_NONE,              //0
  ACTION_LOGIN,                    //1
  ACTION_GET_SERVER_TIME,          //2
  ACTION_CHARGE_STAR,              //3
  ACTION_BUY_LIFE,          //4
  ACTION_BUY_COIN,                  //5      

  ACTION_CHECK_ORDER,               //6      //检查订单

  ACTION_GAME_BEGIN,             //7

  ACTION_RECIEVE_ACHIEVEMENT_GIFT,  //8     获取成就奖励
  ACTION_COMPLETE_ACHIEVEMENT,      //9     完成成就

  ACTION_EXCHANGE_AVATAR,           //10         兑换形象
  ACTION_USE_AVATAR,                //11         使用形象
  ACTION_CLEAR_MSG,                 //12
  ACTION_BUY_AND_USE_ITEM,      //13
  ACTION_UPDATE_PROPERTY,       //14  更新属性（等级、经验、分数、历史最高纪录）

  ACTION_SEND_MSG,              //15
  ACTION_BUY_AVATAR,            //16         购买形象

  ACTION_GAME_OVER,           //17

  ACTION_BUY_ITEM,            //18

  ACTION_RECIEVE_MSG,        //19

  ACTION_SEND_LIFE,             //20

  ACTION_LOAD_RECIEVE_LIFE_LIST,    //21

  ACTION_RECIEVE_LIFE,          //22

  ACTION_LOAD_I_HAVE_SEND_PLAYER_LIST,//23

  ACTION_LOGIN_GATE_SERVER, //24

  ACTION_GET_GATE_SERVER_FRIEND_LIST, //25

  ACTION_GET_GATE_SERVER_WORLD_RANK_PLAYER_LIST,    //26

  ACTION_UPDATE_MY_HIGH_SCORE,  //27

  ACTION_UPGRADE_PROPERTY,  //28      升级

  ACTION_FINISH_TASK,       //29

  ACTION_USE_PET,           //30       使用宠物

}

#endregion

public struct CoroutineWork
{
  /// <summary>
  /// As a struct it is copied on assignment; a default instance has Action 0, all four strings null
  /// and Pop false. Action is a plain int, so any integer fits.
  /// </summary>
  public int Action;
  public string Value1;   //服务返回字符串
  public string Value2;
  public string Value3;
  public string Value4;
  public bool Pop;    //默认为false，是否在uiroot出现弹框提示
}

public struct Colliders
{
    /// <summary>
    /// Copying the struct copies the Vector3 but shares the same Transform reference.
    /// </summary>
    public Transform transform;
    public Vector3 bound;
}

/// <summary>
/// The two delegate types share a signature but are distinct types, so an instance of one cannot be
/// stored in a variable of the other without wrapping.
/// </summary>
public delegate void CancelButton(); //无返回值无参数委托
public delegate void OKButton();

public struct ItemIDAndPos
{
    /// <summary>
    /// Places an item by string ID with only X and Y floats; no depth is carried.
    /// </summary>
    public string ID;
    public float X;
    public float Y;
}

public enum LogRecordTypes
{
    /// <summary>
    /// Values 0 to 10: the Get members take 0 to 3 and the Have members 4 to 10, HaveClear being
    /// 0x0a.
    /// </summary>
    GetEnterFever=0x00,
    /// <summary>
    /// 获得金币
    /// </summary>
    GetCoin=0x01,
    /// <summary>
    /// 获得分数
    /// </summary>
    GetScore=0x02,
    /// <summary>
    /// 捡到清屏
    /// </summary>
    GetClear = 0x03,
    /// <summary>
    /// 到达 
    /// </summary>
    HaveArrive = 0x04,
    /// <summary>
    /// 等级
    /// </summary>
    HaveLevel = 0x05,
    /// <summary>
    /// 总金币
    /// </summary>
    HaveCoin = 0x06,
    /// <summary>
    /// 总分数
    /// </summary>
    HaveScore = 0x07,
    /// <summary>
    /// 佩带宠物
    /// </summary>
    HavePet = 0x08,
    /// <summary>
    /// 进入狂热
    /// </summary>
    HaveEnterFever = 0x09,

    /// <summary>
    /// 总清屏 
    /// </summary>
    HaveClear = 0x0a
    
}
 
public struct ChooseData
{

    /// <summary>
    /// A default ChooseData holds a null BoostIDs, so the list must be created before any ID is
    /// added.
    /// </summary>
    public List<int> BoostIDs;
}
public enum CampsType
{
    None = 0,
    One = 1,
    Two=2
}


public enum BGLayer
{
    /// <summary>
    /// Each value is a single-bit layer mask: 1 &lt;&lt; 11 is 2048, 1 &lt;&lt; 12 is 4096 and 1
    /// &lt;&lt; 13 is 8192, matching Unity layers 11 to 13, so they can be OR-ed into a culling or
    /// physics mask.
    /// </summary>
    BG_Ground = 1 << 11,                                           //场景中物理元素引导，　看最下层背景　见camera culling mask  剪切层
    BG_Island = 1 << 12,                                          //小岛种类背景                    
    BG_Block = 1 << 13                                            //可碰撞方块障碍物                      
}


public enum BreakTypes
{
    BreakNormalLine = 0x00,
    BreakOwnLine = 0x01,
    BreakFrdLine = 0x02
}

// 音效列表
public enum AudioTypes
{
    SpringCloud, //0 弹云
    SpringLeaf,  //1 弹树叶
    PlatformBrk, //2 平台破裂
    GetReward,   //3 捡到道具
    Rocket,      //4 火箭
    GetProp,     //5 道具生效
    GetHurt,     //6 收到伤害
    DTJump,      //7 二段跳，三段跳
    AnitMagnet,  //8 反磁铁
    MaleDying,   //9 男小孩濒死
    FemaleDying, //10 女小孩濒死
    FervertimeFly,//11 狂热穿越
    FeverEnter,  //12 狂热进入
    Theme,       //13 切换场景
    BreakLine,    //14 踩中断裂线
    PetThrowItem, //15宠物抛出道具放大特效
    Landed        //16降落音效
}
//项目类别
public enum ListType
{
    PhysicalItem = 0x01,
    Item = 0x02
}
//离线数据命令枚举
public enum MessageBoxType
{ 
    /// <summary>
    /// Values 0 to 7; the five BySystem members occupy 3 to 7.
    /// </summary>
    BeGaveEnergy = 0x00,
    BeAskedEnergy = 0x01,
    AskedEnergySuccess = 0x02,
    BeGaveCoinBySystem = 0x03,
    BeGaveDiamondBySystem = 0x04,
    BeGaveCreamBySystem = 0x05,
    BeGaveEnergyBySystem = 0x06,
    BeGaveEggBySystem = 0x07
}



public enum MyPhysicalItemGuider
{
  /// <summary>
  /// Same numbers as the first four GuideTypes members, Click 1 through Clear 4, so a cast between
  /// the two keeps these names aligned.
  /// </summary>
  Click = 0x01,
  TiltLeft = 0x02,
  TiltRight = 0x03,
  Clear = 0x04,
}
//云朵起源类型
public enum MyPhysicalItemEmitterType
{
    /// <summary>
    /// Eight directions numbered 1 to 8 in the order up, upper left, upper right, right, left,
    /// down, down right, down left; neighbouring numbers are not always neighbouring directions.
    /// </summary>
    CloudsUp = 0x01,
    CloudsTheUpperLeft = 0x02,
    CloudsTheUpperRight = 0x03,
    CloudsRight = 0x04,
    CloudsLeft = 0x05,
    CloudsDown = 0x06,
    CloudsTheDownRight = 0x07,
    CloudsTheDownLeft = 0x08
}

//横风类型
public enum MyPhysicalItemHorizontalWindType
{
    LeftCrossWind = 0x01,
    RightCrossWind = 0x02,
    HorizontalWind3 = 0x03
}

//纵风类型
public enum MyPhysicalItemLongitudinalWindType
{
    LongitudinalWind = 0x01,
    LongitudinalWind2 = 0x02,
    LongitudinalWind3 = 0x03
}
//平台类型一般
public enum MyPhysicalItemNormalPlateFormType
{
    /// <summary>
    /// Numbered 1 to 8; the digits in the names do not give the value, e.g. BuKePoSui5Ge is 4 and
    /// KePoSui1Ge is 5.
    /// </summary>
    BuKePoSui1Ge = 0x01,
    BuKePoSui2Ge = 0x02,
    BuKePoSui3Ge = 0x03,
    BuKePoSui5Ge = 0x04,
    KePoSui1Ge   = 0x05,
    KePoSui2Ge   = 0x06,
    KePoSui3Ge   = 0x07,
    KePoSui5Ge   = 0x08
}
//碎片类型
public enum MyPhysicalItemTanPianType
{
    /// <summary>
    /// Values 1 to 8 follow the same name order as the normal platform enum, 9 to 13 add the YiDong
    /// kinds in their own order, and TanPian14 to TanPian24 have values equal to their suffix, 0x0e
    /// being 14 and 0x18 being 24.
    /// </summary>
    TanPianBuKePoSui1Ge = 0x01,
    TanPianBuKePoSui2Ge = 0x02,
    TanPianBuKePoSui3Ge = 0x03,
    TanPianBuKePoSui5Ge = 0x04,
    TanPianKePoSui1Ge   = 0x05,
    TanPianKePoSui2Ge   = 0x06,
    TanPianKePoSui3Ge   = 0x07,
    TanPianKePoSui5Ge   = 0x08,
    TanPianBuKePoSuiYiDong3Ge   = 0x09,
    TanPianBuKePoSuiYiDong2Ge   = 0x0a,
    TanPianKePoSuiYiDong1Ge     = 0x0b,
    TanPianKePoSuiYiDong2Ge     = 0x0c,
    TanPianBuKePoSuiYiDong1Ge   = 0x0d,
    TanPian14  = 0x0e,
    TanPian15  = 0x0f,
    TanPian16  = 0x10,
    TanPian17  = 0x11,
    TanPian18  = 0x12,
    TanPian19  = 0x13,
    TanPian20  = 0x14,
    TanPian21  = 0x15,
    TanPian22  = 0x16,
    TanPian23  = 0x17,
    TanPian24  = 0x18
    
}
//旋转平台
public enum MyPhysicalItemRotatingPlateFormType
{
    Seesaw2Ge = 0x01,
    Seesaw3Ge = 0x02,
    RotatingPlateForm3 = 0x03
}
//障碍物
public enum MyPhysicalItemObstacleType
{
    Obstacle1 = 0x01,
    Obstacle2 = 0x02,
    Obstacle3 = 0x03
}
//物理元素类型
public enum MyPhysicalItemType
{
 /// <summary>
        /// 普通平台
        /// </summary>
        PlatformNormal = 0x01,
        /// <summary>
        /// 旋转平台
        /// </summary>
        PlatformRotating = 0x02,
        /// <summary>
        /// 障碍物
        /// </summary>
        Obstacle = 0x03,
        /// <summary>
        /// Values run 1 to 9 in declaration order with no gaps, Emitter taking 4 between Obstacle
        /// and LongitudinalWind.
        /// </summary>
        Emitter = 0x04,
        /// <summary>
        /// 纵风
        /// </summary>
        LongitudinalWind = 0x05,
        /// <summary>
        /// 横风
        /// </summary>
        HorizontalWind = 0x06,
        /// <summary>
        /// 碎片
        /// </summary>
        TanPian = 0x07,
        /// <summary>
        /// 断裂线
        /// </summary>
        BreakableLine = 0x08,
        /// <summary>
        /// 向导
        /// </summary>
        Guider = 0x09
}
//项目类型
public enum MyItemType
{
  /// <summary>
  /// Values 1 to 8; Score 3, Coin 4 and Exp 5 differ from ItemTypes, where Score is 1, Coin 2 and
  /// Experience 3.
  /// </summary>
  EffectItem = 0x01,//特殊道具
  Letter = 0x02,//字母
  Score = 0x03,//分数
  Coin = 0x04,
  Exp = 0x05,
  NormalItem = 0x06,
  CoinGroup = 0x07,//金币球
  Guider = 0x08
}

//非随机物品种类
public enum MyItemCoinType
{
    /// <summary>
    /// The number in each name is not its value: Coin5 is 1 and Coin100 is 6.
    /// </summary>
    Coin5 = 0x01,
    Coin10 = 0x02,
    Coin25 = 0x03,
    Coin35 = 0x04,
    Coin50 = 0x05,
    Coin100 = 0x06

}
//特殊道具种类
public enum MyItemEffectItemType
{
  /// <summary>
  /// The first seven members line up in order with ItemTypes Shield through Parachute, each lower
  /// by 2001000 (Shield 2001001 versus 1); members 8 to 12 have no counterpart there.
  /// </summary>
  Shield = 0x01,
  Shoes = 0x02,
  Magnet = 0x03,
  AntiMagnet = 0x04,
  SteelBall = 0x05,
  Rocket = 0x06,
  Parachute = 0x07,
  AgingSuperMushroom = 0x08,
  LimitationCivetCats = 0x09,
  AgingBananas = 0x0a,
  AgingLeaves = 0x0b,
  AgingHelicopters = 0x0c

}
//经验值种类
public enum MyItemExpType
{
    /// <summary>
    /// As with the coin kinds, Exp5 is 1 and Exp100 is 6.
    /// </summary>
    Exp5 = 0x01,
    Exp10 = 0x02,
    Exp25 = 0x03,
    Exp35 = 0x04,
    Exp50 = 0x05,
    Exp100 = 0x06
}
//字母种类
public enum MyItemLetterType
{
    /// <summary>
    /// A is 1 and each letter adds one, so a letter's value is its alphabet position, Z being 26
    /// (0x1a); Bouns follows at 27.
    /// </summary>
    A = 0x01,
    B = 0x02,
    C = 0x03,
    D = 0x04,
    E = 0x05,
    F = 0x06,
    G = 0x07,
    H = 0x08,
    I = 0x09,
    J = 0x0a,
    K = 0x0b,
    L = 0x0c,
    M = 0x0d,
    N = 0x0e,
    O = 0x0f,
    P = 0x10,
    Q = 0x11,
    R = 0x12,
    S = 0x13,
    T = 0x14,
    U = 0x15,
    V = 0x16,
    W = 0x17,
    X = 0x18,
    Y = 0x19,
    Z = 0x1a,
    Bouns = 0x1b
}
//非随机物品种类
public enum MyItemNormalItemType
{
    MushRoom = 0x01,
    LeopardCat = 0x02,
    Leaf = 0x03,
    Banana = 0x04,
    DragonFlay = 0x05

}
//分数种类
public enum MyItemScoreType
{
    /// <summary>
    /// Score5 is 1 and Score100 is 6, the same pattern as coins and experience.
    /// </summary>
    Score5 = 0x01,
    Score10 = 0x02,
    Score25 = 0x03,
    Score35 = 0x04,
    Score50 = 0x05,
    Score100 = 0x06
}

public enum LifeState
{
    Normal = 0,
    Die = 1
}

public enum MB_ObjsToCombineTypes
{
    prefabOnly = 0,
    sceneObjOnly = 1,
    dontCare = 2
}

#region UI
//界面状态
public enum UIStatus
{
    MainView,
    GameOver
}

//主界面子页面
public enum UIMainSubStatus
{
    /// <summary>
    /// Implicit values from Ready 0 to AvartarInfo 14.
    /// </summary>
    Ready,
    Rank,
    Mission,
    Setting,
    Shop,
    DiamondShop,
    EnergyShop,
    CoinShop,
    CreamShop,
    PersonalInfo,
    Help,
    Propaganda,
    DaylyFever,
    NearBy,
    AvartarInfo
}

//结算子页面
public enum UIGameOverSubStatus
{
    Countting,
    LevelUp
}

//弹框
public enum UINoticeStatus
{
    /// <summary>
    /// Values run 0 to 19; most popups have an opening member followed by a Close member, e.g.
    /// Loading 6 then CloseLoading 7.
    /// </summary>
    TwoButtonConfirm,
    Close,
    CloseTwoButton,
    OneButtonNotice,
    CloseOneButton,
    Warming,
    Loading,
    CloseLoading,
    CloseLoadingWithPet,
    Share,
    CloseShare,
    Rescue,
    CloseRescue,
    GameDiamondShop,
    ChallengeTask,
    CloseChallengeTask,
    CloseFangchenmi,
    CloseNoticeInfo,
    QuiteConfirm,
    CloseQuiteConfirm
}

//商店页面
public enum ShopStatus
{
    /// <summary>
    /// The shop names shared with ADType carry other numbers here, Avatar 2 and Growing 3 against
    /// Growing 2 and Avatar 3 there, so values cannot be cast across.
    /// </summary>
    SelectShop,
    Pet,
    Avatar,
    Growing,
    LiBao
}

public enum ShopPetStatus
{
    Egg,
    Pet
}

//宣传页面
public enum PropagandaType
{
    /// <summary>
    /// Pet 1, Growing 2 and Avatar 3 have the same numbers as in ADType, unlike in ShopStatus.
    /// </summary>
    FirstInGame,
    Pet,
    Growing,
    Avatar
}

//分享内容
public enum ShareType
{
    Countting,
    RankChange,
    BeFirst
}

//分享平台
public enum PlatformType
{
    SinaWeibo,
    TencentWeibo,
    QQZone,
    IAround
}

//界面音效
public enum UIAudioTypes
{
    Energy,
    CounttingTing,
    LevelUp,
    RankUp,
    GetPet,
    EggBreak
}
#endregion

#region goods
//价格类型
public enum PriceType
{
    /// <summary>
    /// Coin and Gold are both 0 and compare equal, Diamond is 1 and RMB 2; ToString on 0 may give
    /// either name, so compare values rather than names.
    /// </summary>
    Coin = 0,
    Gold = 0,
    Diamond,
    RMB
}

//技能类型 (配置里的数字)
public enum SkillType
{
}

//技能升级
public enum SkillUpgradeType
{
    None,
    Upgrade,
    NewSkill
}

//物理元素类型
public enum PhyItemTypes
{
    /// <summary>
    /// Implicit 0 to 4 with no link to MyPhysicalItemType: Obstacle is 1 here but 3 there.
    /// </summary>
    Normal,
    Obstacle,
    Spring,
    SpringLeaf,
    Fan
}
#endregion
