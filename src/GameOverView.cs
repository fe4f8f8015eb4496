using System.Collections;
using UnityEngine;

/// <summary>
/// 游戏结束界面
/// </summary>
public class GameOverView : View 
{
    public GameOverCounttingView GameOverCounttingView;
    public GameOverLevelUpView   GameOverLevelUpView;
    public GameOverRankChangeView GameOverRankChangeView;

    public static bool hasRankChange = false;          //是否有排名变化
    public static bool hasLevelUp = false;             //是否有升级
    bool hasRigist = false; 

    void OnEnable()
    {
        if (!hasRigist)
        {
            RegisterEventHandler();
            hasRigist = true;
        }

        if (Service.HasLoadNetData)
        {   
        }
    }


    void OnShareButton()
    {
#if (UNITY_ANDROID)
        Application.CaptureScreenshot("Screenshot.png");
#else
        Application.CaptureScreenshot("Screenshot.jpg");
#endif
        StartCoroutine(ShowShare());
    }
    IEnumerator ShowShare()
    {
        yield return new WaitForSeconds(0.1f);
        SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.Countting),string.Empty);
    }
    protected void RegisterEventHandler()
    {
    }
}
