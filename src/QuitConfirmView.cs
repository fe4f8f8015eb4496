using UnityEngine;

/// <summary>
/// 离开游戏确认界面
/// </summary>
public class QuitConfirmView : MonoBehaviour{

    public bool MyIsLoading;
	// Use this for initialization
	public QuitConfirmView () {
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
        // Time scale is restored to 1 because the confirm may have paused the game.
        Time.timeScale = 1;
        SceneManager.UINotice(UINoticeStatus.CloseQuiteConfirm, string.Empty, string.Empty);
    }
}
