/*
 * Holds the hero's per-run state: motion, life, score, coin, experience, floor, fever and item
 * timings, and the BONUS letters. Score, Coin, Exp and PosLevel go through Change, so bound views
 * get a NumChangeArgs with the difference. The setters also feed the task model's counters.
 * Addition states are a bit-flag set. Reset starts a run; it writes every field, including the
 * tracked values, through their setters so views and tasks see the zeroed values.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主角 (狼司机) 在一局中的状态: 运动, 生命, 分数, 金币, 经验, 层数和 BONUS 字母. 每局开始时重置.
/// </summary>
public class LucasModel : Notifier
{
    /// <summary>
    /// 收集齐这些字母进入狂热.
    /// </summary>
    public const string BONUS = "BONUS";

    public Vector3 MovingSpeed;
    public Vector3 SpringSpeed;
    public float Gravity;
    public bool IsMoving;
    public bool Stop;
    public LucasStates State;
    public LucasTypes Type;
    public int Life;
    public List<FanView> FanViews = new List<FanView>();
    public float InFeverTime;
    public int LevelGroup;
    public int FeverGroup;
    public float ThemePos;
    /// <summary>
    /// 狂热时间 (秒).
    /// </summary>
    public int MyFeverTime;
    /// <summary>
    /// 道具的附加时间 (秒).
    /// </summary>
    public float MyItemTime;
    /// <summary>
    /// 开局时的形象, LucasTypes 的名字.
    /// </summary>
    public string InitAvatarName;
    public int RescuseTimes;
    public int ClearTimes;

    /// <summary>
    /// Bit flags combined with |, cleared with &amp; ~.
    /// </summary>
    private LucasAdditionState m_additionState;
    private int m_score;
    private int m_coin;
    private int m_exp;
    private int m_posLevel;
    private List<string> m_bonusWord = new List<string>();

    /// <summary>
    /// 改变数值, 通知绑定的界面 (NumChangeArgs 为变化量).
    /// </summary>
    private void Change(ref int field, int value, string propertyName)
    {
        int old = field;
        field = value;
        // Num carries the difference: 120 to 150 reports 30, and a reset from 150 to 0 reports
        // -150.
        NotifyPropertyChanged(propertyName, new NumChangeArgs() { Num = value - old });
    }

    public int Score
    {
        get { return m_score; }
        set
        {
            Change(ref m_score, value, "Score");
            // Passes the new total, not the increase, to both score counters.
            ObjectManager.MyTaskModel.SumUp(LogRecordTypes.GetScore, value);
            ObjectManager.MyTaskModel.SumUp(LogRecordTypes.HaveScore, value);
        }
    }

    public int Coin
    {
        get { return m_coin; }
        set
        {
            Change(ref m_coin, value, "Coin");
            ObjectManager.MyTaskModel.SumUp(LogRecordTypes.GetCoin, value);
        }
    }

    public int Exp
    {
        get { return m_exp; }
        // Notified under the name "Experience", not "Exp".
        set { Change(ref m_exp, value, "Experience"); }
    }

    /// <summary>
    /// 爬过的层数, 增加时发出 EventLucasPosChange.
    /// </summary>
    public int PosLevel
    {
        get { return m_posLevel; }
        set
        {
            // Computed before Change overwrites the field.
            bool up = value > m_posLevel;
            Change(ref m_posLevel, value, "PosLevel");
            // HaveArrive is fed on every set, including resets to 0.
            ObjectManager.MyTaskModel.SumUp(LogRecordTypes.HaveArrive, value);
            if (up)
            {
                // Only an increase raises this event, with Num set to the new level.
                RaiseEvent(NotifyEventTypes.EventLucasPosChange.ToString(), new NumChangeArgs() { Num = value });
            }
        }
    }

    public List<string> BonusWord
    {
        get { return m_bonusWord; }
    }

    /// <summary>
    /// 收集一个字母; 集齐 BONUS 时发出 EventBonusFull.
    /// </summary>
    public void AddBonusWord(string letter)
    {
        m_bonusWord.Add(letter);
        NotifyPropertyChanged("BonusWord", null);
        // Duplicate letters count too. Once the count reaches 5, every later letter raises the
        // event again until ClearBonusWord.
        if (m_bonusWord.Count >= BONUS.Length)
        {
            RaiseEvent(NotifyEventTypes.EventBonusFull.ToString(), null);
        }
    }

    public void ClearBonusWord()
    {
        m_bonusWord.Clear();
        NotifyPropertyChanged("BonusWord", null);
    }

    public void AddAdditonState(LucasAdditionState state)
    {
        m_additionState |= state;
    }

    public void RemoveAdditionState(LucasAdditionState state)
    {
        m_additionState &= ~state;
    }

    /// <summary>
    /// 有其中任何一个附加状态.
    /// </summary>
    public bool IsHaveAdditionState(LucasAdditionState state)
    {
        // True if any of the given flags is set, for example SuperGravity | LittleGravity matches
        // when either one is present.
        return (m_additionState & state) != 0;
    }

    /// <summary>
    /// 开始新的一局.
    /// </summary>
    public void Reset(string avatarName, int feverTime, float itemTime)
    {
        MovingSpeed = Vector3.zero;
        SpringSpeed = Vector3.zero;
        Gravity = 500;
        IsMoving = true;
        Stop = false;
        State = LucasStates.Stand;
        InitAvatarName = avatarName;
        // Enum.Parse throws when avatarName is not a LucasTypes name, and the fields after it are
        // then left unset.
        Type = (LucasTypes)System.Enum.Parse(typeof(LucasTypes), avatarName);
        Life = 1;
        FanViews.Clear();
        InFeverTime = 0;
        LevelGroup = 0;
        FeverGroup = 0;
        ThemePos = 0;
        MyFeverTime = feverTime;
        MyItemTime = itemTime;
        RescuseTimes = 0;
        ClearTimes = 0;
        m_additionState = LucasAdditionState.Null;
        // Set through the properties so bound views and task counters are notified.
        Score = 0;
        Coin = 0;
        Exp = 0;
        PosLevel = 0;
        ClearBonusWord();
    }
}
