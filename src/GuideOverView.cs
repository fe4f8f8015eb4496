/*
 * Ends the tutorial from its return button: it shows a loading notice, clears guide mode and asks
 * the game-play service to run its guide-end action.
 */
using UnityEngine;

public class GuideOverView : MonoBehaviour
{
    private void MyReturnButton()
    {
        SceneManager.UINotice(UINoticeStatus.Loading, "", "");
        PlayerSetting.IsGuide = false;

        ServiceManager.Instance.Request(new System.Threading.ParameterizedThreadStart(ServiceManager.Instance._GamePlayService.NewGuideEndAction), "", "", "", "", "", "", "");
    }
}
