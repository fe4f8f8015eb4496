/*
 * Shows one achievement row: name, description, reward amount, a progress bar with a
 * "current/needed" label, and which of three claim states applies. SetData fills everything from
 * MyData and calls setProgress, which reads the live counter matching the achievement's
 * LogRecordTypes from the shared models. Each time the row is enabled, Sort waits briefly, renames
 * the row from its SortIndex and refreshes it. Clicking the claim button marks this row and asks
 * the task model for the reward. The gift notification is heard by every row but switches only the
 * marked row to the collected state.
 */
using System;
using UnityEngine;

/// <summary>
/// 成就列表项
/// </summary>
public class MissionViewAchieveItem : View
{
    // 游戏中设置进度条UI
    public GameObject GameProgress;
    // 进度数值
    public UILabel ProText;
    // 进度条
    public UISlider Progress;
    // 奖励图标
    public UISprite Icon;
    // 成就名称
    public UILabel MissionName;
    // 成就描述
    public UILabel MissionDes;
    // 奖励数字
    public UILabel NumLabel;

    /// <summary>
    /// GetObj, GotObj and NoReachObj are the claimable, already-collected and not-yet-reached
    /// states; SetData keeps exactly one of them active.
    /// </summary>
    public GameObject GetObj;

    public GameObject GotObj;

    public GameObject NoReachObj;

    // 保存数据
    public AchiData MyData;

    //是否点的激活
    bool m_activeFlag;

