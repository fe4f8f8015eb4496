/*
 * Displays one leaderboard row for a friend: name, formatted score, rank badge or number, avatar
 * picture, and the give/receive life state with a countdown. SetData(rank) fills the row from
 * MyData. LoadPicture queues a download keyed by SNSID; the load-finished notification is heard by
 * every row, but only the row with the matching SNSID installs the texture. The button handlers
 * send or receive energy through the package model, or open the friend's profile.
 */
using UnityEngine;
using System.Collections;

public class RankViewRankItem : View
{
    public UIPanel RootPanel;

    /// <summary>
    /// 隐藏组
    /// </summary>
    public GameObject HideGroup;

    // 图集
    public UIAtlas NetPicAtlas;

    // 图标
    public UISprite NetPicture;

    // 头像图片
    public UITexture NetTextrue;

    // 标识
    public UISprite RankSprite;

    // 名称
    public UILabel NameLable;

    // 记录
    public UILabel RecordLable;

    // 名次
    public UILabel RankLable;
    public UILabel LeftTimeLabe;

    public GameObject SendButton;

    public UISprite AvatarSprite;

    public UISprite HatSprite;

    public GameObject GetLifeGroup;

    public GameObject SendLifeGroup;

    public GameObject NoHandleGroup;

    // 数据
    public FriendData MyData;

    public GameObject FlashStart;


    /// <summary>
    /// Set only when the texture has arrived, so any LoadPicture call made before then queues the
    /// download again.
    /// </summary>
    private bool hasLoadPicture = false;

    public void LoadPicture()
    {
        if (!hasLoadPicture)
        {
            AssetLoadingManager.Instance.AddPicLoading(MyData.SNSID, MyData.PictureURL);
        }
    }

