/*
 * Two-step share popup. SetData shows the platform selection group with the given text. Each
 * platform button swaps to the share group and records the chosen platform in m_platform. Cancel
 * closes the popup through SceneManager.
 */
using UnityEngine;

public class ShareView :MonoBehaviour{

    public UILabel DetailLable;
    public GameObject SelectGroup;
    public GameObject ShareGroup;
    private PlatformType m_platform;

	// Use this for initialization
	public ShareView () {
	}

    public void SetData(string context)
    {
        // Every call resets to the selection step, so a share group left open from a previous
        // choice is hidden.
        SelectGroup.SetActive(true);
        ShareGroup.SetActive(false);
        DetailLable.text = context;
    }

    void CancelButton()
    {
        SceneManager.UINotice(UINoticeStatus.CloseShare, string.Empty, string.Empty);
    }

    void XinLangWeiboButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.SinaWeibo;
    }

    void TencentWeiboButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.TencentWeibo;
    }

    void QQKongJianButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.QQZone;
    }
    void IAroundButton()
    {
        ShareGroup.SetActive(true);
        SelectGroup.SetActive(false);
        m_platform = PlatformType.IAround;
    }
}
