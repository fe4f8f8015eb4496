/*
 * One row in the ask-for-energy list. It shows a friend's name and message, tracks whether the ask
 * button can be used, and loads the friend's picture on request. SetData resets the row to its
 * askable look and looks up the friend's SNS ID and picture URL in the friend model. LoadPicture
 * queues a download, and PicLoadOKHandle applies the texture when the matching notification
 * arrives.
 */
using UnityEngine;

public class GetEnergyFromFrdItemView : View
{
    public UILabel m_friendName;
    public UILabel m_content;

    public GameObject m_clickButton;
    public UILabel m_clickButtonLabel;

    public UITexture m_playerIcon;
    public UISprite m_buttonBG;
    public GameObject HideGroup;//比如已索要字样，离线小于24小时等等的希望隐藏的东西

    public AskFriendData m_myData;
    private bool m_bRegistEvent;
    private bool m_bLoadPicture;
    private BoxCollider m_collider;
    private string m_SNSID = string.Empty;
    private string m_iconAdress = string.Empty;

    /// <summary>
    /// Depends on m_collider, which is fetched in the first OnEnable, so the row must have been
    /// enabled before SetData is called.
    /// </summary>
    public void SetData(int index, AskFriendData data)
    {
        m_myData = data;
        m_bLoadPicture = false;
        m_friendName.text = m_myData.friendName;
        m_content.text = m_myData.content;
        m_clickButtonLabel.text = "索要";

        // Rows are reused for different friends, so this undoes the button state and colors set by
        // SetHasAsked.
        m_collider.enabled = true;
        transform.name = index.ToString();
        m_buttonBG.spriteName = "btn_goumai";
        m_clickButtonLabel.effectColor = new Color(0.16862746f, 0.43137255f, 0.05882353f, 1.0f);
        // FriendID is compared as a string, so the integer ID is converted first. If no friend
        // matches, m_SNSID and m_iconAdress keep whatever the row held before.
        FriendData friendServer = ObjectManager.MyFrdModel.FrdList.Find(friend => friend.FriendID == m_myData.friendID + "");
        if (friendServer != null)
        {
            m_SNSID = friendServer.SNSID;
            m_iconAdress = friendServer.PictureURL;
        }
    }

    public void SetDisableClick()
    {
        m_collider.enabled = false;
    }

    public void SetHasAsked()
    {
        // The row is renamed away from its index. Its collider stays off until SetData runs again.
        transform.name = "BeAsked";
        m_clickButtonLabel.text = "已索要";
        m_collider.enabled = false;
        m_buttonBG.spriteName = "btn_lansegoumai";
        m_clickButtonLabel.effectColor = new Color(0, 0.49411765f, 0.5137255f, 1f);

    }

    /// <summary>
    /// 添加图片下载请求
    /// </summary>
    public void LoadPicture()
    {
        // Skipped once the picture for the current data has arrived. SetData clears the flag, so a
        // reused row requests its picture again.
        if (!m_bLoadPicture)
        {
            AssetLoadingManager.Instance.AddPicLoading(m_SNSID, m_iconAdress);
        }
    }

    void OnEnable()
    {
        if (!m_bRegistEvent)
        {
            m_collider = m_clickButton.GetComponent<BoxCollider>();
            RegistEvent();
            m_bRegistEvent = true;
        }
    }

    private void PicLoadOKHandle(NotifyArgs e)
    {
        PicLoadOKArgs realArg = e as PicLoadOKArgs;
        // Every row receives every load notification and keeps only the one named by its own SNS
        // ID.
        if (realArg.Name == m_SNSID)
        {
            m_playerIcon.mainTexture = AssetLoadingManager.Instance.NetTextrueCollection[m_SNSID];
            m_bLoadPicture = true;
        }

    }


    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionPicLoadOK.ToString(), PicLoadOKHandle);
    }


}
