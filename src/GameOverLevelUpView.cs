using System.Collections;
using UnityEngine;

/// <summary>
/// 升级界面
/// </summary>
public class GameOverLevelUpView : MonoBehaviour {

    public GameObject   ExpBar;             //经验条
    public UILabel      LevelLable;         //等级
    public UILabel      AddPercentLable;    //加成
    public UILabel      ExpPercentLable;    //经验加成
    public UISprite     TheYellowBar;       //黄条
    public GameObject   UpgradeAnimation;   //升星动画
    public GameObject   Star;               //升级星
    public GameObject   ReturnButton;       //返回按钮
    public GameObject   EnergyFullGroup;    //体力补充区域
    public GameObject   ScorePercentGroup;  //分数加成组件
    public GameObject RewardGroup;          //奖励控件
    public GameObject ButtonGroup;          //按钮控件
	


    int expPercent = 0;
	// Update is called once per frame
	void Update () 
    {
	    if (expPercent < 100)
        {
            expPercent += (int)(Time.deltaTime * 100);
        }
        else if( expPercent != 100 )
        {
            expPercent = 100;
        }
	
	}

    void OnEnable()
    {
        if ( Service.HasLoadNetData)
        {
            Star.SetActive(false );
            RewardGroup.SetActive(false);
            ButtonGroup.SetActive(false);


            LevelLable.text = (ObjectManager.MyPkgModel.Level - 1).ToString();
            AddPercentLable.text = "分数加成" + (ObjectManager.MyPkgModel.Level*0.5f).ToString() + "%";
            StartCoroutine(PlayAnimation());
        }
    }



    IEnumerator PlayAnimation()
    {
        Star.SetActive(true);
        AudioManager.Instance.Play(UIAudioTypes.LevelUp);
        yield return new WaitForSeconds(1.0f);

        RewardGroup.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        ButtonGroup.SetActive(true);
        LevelLable.text = ObjectManager.MyPkgModel.Level.ToString();
        yield return new WaitForSeconds(0.1f);
    }

    void OnShareButton()
    {
        Vector3 temp = ButtonGroup.transform.localPosition;
        ButtonGroup.transform.localPosition = new Vector3(0, 0, 10000);
#if (UNITY_ANDROID)
        Application.CaptureScreenshot("Screenshot.png");
#else
        Application.CaptureScreenshot("Screenshot.jpg");
#endif
       
        StartCoroutine(ShowShare(temp));
    }

    IEnumerator ShowShare(Vector3 temp)
    {
        yield return new WaitForSeconds(0.1f);
        // The buttons come back after the frame that the screenshot is taken at.
        ButtonGroup.transform.localPosition = temp;
        SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.Countting),string.Empty);
    }

    void MyDontShare()
    {
        SceneManager.UIChangeTo(UIStatus.MainView,
                                        UIMainSubStatus.Ready,
                                        UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
    }
    void MyCloseButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, 
                                        UIMainSubStatus.Ready, 
                                        UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
    }
}
