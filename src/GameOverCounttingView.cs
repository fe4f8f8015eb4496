using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 游戏结束统计界面
/// </summary>
public class GameOverCounttingView : View
{
    public UILabel    CoinLable;               //单场奖励金币
    public UILabel    ExpLable;                //单场奖励经验
    public UILabel    LevelLable;              //当前段位
    public UILabel    maxScoreLable;           //最高分
    public UILabel    FinalScoreLable;         //最终得分
    public UILabel    UpgradePercentLable;     //金币奖励加成
    public UILabel    ScorePercentLabel;       //分数奖励加成
    public UILabel    ExpPercentLabel;         //经验加成
    public GameObject CoinCriticalTag;         //双倍奖励中间的箭头
    public GameObject ExpCriticalTag;          //经验双倍奖励中间的箭头
    public GameObject NewScoreRecordSprite;
    public GameObject CoinDoubleAnimation;     //金币双倍动画
    public GameObject RewardGroup;             //奖励部分
    public GameObject ButtonGroup;             //按钮
    public Transform  TheFlyStart;             //飞起来的那个
    public GameObject OKButton;
    public GameObject ShareButton;
    public GameObject BeatGroup;               //战胜了多少人
    public UILabel    BeatPercentLable;        //超越了多少人

    bool hasRegist = false;

    float StartDeltaTime= 4.0f;
    private void Awake()
    {
        OnEnable();
    }

    void Update()
    {
        if ( StartDeltaTime > 0.0f )
        {
            StartDeltaTime -= Time.deltaTime;
        }
        else 
        {
            TheFlyStart.localPosition = new Vector3( 0.0f, Random.Range(-500, 500 ), 2.0f );
            TheFlyStart.gameObject.SetActive( false );
            TheFlyStart.gameObject.SetActive( true );
            StartDeltaTime = 4.0f;
        }



        FinalScoreLable.text = ((int)ScreenScore).ToString("N0");
        ExpLable.text = "+" + ((int)ScreenExp).ToString();
        CoinLable.text = "+" + ((int)ScreenCoin).ToString();
        LevelLable.text = ((int)ScreenLevel).ToString();

        if (ScreenLevel < Level)
        {
            ScreenLevel += Time.deltaTime * Level / 2;
        }
        else
        {
            ScreenLevel = Level;
        }
        if (ScreenScore < Score)
        {
            ScreenScore += Time.deltaTime * Score /2.0f ;
            AudioManager.Instance.Play(UIAudioTypes.CounttingTing);
        }
        else 
        {
            ScreenScore = Score;
        }
        if (ScreenCoin < Coin)
        {
            ScreenCoin += Time.deltaTime * Coin/2;
        }
        else 
        {
            ScreenCoin = Coin;
        }

        if (ScreenExp < Exp)
        {
            ScreenExp += Time.deltaTime * Exp/2;
        }
        else 
        {
            ScreenExp = Exp;
        }



    }

    void OnEnable()
    {
        if (!hasRegist)
        {
            hasRegist = true;
        }

        if (Service.HasLoadNetData)
        {
            if (!hasRegist)
            {
                hasRegist = true;
            }
            else
            {
                ExpLable.text = string.Empty;
                CoinLable.text = string.Empty;
                FinalScoreLable.text = string.Empty;
                maxScoreLable.text = string.Empty;
            }


            TheFlyStart.gameObject.SetActive( false );
            TheFlyStart.gameObject.SetActive(true);
            StartDeltaTime = 4.0f;
           
           
        }
    }

    //战胜好友的百分比
    private float BeastPercent
    {
        get
        {
           

            return ((float)ObjectManager.MyFrdModel.FrdList.Count - (float)ObjectManager.MyFrdModel.GetRank())/ ObjectManager.MyFrdModel.FrdList.Count *100;
        }
    }
    private string BeastPercentStr
    {
        get
        {
            string str = string.Empty;
            if (BeastPercent < 100 && BeastPercent.ToString().Length > 2)
            {
                str = BeastPercent.ToString().Substring(0, 2).TrimEnd('.') + "%";
            }
            else
            {
                str = BeastPercent.ToString() +"%";
            }
            return str;
        }
    }
   
    private float Score;
    private float ScreenScore;

    private float Coin;
    private float ScreenCoin;

    private float Exp;
    private float ScreenExp;

    private float Level;
    private float ScreenLevel;

    NotifyArgs eData;