    /// <summary>
    /// Every case follows one pattern. If the achievement is achieved, the progress UI is hidden;
    /// otherwise the slider is set to current divided by MyData.CountNeed and the label is written.
    /// Large numbers are shown in units of 万 (ten thousand) using integer division, so the label
    /// rounds down while the slider uses the exact ratio. A type with no case leaves the progress
    /// UI untouched.
    /// </summary>
    public void setProgress(LogRecordTypes t)
    {
        LucasModel model = ObjectManager.MyLucasModel;
        switch (t)
        {
            case LogRecordTypes.GetEnterFever:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    // Example: CountNeed 25000 gives tempNeed 2 and w "万", so the needed part
                    // reads "2万"; CountNeed 9999 is shown as is.
                    int tempNeed = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }

                    // The fever count itself is never abbreviated here, so 12000 against CountNeed
                    // 20000 reads "12000/2万" while the slider sits at 0.6.
                    float tempPro = model.MyFeverTime;
                    // The cast makes this float division; a CountNeed of 0 gives infinity or NaN
                    // instead of throwing.
                    this.Progress.sliderValue = tempPro / (float)MyData.CountNeed;
                    this.ProText.text = model.MyFeverTime.ToString() + slesh + tempNeed + w;
                }
                break;
            // Same as GetEnterFever, but progress is AchiModel.EnterfeverTimes, again shown
            // unabbreviated.
            case LogRecordTypes.HaveEnterFever:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }
                    float tempPro = AchiModel.EnterfeverTimes;
                    this.Progress.sliderValue = tempPro / (float)MyData.CountNeed;
                    this.ProText.text = AchiModel.EnterfeverTimes + slesh + tempNeed + w;
                }                
                break;
            case LogRecordTypes.GetCoin:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }

                    // curPro keeps the exact coin count for the slider, while tempPro holds the
                    // abbreviated count for the label.
                    float curPro = model.Coin;
                    // From 10000 coins the separator becomes "万/". So 34567 coins against
                    // CountNeed 50000 shows "3万/5万", with the slider at about 0.69.
                    if (model.Coin >= 10000)
                    {
                        slesh = "万/";
                        tempPro = model.Coin / 10000;
                    }
                    else
                    {
                        tempPro = model.Coin;
                    }
                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }
                break;
            case LogRecordTypes.GetScore:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }
                    float curPro = model.Score;
                    // Score uses a strict comparison, so exactly 10000 stays "10000/…" while 10001
                    // becomes "1万/…".
                    if (model.Score > 10000)
                    {
                        slesh = "万/";
                        tempPro = model.Score / 10000;
                    }
                    else
                    {
                        tempPro = model.Score;
                    }
                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }
                break;
            case LogRecordTypes.GetClear:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }
                    // GetClear reads ClearTimes from the LucasModel; HaveClear below reads
                    // AchiModel.ClearTimes instead.
                    float curPro = model.ClearTimes;
                    if (model.ClearTimes >= 10000)
                    {
                        slesh = "万/";
                        tempPro = model.ClearTimes / 10000;
                    }
                    else
                    {
                        tempPro = model.ClearTimes;
                    }

                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }
                break;
            case LogRecordTypes.HaveArrive:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }
                    // Progress is model.PosLevel, abbreviated the same way as coins.
                    float curPro = model.PosLevel;
                    if (model.PosLevel >= 10000)
                    {
                        slesh = "万/";
                        tempPro = model.PosLevel / 10000;
                    }
                    else
                    {
                        tempPro = model.PosLevel;
                    }

                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }
               
                break;
            case LogRecordTypes.HaveLevel:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }
                    // Progress is the package model's Level.
                    float curPro = ObjectManager.MyPkgModel.Level;
                    if (ObjectManager.MyPkgModel.Level >= 10000)
                    {
                        slesh = "万/";
                        tempPro = ObjectManager.MyPkgModel.Level / 10000;
                    }
                    else
                    {
                        tempPro = ObjectManager.MyPkgModel.Level;
                    }

                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }
                break;
            case LogRecordTypes.HaveCoin:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }
                    // Progress is AchiModel.CollectCoins, not the coin balance that GetCoin reads.
                    float curPro = AchiModel.CollectCoins;
                    if (AchiModel.CollectCoins >= 10000)
                    {
                        slesh = "万/";
                        tempPro = AchiModel.CollectCoins / 10000;
                    }
                    else
                    {
                        tempPro = AchiModel.CollectCoins;
                    }

                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }

                break;
            case LogRecordTypes.HaveScore:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }
                    // HaveScore reads the same model.Score as GetScore, with the same strict
                    // comparison.
                    float curPro = model.Score;
                    if (model.Score > 10000)
                    {
                        slesh = "万/";
                        tempPro = model.Score / 10000;
                    }
                    else
                    {
                        tempPro = model.Score;
                    }
                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }
                break;
            case LogRecordTypes.HavePet:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    // Pet progress is the size of the owned pet list and no value is abbreviated,
                    // so 3 pets against CountNeed 10 shows "3/10".
                    int tempCount = ObjectManager.MyPkgModel.PetList.Count;

                    float curPro = ObjectManager.MyPkgModel.PetList.Count;
                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempCount.ToString() + "/" + MyData.CountNeed;
                }
                break;
            case LogRecordTypes.HaveClear:
                if (MyData.IsAchieve)
                {
                    this.GameProgress.SetActive(false);
                }
                else
                {
                    int tempNeed = 0;
                    int tempPro = 0;
                    string slesh = "/";
                    string w = string.Empty;
                    if (MyData.CountNeed >= 10000)
                    {
                        tempNeed = MyData.CountNeed / 10000;
                        w = "万";
                    }
                    else
                    {
                        tempNeed = MyData.CountNeed;
                    }

                    // Here the comparison and division run on the float copy, which is cast back
                    // to int for the label; 25000 clears gives "2万/".
                    float curPro = AchiModel.ClearTimes;
                    if (curPro >= 10000)
                    {
                        slesh = "万/";
                        tempPro = (int)curPro / 10000;
                    }
                    else
                    {
                        tempPro = (int)(curPro);
                    }
                    this.Progress.sliderValue = curPro / (float)MyData.CountNeed;
                    this.ProText.text = tempPro + slesh + tempNeed + w;
                }

                break;
        }


    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData()
    {
        // Clearing the flag means a row refreshed after a click no longer accepts the pending gift
        // notification.
        m_activeFlag = false;
        MissionName.text = MyData.Name;
        MissionDes.text = MyData.Description;
        // The reward icon is always the coin sprite, and the shown amount is RewardDiamonds times
        // 40, so 3 diamonds display as "120".
        this.Icon.spriteName = "icon_jinbi";
        this.NumLabel.text = (MyData.RewardDiamonds * 40).ToString();
        setProgress(MyData.LogType);
        // IsCollect is only consulted once IsAchieve is true, so collected takes priority over
        // merely achieved.
        if (MyData.IsAchieve)
        {
            if (MyData.IsCollect)
            {
                GotObj.SetActive(true);
                NoReachObj.SetActive(false);
                GetObj.SetActive(false);
            }
            else
            {
                GetObj.SetActive(true);
                GotObj.SetActive(false);
                NoReachObj.SetActive(false);
            }
        }
        else
        {
            NoReachObj.SetActive(true);
            GetObj.SetActive(false);
            GotObj.SetActive(false);
        }
    }

    /// <summary>
    /// Awake runs once per instance, so the gift handler is registered a single time however often
    /// the row is enabled.
    /// </summary>
    void Awake()
    {
        AddEventHandler(NotifyEventTypes.ActionRecieveAchievementGift.ToString(), GetAchievementSucess);
    }
    void OnEnable()
    {
        // Each enable restarts Sort, so reopening the list re-reads MyData.
        StartCoroutine(Sort());
    }
    /// <summary>
    /// 设置排列顺序
    /// </summary>
    /// <returns></returns>
    System.Collections.IEnumerator Sort()
    {
        // After the 0.1 second wait, a row whose MyData is still null is neither renamed nor
        // refreshed.
        yield return new WaitForSeconds(0.1f);
        if (MyData != null)
        {
            // Indices below 10 get a leading zero so that names compared as strings follow numeric
            // order up to 99. For example, 7 becomes "07", which precedes "12".
            if (MyData.SortIndex < 10)
            {
                transform.name = "0" + MyData.SortIndex;
            }
            else
            {
                transform.name = MyData.SortIndex.ToString();
            }
            SetData();
        }
    }
    void OnGetButtonClick()
    {
        // The flag marks this row as the one awaiting the reward, because every row hears the same
        // gift notification.
        m_activeFlag = true;
        // AchiID is sent as a string, and the visible state does not change until the gift
        // notification arrives.
        ObjectManager.MyTaskModel.RqtGetAchiReward(MyData.AchiID.ToString());

    }
    void GetAchievementSucess(NotifyArgs e)
    {
        // Only this item's own reward, once collected, turns it to the collected state.
        if (m_activeFlag && MyData.IsCollect)
        {
            // Clearing the flag stops later gift notifications from touching this row again.
            m_activeFlag = false;
            GetObj.SetActive(false);
            GotObj.SetActive(true);

        }
    }
}
