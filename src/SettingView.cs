/*
 * Settings panel that shows the player ID and version and toggles the sound and music flags in
 * PlayerSetting. Each toggle swaps the button sprite and its open and closed groups. SetActive
 * shows the new group first and hides the old one 0.01 s later, so one of each pair stays visible
 * during the swap. Test buttons sit in TestGroup, which is shown only when isTest is set.
 */
using UnityEngine;
using System.Collections;
using System;

public class SettingView : MonoBehaviour {

    public UILabel SoundLable;
    public UILabel MusicLable;
    public UILabel VsionLable;
    public UILabel PlayerNameLable;
    public UILabel PlayerIDLable;

    public UISprite SoundSprite;
    public UISprite MusicSprite;
    public bool SoundSwitch = true;
    public bool MusicSwitch = true;
    public GameObject SoundCloseGroup, SoundOpenGroup, MusicCloseGroup, MusicOpenGroup;

    private bool isTest = false;/// <summary>
    /// 测试升级
    ///1. 选择对应的按钮
    ///2。 调协方法TestAddExp()
    /// </summary>
    public GameObject TestGroup;
    void OnEnable()
    {
        // Labels and toggles refresh only once network data has loaded; TestGroup visibility is
        // set regardless.
        if (Service.HasLoadNetData)
        {
            PlayerIDLable.text = "用户ID:" + PlayerSetting.GameID;
            VsionLable.text = PlayerSetting.Version;
            
            if (PlayerSetting.IsSound)
            {
                SoundSprite.spriteName = "btn_yinxiao_kaiqi";
                StartCoroutine(SetActive(SoundCloseGroup, SoundOpenGroup));
            }
            else
            {
                SoundSprite.spriteName = "btn_yinxiao_guanbi";
                StartCoroutine(SetActive(SoundOpenGroup, SoundCloseGroup));
            }

            if (PlayerSetting.IsMusic)
            {
                MusicSprite.spriteName = "btn_yinyue_kaiqi";
                StartCoroutine(SetActive(MusicCloseGroup, MusicOpenGroup));
            }
            else
            {
                MusicSprite.spriteName = "btn_yinyue_guanbi";
                StartCoroutine(SetActive(MusicOpenGroup, MusicCloseGroup));
            }
        }

        if (isTest)
        {
            TestGroup.SetActive(true);
        }
        else
        {
            TestGroup.SetActive(false);
        }
    }

    private void MySoundButton()
    {
        if (PlayerSetting.IsSound)
        {
            SoundSprite.spriteName = "btn_yinxiao_guanbi";
            StartCoroutine(SetActive(SoundOpenGroup, SoundCloseGroup));
            PlayerSetting.IsSound = false;
        }
        else
        {
            SoundSprite.spriteName = "btn_yinxiao_kaiqi";
            StartCoroutine(SetActive(SoundCloseGroup, SoundOpenGroup));
            PlayerSetting.IsSound = true;
        }
    }
    private void MyMusicButton()
    {
        if (PlayerSetting.IsMusic)
        {
            MusicSprite.spriteName = "btn_yinyue_guanbi";
            StartCoroutine(SetActive(MusicOpenGroup, MusicCloseGroup));
            PlayerSetting.IsMusic = false;
        }
        else
        {
            MusicSprite.spriteName = "btn_yinyue_kaiqi";
            StartCoroutine(SetActive(MusicCloseGroup, MusicOpenGroup));
            PlayerSetting.IsMusic = true;
        }
    }

    private IEnumerator SetActive(GameObject objTrue,GameObject objFalse)
    {
        objTrue.SetActive(true);
        yield return new WaitForSeconds(0.01f);
        objFalse.SetActive(false);
    }

    private void MyReturnButton()
    {
        // Returns to the Ready screen.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
    }

    private void TestAddExp()
    {
        // Adds exactly what is missing for the next level (need 100, have 70, add 30) to both
        // FromUser and the package model, then reopens the setting view.
        int expNeed = ObjectManager.MyPkgModel.ExpNeed;
        int exp = ObjectManager.MyPkgModel.Exp;
        FromUser.getInstance().exp += (expNeed - exp);
        ObjectManager.MyPkgModel.AddExp(expNeed - exp);
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Setting, UIGameOverSubStatus.Countting);
    }

    private void TestAddNum()
    {
        // Raises the fever count in FromUser and AchiModel together, then feeds the new total to
        // the achievement tally.
        FromUser.getInstance().feverTimes += 1;
        AchiModel.EnterfeverTimes += 1;
        ObjectManager.MyAchiModel.SumUp(LogRecordTypes.HaveEnterFever, FromUser.getInstance().feverTimes);
    }
}