    //设置奖励数据
    public void SetData( NotifyArgs e )
    {
        eData = e;
        RewardGroup.SetActive( false );
        ButtonGroup.SetActive( false );
        CoinDoubleAnimation.SetActive( false );
        NewScoreRecordSprite.SetActive( false );
        CoinCriticalTag.SetActive( false );
        ExpCriticalTag.SetActive( false );

        SettleOverEventArgs _SettleOverEventArgs = e as SettleOverEventArgs;

        Score = int.Parse(_SettleOverEventArgs.Score);
        Coin = int.Parse(_SettleOverEventArgs.Coin);
        Exp = int.Parse(_SettleOverEventArgs.Exp);
        CommonTools.StaticScore = Score;

        Level = ObjectManager.MyLucasModel.PosLevel;

        maxScoreLable.text = "最高分数:" + AchiModel.maxScore.ToString();

        BeatPercentLable.text = BeastPercentStr;
        if (_SettleOverEventArgs.IsCoinDouble != 0.0f)
        {
            UpgradePercentLable.text = "+100%";
        }
        else 
        {
            UpgradePercentLable.text = string.Empty;

        }
        if (_SettleOverEventArgs.IsExpDouble != 0.0f)
        {
            ExpPercentLabel.text = "+100%";
        }
        else
        {
            ExpPercentLabel.text = string.Empty;

        }

        if (_SettleOverEventArgs.NewRecordScore == true)
        {
            OKButton.transform.localPosition = new Vector3(-172, -404, 0.0f);
            ShareButton.SetActive(true);
            ShareButton.transform.localPosition = new Vector3(172, -404, 0.0f);
        }
        else 
        {
            OKButton.transform.localPosition = new Vector3(0.0f, -404, 0.0f);
            ShareButton.SetActive(false);
        }

        IEnumerable<AvatarData> UsingAvater = from q in ObjectManager.MyPkgModel.AvatarList
                                              where q.IsUsing == true
                                              select q;
        if (GameOverView.hasLevelUp)
        {
            ScorePercentLabel.text = "分数加成\n" + ((ObjectManager.MyPkgModel.Level - 1) * 0.5f + UsingAvater.FirstOrDefault().ScoreAdd * 100) + "%";
        }
        else 
        {
            ScorePercentLabel.text = "分数加成\n" + (ObjectManager.MyPkgModel.Level * 0.5f + UsingAvater.FirstOrDefault().ScoreAdd * 100) + "%";
        }

        ScreenScore = 0.0f;
        ScreenCoin = 0.0f;
        ScreenExp = 0.0f;
        ScreenLevel = 0.0f;

        ExpLable.text = "0";
        CoinLable.text = "0";
        FinalScoreLable.text = "0";

        //删除当前选择的任务
        if (ObjectManager.MyTaskModel.TaskChoice != null)
        {
            ObjectManager.MyTaskModel.RqtDelTask(ObjectManager.MyTaskModel.TaskChoice.ID.ToString());
        }

        if (GameOverView.hasRankChange)
        {
            BeatGroup.SetActive(true);
        }
        else 
        {
            BeatGroup.SetActive( false );
        }
        if (eData != null)
        {
            StartCoroutine(PlayAnimation(eData));
        }
    }

    IEnumerator PlayAnimation( NotifyArgs e )
    {
        SettleOverEventArgs _SettleOverEventArgs = e as SettleOverEventArgs;
        yield return new WaitForSeconds(2);

        if( _SettleOverEventArgs.NewRecordScore )
        {
            NewScoreRecordSprite.SetActive( true );
        }

        yield return new WaitForSeconds( 0.3f );

        RewardGroup.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        if( _SettleOverEventArgs.IsCoinDouble != 0.0f )
        {
            CoinCriticalTag.SetActive(true);
        }
        yield return new WaitForSeconds(0.3f);


        if( _SettleOverEventArgs.IsExpDouble != 0.0f )
        {
            ExpCriticalTag.SetActive(true);
        }
        yield return new WaitForSeconds(0.3f);
        ButtonGroup.SetActive(true);
        yield return new WaitForSeconds(0.4f);


        if (_SettleOverEventArgs.IsCoinDouble != 0.0f)
        {
            CoinDoubleAnimation.SetActive(true);
        }
        yield return new WaitForSeconds(0.2f);

    }

    //关闭按钮
    void RecieveCloseButton()
    {
        RecieveReturnButton();
    }

    
    void OnShareButton()
    {
        Vector3 temp = ButtonGroup.transform.localPosition;
        ButtonGroup.transform.localPosition = new Vector3(0,0,10000);
#if (UNITY_ANDROID)
        Application.CaptureScreenshot("Screenshot.png");
#else
        Application.CaptureScreenshot("Screenshot.jpg");
#endif
        StartCoroutine(ShowShare(temp));
    }
    IEnumerator  ShowShare(Vector3 temp)
    {
        yield return new WaitForSeconds(0.1f);
        // The buttons come back after the frame that the screenshot is taken at.
        ButtonGroup.transform.localPosition = temp;
        SceneManager.UINotice(UINoticeStatus.Share, CommonTools.GetShareContext(ShareType.Countting),string.Empty);
    }

    //返回按钮
    void RecieveReturnButton()
    {
        if (GameOverView.hasLevelUp == true)
        {
            SceneManager.UIChangeTo(UIStatus.GameOver, UIMainSubStatus.DiamondShop, UIGameOverSubStatus.LevelUp);
            GameOverView.hasLevelUp = false;
        }
        else if (AchiModel.gameCount > 3 && FromUser.getInstance().getPayValue("com.ellelin.jump.newGift_") == -1)
        {

            LiBaoShop.CurLiBao = "com.ellelin.jump.newGift";
            LiBaoShop.isPay = false;
            FromUser.getInstance().setPayKey("com.ellelin.jump.newGift_", 1);
            SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg, false);
        }
        else if (AchiModel.gameCount > 5 && FromUser.getInstance().getPayValue("com.ellelin.jump.playGift_") == -1)
        {
            LiBaoShop.CurLiBao = "com.ellelin.jump.playGift";
            LiBaoShop.isPay = false;
            FromUser.getInstance().setPayKey("com.ellelin.jump.playGift_", 1);
            SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg, false);
        }
        else if (AchiModel.gameCount > 8 && FromUser.getInstance().getPayValue("com.ellelin.jump.manGift_") == -1)
        {
            LiBaoShop.CurLiBao = "com.ellelin.jump.manGift";
            LiBaoShop.isPay = false;
            FromUser.getInstance().setPayKey("com.ellelin.jump.manGift_", 1);
            SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg, false);
        }
        else
        {
            SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready, UIGameOverSubStatus.Countting);
        }
    }
}