    private void PicLoadOKHandle(NotifyArgs e)
    {

        PicLoadOKArgs pa = e as PicLoadOKArgs;

        // Rows ignore pictures loaded for other players; the texture is read from the loader's
        // collection under the same SNSID key.
        if (pa.Name == MyData.SNSID)
        {
            NetTextrue.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[MyData.SNSID];
            hasLoadPicture = true;
        }
    }
    bool hasRegist;
    void OnEnable()
    {
        // The flag keeps repeated enables from adding the same handler twice.
        if (!hasRegist)
        {
            RegistEvent();
            hasRegist = true;
        }
        if (MyData != null)
        {
            // Only rows named "000" to "002" replay the badge and hat reveal; other rows leave
            // theirs as they are.
            switch (MyData.SortName)
            {
                case "000":
                    StartCoroutine(ShowStar());
                    break;
                case "001":
                    StartCoroutine(ShowStar());
                    break;
                case "002":
                    StartCoroutine(ShowStar());
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 全部头像显示延迟
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowStar()
    {
        // Hiding both sprites and showing them again after 0.1 seconds makes the top-three
        // decorations appear with a short delay each time the row is enabled.
        RankSprite.gameObject.SetActive(false);
        HatSprite.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.1f);

        HatSprite.gameObject.SetActive(true);
        RankSprite.gameObject.SetActive(true);
    }

    // 设置数据
    public void SetData(int rank)
    {
        NameLable.text = MyData.Name;
        RecordLable.text = MyData.Score.ToString("N0");
        // rank is zero-based. Ranks 0 to 2 show badges icon_1 to icon_3 and hats icon_no1 to
        // icon_no3 with no number, while rank 5, for example, shows "6" and hides both sprites.
        switch (rank)
        {
            case 0:
                //头像设置
                RankLable.text = string.Empty;
                RankSprite.spriteName = "icon_1";
                RankSprite.MakePixelPerfect();
                HatSprite.spriteName = "icon_no1";
                HatSprite.MakePixelPerfect();
                break;
            case 1:
                RankLable.text = string.Empty;
                RankSprite.spriteName = "icon_2";
                RankSprite.MakePixelPerfect();
                HatSprite.spriteName = "icon_no2";
                HatSprite.MakePixelPerfect();
                break;
            case 2:
                RankLable.text = string.Empty;
                RankSprite.spriteName = "icon_3";
                RankSprite.MakePixelPerfect();
                HatSprite.spriteName = "icon_no3";
                HatSprite.MakePixelPerfect();
                break;
            default:
                RankLable.text = (rank + 1).ToString();
                RankSprite.gameObject.SetActive(false);
                HatSprite.gameObject.SetActive(false);
                break;
        }
        // A life received from the friend takes priority over one sent to them; the countdown
        // appears only when neither applies.
        if (MyData.HasSendLifeToMe)
        {
            GetLifeGroup.SetActive(true);
            SendLifeGroup.SetActive(false);
            NoHandleGroup.SetActive(false);
        }
        else if (MyData.IHaveSendLifeToHim)
        {
            GetLifeGroup.SetActive(false);
            SendLifeGroup.SetActive(true);
            NoHandleGroup.SetActive(false);
        }
        else
        {
            GetLifeGroup.SetActive(false);
            SendLifeGroup.SetActive(false);
            NoHandleGroup.SetActive(true);
            LeftTimeLabe.text = SecondToTime(MyData.SendCountTime);
        }

        if (MyData != null)
        {
            // Both IDs go through int.Parse, which throws on non-numeric text; the player's own
            // row hides all life controls and the send button.
            if (int.Parse(MyData.FriendID) == int.Parse(PlayerSetting.GameID))
            {
                GetLifeGroup.SetActive(false);
                SendLifeGroup.SetActive(false);
                NoHandleGroup.SetActive(false);
                SendButton.SetActive(false);
            }
            else
            {
                SendButton.SetActive(true);
            }
            // A FriendID of 5 hides every life control and the send button and blanks the name,
            // overriding the checks above.
            if (int.Parse(MyData.FriendID) == 5)
            {
                GetLifeGroup.SetActive(false);
                SendLifeGroup.SetActive(false);
                NoHandleGroup.SetActive(false);
                SendButton.SetActive(false);
                NameLable.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds, with hours neither padded nor capped. For
    /// example, 3725 gives "1:02:05" and 90000 gives "25:00:00".
    /// </summary>
    private string SecondToTime(int s)
    {
        string time = string.Empty;
        int hh = s / 3600;
        int mm = (s - hh * 3600) / 60;
        int ss = s - hh * 3600 - mm * 60;
        time = hh.ToString() + ":" + mm.ToString("D2") + ":" + ss.ToString("D2");
        return time;
    }
    /// <summary>
    /// Receiving comes first when the friend has sent a life. Otherwise a life is sent only if none
    /// was sent yet, so after sending, with nothing received, the click does nothing.
    /// </summary>
    private void TheButton()
    {
        if (MyData.HasSendLifeToMe)
        {
            ObjectManager.MyPkgModel.RqtReceiveEnergy(MyData.SNSID.ToString());
        }
        else if (!MyData.IHaveSendLifeToHim)
        {
            ObjectManager.MyPkgModel.RqtSendEnergy(MyData.FriendID.ToString(), "0", "0");
        }
    }
    private void MyButtonClick()
    {
        SceneManager.UIChangeToPersonalInfo(MyData);
    }
    /// <summary>
    /// Refreshes only the sent and countdown groups without checking HasSendLifeToMe; the countdown
    /// label is rewritten in either case.
    /// </summary>
    public void SendTimeCountEvent()
    {
        if (MyData.IHaveSendLifeToHim)
        {
            GetLifeGroup.SetActive(false);
            SendLifeGroup.SetActive(true);
            NoHandleGroup.SetActive(false);
        }
        else
        {
            GetLifeGroup.SetActive(false);
            SendLifeGroup.SetActive(false);
            NoHandleGroup.SetActive(true);
            LeftTimeLabe.text = SecondToTime(MyData.SendCountTime);
        }

        LeftTimeLabe.text = SecondToTime(MyData.SendCountTime);
    }
    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }
}
