/*
 * Drives the in-game HUD: score and coin labels, the mission panel, the bonus-letter row, a fever
 * countdown bar and warning flags. Awake binds model properties and notify events once, and each
 * handler then switches which UI groups are active. Update runs three per-frame timers: it hides
 * the mission panel after five seconds, holds back a completed-mission display until the fever bar
 * is gone, and shrinks the fever bar. SetData runs from OnEnable once network data is loaded and
 * rebuilds the starting layout, with guide mode overriding it. Warning flags are clones of
 * WarmingTag, tracked in WarmingFlags by horizontal position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GamingView : View
{

    public GameObject Break;
    public Camera UICamera;
    public GameObject WarmingTag;

    public GameObject BonusImageGroup;

    public GameObject MissionGroup;
    public GameObject BonusBarGroup;
    public GameObject MissionTipsGroup;

    public GameObject WarmingGroup;
    public Transform TimeCountter;
    public UILabel MissionDetailLable;
    public UILabel MissionName;
    public UILabel MissionRewardNum;
    public UILabel ScoreLable;
    public UILabel CoinLable;
    public UISprite[] BONUS;
    public GameObject MissionTipGroup;
    public GameObject StopButton;
    public GameObject LiBaoBtn;
    public UILabel TimeLable;

    /// <summary>
    /// Set when a task completes; Update turns it into a ShowMission call once the fever bar is
    /// hidden.
    /// </summary>
    private bool m_showMissionComplete = false;
    private bool hasRigist = false;
    /// <summary>
    /// Seconds left before the shown mission panel is hidden; Update counts it down while
    /// hasReturnToBonus is false.
    /// </summary>
    private float m_showMissionTime = 0;
    /// <summary>
    /// False while the mission panel is up and waiting on its timer; ShowMission clears it and
    /// Update sets it back when the panel is hidden.
    /// </summary>
    private bool hasReturnToBonus = true;
    /// <summary>
    /// Fever seconds remaining, shown truncated in TimeLable; totleTime keeps the full length so
    /// the bar shrinks at a fixed rate.
    /// </summary>
    float BarCountting = 0;
    int totleTime = 1;

    /// <summary>
    /// Live warning flag clones, one per shown warning, matched by ID against each event's PosX.
    /// </summary>
    List<WarmingFlag> WarmingFlags = new List<WarmingFlag>();

    #region UnityFunction

    void Awake()
    {
        // Handlers are bound once per instance, so waking again does not register them twice.
        if (!hasRigist)
        {
            RegisterEventHandler();
            hasRigist = true;
        }
    }

    void Start()
    {
        TimeCountter.gameObject.SetActive(false);
        BonusBarGroup.SetActive(false);
        // WarmingTag is the template that each warning clones, so it is parked far off screen
        // rather than destroyed.
        WarmingTag.gameObject.transform.localPosition = new Vector3(1000, 1000, 1000);
        if (FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") != -1)
        {
            LiBaoBtn.SetActive(false);
        }
        LiBaoBtn.SetActive(false);
        BonusImageGroup.SetActive(SDKManager.isShowBonus);
    }

    void OnEnable()
    {
        // The refresh waits until network data is in, since SetData reads the player and task
        // models.
        if (Service.HasLoadNetData)
        {
            SetData();

            GameOverView.hasLevelUp = false;
            GameOverView.hasRankChange = false;
            // Flags left over from the previous run are destroyed, so a new run starts with none.
            ClearAllFlag();
        }
    }

    public void onLiBaoBtn()
    {
    }

    private void ShowMissionTips()
    {
        if (SDKManager.isShowBonus)
        {
            BonusImageGroup.SetActive(true);
        }
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);

        BonusBarGroup.SetActive(false);

        MissionName.text = "任务：" + ObjectManager.MyTaskModel.TaskChoice.Description;
        MissionRewardNum.text = ObjectManager.MyTaskModel.TaskChoice.RewardCoins.ToString();
        MissionTipsGroup.animation.Play("MissionTipShow");
      
    }

    private void Update()
    {
        // Mission timer: after ShowMission sets five seconds, the panel stays up until the count
        // reaches zero, then HideMission runs unless in guide mode; setting hasReturnToBonus stops
        // this branch from firing again.
        if(!hasReturnToBonus)
        {
            if (m_showMissionTime > 0)
            {
                m_showMissionTime -= Time.deltaTime;
            }
            else
            {
                if (!PlayerSetting.IsGuide)
                {
                    StartCoroutine(HideMission());
                }
                hasReturnToBonus = true;
            }
        }
        

        if(m_showMissionComplete)
        {
            // A completed mission waits while the fever countdown is visible, so it does not cover
            // the fever bar.
            if (!TimeCountter.gameObject.activeSelf)
            {
                ShowMission();
                m_showMissionComplete = false;
            }
            
        }
        if(BarCountting>0)
        {
            // The bar starts at width 442 in BeginCountFever and loses 442/totleTime per second,
            // e.g. 44.2 per second for a 10-second fever, so it empties about when the time runs
            // out; shrinking stops once the width is at or below 0.5.
            if(TimeCountter.gameObject.transform.localScale.x>0.5f)
            {
                TimeCountter.gameObject.transform.localScale -= new Vector3((Time.deltaTime) * (442.0f / totleTime), 0, 0);
            }
            // The label shows whole seconds left, e.g. 9.7 remaining reads 9.
            TimeLable.text = ((int)BarCountting).ToString();
            BarCountting -= Time.deltaTime;
        }
    }

    private void ShowMission()
    {
        if (SDKManager.isShowBonus)
        {
            BonusImageGroup.SetActive(true);
            BonusImageGroup.animation.Play("LetterHide");
        }
        MissionGroup.SetActive(true);
        MissionGroup.animation.Play("MissionShow");
        // Starts the five-second display that Update counts down before calling HideMission.
        m_showMissionTime = 5;

        hasReturnToBonus = false;
    }

    IEnumerator HideMission()
    {
        MissionGroup.SetActive(true);
        MissionGroup.animation.Play("MissionHide");

        // Waits for the hide clip to finish before the bonus letters return, so the two animations
        // do not overlap.
        yield return new WaitForSeconds( MissionGroup.animation.GetClip("MissionHide").length);

        if (SDKManager.isShowBonus)
        {
            BonusImageGroup.SetActive(true);
            BonusImageGroup.animation.Play("LetterShow");
        }
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);
    }


    public void SetData()
    {
        if (ObjectManager.MyLucasModel != null)
        {
            ScoreLable.text = ObjectManager.MyLucasModel.Score.ToString("N0");
            CoinLable.text = ObjectManager.MyLucasModel.Coin.ToString("N0");
        }

        // Guide mode hides the mission parts and the stop and gift buttons and shows the bonus
        // bar; normal play does the reverse.
        if (PlayerSetting.IsGuide)
        {
            if (SDKManager.isShowBonus)
            {
                BonusImageGroup.SetActive(true);
            }
            MissionTipGroup.SetActive(false);
            MissionGroup.SetActive(false);
            BonusBarGroup.SetActive(true);
            StopButton.SetActive(false);
            LiBaoBtn.SetActive(false);
        }
        else
        {
            if (SDKManager.isShowBonus)
            {
                BonusImageGroup.SetActive(true);
            }
            MissionTipGroup.SetActive(true);
            MissionGroup.SetActive(true);
            BonusBarGroup.SetActive(false);
            StopButton.SetActive(true);
            LiBaoBtn.SetActive(true);
        }

        // All bonus letters start hidden; BonusWordChangeHandle reveals them as they are
        // collected.
        CommonTools.ApplyAllItem(BONUS, item =>
        {
            item.gameObject.SetActive(false);
        });

        // With a chosen task, the tips panel announces it; with none, the mission panel shows the
        // task-used-up text instead.
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            MissionTipsGroup.SetActive(true);

            if (ObjectManager.MyTaskModel.TaskChoice.TaskSucess)
            {
                MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description + "  (完成)";
            }
            else
            {
                MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description;
            }
            ShowMissionTips();
             
        }
        else
        {
            MissionTipsGroup.SetActive(false);
            ShowMission();
            MissionDetailLable.text = CommonTools.LanguageEnumToContentString(LanguageType.TaskUseOut);
        }

        // The guide layout is applied again because ShowMission above turns MissionGroup back on;
        // this leaves guide mode with the mission hidden and the bonus bar shown.
        if(PlayerSetting.IsGuide)
        {
            if (SDKManager.isShowBonus)
            {
                BonusImageGroup.SetActive(true);
            }
            MissionTipGroup.SetActive(false);
            MissionGroup.SetActive(false);
            BonusBarGroup.SetActive(true);
            StopButton.SetActive(false);
            LiBaoBtn.SetActive(false);
        }
    }

    #endregion

    #region Control

    private void MyStopButton()
    {
        new PauseJumpingCommand().Execute();
    }

    #endregion

    #region NotifyHandle

    private void ScoreChangeHandle(NotifyArgs e)
    {
        ScoreLable.text = ObjectManager.MyLucasModel.Score.ToString("N0");
    }

    private void CoinChangeHandle(NotifyArgs e)
    {
        CoinLable.text = ObjectManager.MyLucasModel.Coin.ToString("N0");
    }

    private void ExperienceChangeHandle(NotifyArgs e)
    {
    }

    private void PosLevelChangeHandle(NotifyArgs e)
    {
    }

    private void BonusWordChangeHandle(NotifyArgs e)
    {
        CommonTools.ApplyAllItem(BONUS, item =>
        {
            // Each letter sprite whose object name is contained in the player's BonusWord is shown
            // and its scale tween played; the rest are hidden and their tweens reset.
            if (ObjectManager.MyLucasModel.BonusWord.Contains(item.name))
            {
                item.gameObject.SetActive(true);
                item.gameObject.GetComponent<TweenScale>().Play(true);
            }
            else
            {
                item.gameObject.SetActive(false);
                item.gameObject.GetComponent<TweenScale>().Reset();
            }
        });
    }

    private void TaskCompleteHandler(NotifyArgs e)
    {
        // Only flags the display here; Update shows the mission once the fever bar is gone.
        m_showMissionComplete = true;
        MissionDetailLable.text = ObjectManager.MyTaskModel.TaskChoice.Description + "  (完成)";
    }

    private void EnterFeverHandler(NotifyArgs e)
    {
        StartCoroutine(BeginCountFever(e));
    }

    IEnumerator BeginCountFever(NotifyArgs e)
    {
        // The fever event is expected to carry UIEnergyCountClickArgs, whose Time is the fever
        // length in seconds.
        UIEnergyCountClickArgs _UIEnergyCountClickArgs = e as UIEnergyCountClickArgs;
        // Resets the bar to its full width of 442 for Update to shrink.
        TimeCountter.localScale = new Vector3(442.0f, TimeCountter.transform.localScale.y, TimeCountter.transform.localScale.z);
        TimeCountter.gameObject.SetActive(true);
        totleTime = _UIEnergyCountClickArgs.Time;
        BarCountting = _UIEnergyCountClickArgs.Time;
        if (SDKManager.isShowBonus)
        {
            BonusImageGroup.SetActive(true);
            BonusImageGroup.animation.Play("LetterHide");
        }
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(true);

        // When the fever ends, the letters return and the fever bar and mission panel are hidden.
        yield return new WaitForSeconds((float)_UIEnergyCountClickArgs.Time);

        if (SDKManager.isShowBonus)
        {
            BonusImageGroup.SetActive(true);
            BonusImageGroup.animation.Play("LetterShow");
        }
        TimeCountter.gameObject.SetActive(false);
        MissionGroup.SetActive(false);
        BonusBarGroup.SetActive(false);
    }

    #region MyFlagContronl

    public void ClearAllFlag()
    {
        // Every flag object is destroyed before the list is emptied, so no clones stay in the
        // scene.
        CommonTools.ApplyAllItem(WarmingFlags, item =>
        {
            Destroy(item.TheFlag);
        });
        WarmingFlags.Clear();
    }

    private void ShowWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs _ShowWarmingEvent = e as EventWarningArgs;

        WarmingFlag _WarmingFlag = new WarmingFlag();
        _WarmingFlag.TheFlag = GameObject.Instantiate(WarmingTag) as GameObject;
        _WarmingFlag.TheFlag.transform.parent = transform;
        // X is PosX scaled by 6.667; the y comes from the 2D camera at 90% of viewport height and
        // is set while parented here, then after the move under WarmingGroup the world y and z are
        // zeroed.
        _WarmingFlag.TheFlag.transform.localPosition = new Vector3(_ShowWarmingEvent.PosX * 6.667f + 0, RootPanelManager.Instance.My2DCM.ViewportToWorldPoint(new Vector3(0, 0.9f, 0)).y, 0);
        _WarmingFlag.TheFlag.transform.parent = WarmingGroup.transform;
        _WarmingFlag.TheFlag.transform.position = new Vector3(_WarmingFlag.TheFlag.transform.position.x, 0, 0);
        // Copies the template's scale, since reparenting changes the local scale.
        _WarmingFlag.TheFlag.transform.localScale = new Vector3(WarmingTag.transform.localScale.x, WarmingTag.transform.localScale.y, WarmingTag.transform.localScale.z);
        // PosX is the key later events use to find this flag; two warnings at the same PosX give
        // two flags, and Find returns the first.
        _WarmingFlag.ID = _ShowWarmingEvent.PosX;
        _WarmingFlag.TheFlag.SetActive(true);
        WarmingFlags.Add(_WarmingFlag);
    }

    private void ChangeWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs _ChangeWarmingEvent = e as EventWarningArgs;
        // Looks up the flag by PosX; positions with no flag are ignored.
        WarmingFlag _WarmingFlag = WarmingFlags.Find(item =>
            {
                return item.ID == _ChangeWarmingEvent.PosX;
            });
        if (_WarmingFlag != null)
        {
            // Switches the flag icon and plays a fast flicker for a changed warning.
            _WarmingFlag.TheFlag.transform.FindChild("Flag").GetComponent<UISprite>().spriteName = "icon_zaj";
            _WarmingFlag.TheFlag.animation.Play("FlickerFast");
        }
    }

    private void HideWarmingEvent(NotifyArgs e)
    {
        EventWarningArgs _HideWarmingEvent = e as EventWarningArgs;

        WarmingFlag _WarmingFlag = WarmingFlags.Find(item =>
        {
            return item.ID == _HideWarmingEvent.PosX;
        });
        if (_WarmingFlag != null)
        {
            // Destroys the first flag with this PosX and drops it from the list; any others at the
            // same PosX remain.
            Destroy(_WarmingFlag.TheFlag);
            WarmingFlags.Remove(_WarmingFlag);
        }
    }

    private void FirstJumpEvent(NotifyArgs e)
    {
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            // The tips panel hides on the first jump, and only when a task was shown.
            MissionTipsGroup.animation.Play("MissionTipHide");
        }
    }

    private void ShowWarmingItemsEvent(NotifyArgs e)
    {
        WarmingGroup.SetActive(true);
    }

    private void HideWarmingItemsEvent(NotifyArgs e)
    {
        WarmingGroup.SetActive(false);
    }

    #endregion

    #endregion

    #region Init

    /// <summary>
    /// Model bindings refresh labels from MyLucasModel and MyTaskModel, while notify events drive
    /// fever, warnings and the first jump.
    /// </summary>
    protected void RegisterEventHandler()
    {
        // 分数调整
        BindModel(ObjectManager.MyLucasModel, "Score", ScoreChangeHandle);

        // 金币
        BindModel(ObjectManager.MyLucasModel, "Coin", CoinChangeHandle);

        // 经验
        BindModel(ObjectManager.MyLucasModel, "Experience", ExperienceChangeHandle);

        // 被罚
        BindModel(ObjectManager.MyLucasModel, "PosLevelChange", PosLevelChangeHandle);

        // bonus
        BindModel(ObjectManager.MyLucasModel, "BonusWord", BonusWordChangeHandle);

        BindModel(ObjectManager.MyLucasModel, "PosLevel", PosLevelChangeHandle);

        //mission
        BindModel(ObjectManager.MyTaskModel, "TaskOK", TaskCompleteHandler);
        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), EnterFeverHandler);
        // 危险
        AddEventHandler(NotifyEventTypes.EventShowWarning.ToString(), ShowWarmingEvent);
        AddEventHandler(NotifyEventTypes.EventHideWarning.ToString(), HideWarmingEvent);

        AddEventHandler(NotifyEventTypes.FirstJumpInGame.ToString(), FirstJumpEvent);

        AddEventHandler(NotifyEventTypes.EventWarningUnavailable.ToString(), HideWarmingItemsEvent);
        AddEventHandler(NotifyEventTypes.EventWarningAvailable.ToString(), ShowWarmingItemsEvent);
    }

    #endregion
}

class WarmingFlag
{
    public GameObject TheFlag;
    public int ID;
}
