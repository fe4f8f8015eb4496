using UnityEngine;
using System.Collections;

public class GameOverRankChangeView : View 
{
    public UISprite UpNetPicture;
    public UITexture UpNetTextrue;

    public UISprite DownNetPicture;
    public UITexture DownNetTextrue;
    public UIButton CloseButton;

    public UILabel UpNameLable;             //玩家名
    public UILabel UpScoreLable;            //分数
    public UILabel UpRankLable;             //名次
    public UILabel DownNameLable;           //玩家名
    public UILabel DownScoreLable;          //分数
    public UILabel DownRankLable;           //名次
    public GameObject UpNormal;             //默认的
    public GameObject ToBeNumber1;          //第一名的

    public GameObject ButtonGroup;          //按钮控件
    public GameObject RewardGroup;          //奖励控件

    RankChangeArgs m_RankChangeArgs;

    bool hasRegist = false;

    FriendData MeData = null;
    FriendData TheFriend = null;

    //加载头像网络图片
    public void LoadPicture()
    {
        AssetLoadingManager.Instance.AddPicLoading(MeData.SNSID, MeData.PictureURL);
        AssetLoadingManager.Instance.AddPicLoading(TheFriend.SNSID, TheFriend.PictureURL);
    }

    //加载好友网络图片，设置图片到自定义头像界面
    private  void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs _PicLoadOKArgs = e as PicLoadOKArgs;
        if (MeData != null && TheFriend != null)
        {
            if (_PicLoadOKArgs.Name == MeData.SNSID)
            {
              UpNetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[MeData.SNSID];
            }
                else if (_PicLoadOKArgs.Name == TheFriend.SNSID)
                {
                    DownNetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[TheFriend.SNSID];
                }
           
        }

    }

    void OnEnable()
    {
        if (!hasRegist)
        {
            RegisterEventHandler();
            hasRegist = true;
        }

        if (Service.HasLoadNetData)
        {
            if (MeData != null && TheFriend != null)
            {
                LoadPicture();
            }
            StartCoroutine(PlayAnimation());
        }
    }

    IEnumerator PlayAnimation()
    {
        RewardGroup.SetActive(false);
        ButtonGroup.SetActive(false);
        yield return new WaitForSeconds(0.6f);

        RewardGroup.SetActive(true);

        yield return new WaitForSeconds(0.6f);

        ButtonGroup.SetActive(true);
    }

    //设置最初数据
    public void SetData( NotifyArgs e )
    {
        m_RankChangeArgs = e as RankChangeArgs;

        if (m_RankChangeArgs.CurrentRank == 1)
        {
            ObjectManager.MyPkgModel.AddCoin(2000);
            ObjectManager.MyPkgModel.AddEnergy(1);
            ToBeNumber1.SetActive(true);
            AudioManager.Instance.Play(AudioTypes.BreakLine);
            UpNormal.SetActive(false);
        }
        else 
        {
            ToBeNumber1.SetActive(false);
            UpNormal.SetActive(true);
            AudioManager.Instance.Play(UIAudioTypes.RankUp);
            if ((null != m_RankChangeArgs) && (null != m_RankChangeArgs.MyData) && (null != m_RankChangeArgs.FriendData))
            {
                if (m_RankChangeArgs.MyData.Name.Length > 8)
                {
                    UpNameLable.text = m_RankChangeArgs.MyData.Name.Substring(0, 8);
                }
                else
                {
                    UpNameLable.text = m_RankChangeArgs.MyData.Name;
                }
                UpScoreLable.text = m_RankChangeArgs.MyData.Score.ToString( "N0" );
                UpRankLable.text = m_RankChangeArgs.CurrentRank.ToString();

                if (m_RankChangeArgs.FriendData.Name.Length > 8)
                {
                    DownNameLable.text = m_RankChangeArgs.FriendData.Name.Substring(0, 8);
                }
                else
                {
                    DownNameLable.text = m_RankChangeArgs.FriendData.Name;
                }
                DownScoreLable.text = m_RankChangeArgs.FriendData.Score.ToString("n0");
                DownRankLable.text = (m_RankChangeArgs.CurrentRank + 1).ToString();

                //图片设置
                TheFriend = m_RankChangeArgs.FriendData;
                MeData = m_RankChangeArgs.MyData;
                LoadPicture();
            }
        }
        
    }

    void MyCloseButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView,
                                            UIMainSubStatus.Ready,
                                            UIGameOverSubStatus.Countting);
        GameOverView.hasLevelUp = false;
        GameOverView.hasRankChange = false;
    }

    void OnShareButton()
    {
        Vector3 temp = ButtonGroup.transform.localPosition;
        ButtonGroup.transform.localPosition = new Vector3(0, 0, 10000);
#if (UNITY_ANDROID )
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
        if (ToBeNumber1.activeSelf)
        {
            SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.BeFirst), string.Empty);
        }
        else
        {

            SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.RankChange), string.Empty);
        }
    }

    void MyDontShare()
    {
        if( GameOverView.hasLevelUp == true )
        {
            SceneManager.UIChangeTo(   UIStatus.GameOver,
                                        UIMainSubStatus.Rank,
                                        UIGameOverSubStatus.LevelUp);
            GameOverView.hasLevelUp = false;
        }
        else 
        {
            SceneManager.UIChangeTo(UIStatus.MainView,
                                        UIMainSubStatus.Rank,
                                        UIGameOverSubStatus.Countting);
        }
    }
    //注册响应模块的方法
    protected void RegisterEventHandler()
    {
        //自定义图片加载成功
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }
}
