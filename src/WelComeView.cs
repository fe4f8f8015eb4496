using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;


public class WelComeView : View
{
    public GameObject LoadingText;
    public GameObject ReadyText;
    public GameObject LoadingUI;
    /// <summary>
    /// Drives the startup screen. It loads OutsideScene additively and, once loading is done,
    /// raises UITipsDown and starts a version check. After the login-data event it shows the ready
    /// text and enables the continue button. That button picks the next screen from player settings
    /// and the package model, then destroys the loading UI. IsAndroid is set to false in Awake, so
    /// Start always shows the loading text and schedules the scene load.
    /// </summary>
    public GameObject LoadingView;

    private AsyncOperation async = null;
    private bool isLogin;
    private bool isLoginOk;
    private bool IsAndroid;

    private void Awake()
    {
        AddEventHandler(NotifyEventTypes.ActionLoadNetLogInDataOver.ToString(), LoginOKEvent);
        IsAndroid = false;
    }

    private void Start()
    {
        if (IsAndroid == false)
        {
            LoadingText.SetActive(true);
        }
        else
        {
            LoadingText.SetActive(false);
        }
        ReadyText.SetActive(false);
        if (IsAndroid == false)
        {
            // Invoke calls LoadUIScene by name after 0.1 seconds.
            Invoke("LoadUIScene", 0.1f);
        }
    }

    /// <summary>
    /// Waits 2 seconds, then quits the application.
    /// </summary>
    private IEnumerator QuiteApp()
    {
        yield return new WaitForSeconds(2);
        Application.Quit();
    }

    private void Update()
    {
        // isLogin makes this branch run only on the first frame after the additive load finishes.
        if (async != null && async.isDone == true && isLogin == false)
        {
            isLogin = true;
            LoadingText.SetActive(false);
            RaiseEvent(NotifyEventTypes.UITipsDown.ToString(), null);
            new CheckVersionCommand().CheckVersionService();
        }
    }

    private void LoadUIScene()
    {
        // The additive load keeps the current scene and its objects alive alongside OutsideScene.
        async = Application.LoadLevelAdditiveAsync("OutsideScene");
    }

    private void LoginOKEvent(NotifyArgs e)
    {
        // EnableToClick runs 0.1 seconds after login data arrives.
        Invoke("EnableToClick", 0.1f);
    }

    private void EnableToClick()
    {
        ReadyText.SetActive(true);
        isLoginOk = true;
    }

    private void GoOnButton()
    {
        // Presses are ignored until the login-data event has enabled clicking.
        if (isLoginOk == true)
        {
            StartCoroutine(DestroyLoadingUI());
        }
    }

    /// <summary>
    /// Checks in order: the guide flag, then the daily prize, then level bands of up to 4, 5 to 8,
    /// and above 8. Levels 5 to 8 read SkillList[0] to [3], so that list needs at least four
    /// entries. In both random branches, Range(0, 100) yields 0 to 99, and values 51 to 99 (49 of
    /// 100) go to the main view while the other 51 go to the promotion page.
    /// </summary>
    private IEnumerator DestroyLoadingUI()
    {
        if (PlayerSetting.IsGuide)
        {
            SceneManager.UIChangeToPropaganda(PropagandaType.FirstInGame);
        }
        else if (PlayerSetting.IsGetDaylyPrize)
        {
            SceneManager.UIChangeToDaylyFever(FromUser.getInstance().loginCount);
        }
        else if (ObjectManager.MyPkgModel.Level <= 4)
        {
            if (ObjectManager.MyPkgModel.PetList.Count > 0)
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
            }
            else
            {
                SceneManager.UIChangeToPropaganda(PropagandaType.Pet);
            }
        }
        else if (ObjectManager.MyPkgModel.Level <= 8 && ObjectManager.MyPkgModel.Level > 4)
        {
            if (ObjectManager.MyPkgModel.SkillList[0].CurrentLevel > 1 || ObjectManager.MyPkgModel.SkillList[1].CurrentLevel > 1 || ObjectManager.MyPkgModel.SkillList[2].CurrentLevel > 1 || ObjectManager.MyPkgModel.SkillList[3].CurrentLevel > 1)
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
            }
            else
            {
                int randomNum = UnityEngine.Random.Range(0, 100);
                if (randomNum > 50)
                {
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
                }
                else
                {
                    SceneManager.UIChangeToPropaganda(PropagandaType.Growing);
                }
            }

        }
        else if (ObjectManager.MyPkgModel.Level > 8)
        {
            // Main view only when more than one avatar is owned.
            if (ObjectManager.MyPkgModel.AvatarList.FindAll(item => item.IsOwn).Count > 1)
            {
                SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
            }
            else
            {
                int randomNum = UnityEngine.Random.Range(0, 100);
                if (randomNum > 50)
                {
                    SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
                }
                else
                {
                    SceneManager.UIChangeToPropaganda(PropagandaType.Avatar);
                }
            }
        }
        // The loading UI is destroyed 0.01 seconds after the screen change has been requested.
        yield return new WaitForSeconds(0.01f);
        Destroy(LoadingUI);
    }
}
