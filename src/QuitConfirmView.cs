using UnityEngine;

/// <summary>
/// 离开游戏确认界面
/// </summary>
public class QuitConfirmView : MonoBehaviour{

    public bool MyIsLoading;
    float m_timeScale;      //打开时的 timeScale
	// Use this for initialization
	public QuitConfirmView () {
	}

    void OnEnable()
    {
        m_timeScale = Time.timeScale;
    }

    /// <summary>
    /// User data is saved before quitting so progress is kept.
    /// </summary>
    void MySureButton()
    {
        FromUser.getInstance().saveData(true);
        Application.Quit();
    }

    void MyCancelButton()
    {
        // The time scale is put back as the confirm found it: a stopped round stays stopped.
        Time.timeScale = m_timeScale;
        SceneManager.UINotice(UINoticeStatus.CloseQuiteConfirm, string.Empty, string.Empty);
    }
}
