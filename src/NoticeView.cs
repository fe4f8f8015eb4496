/*
 * Holds a reference to each popup under the notice layer so other code can reach them by field.
 * GamePauseView reads RescueNoticView through its parent's NoticeView to decide whether to resume
 * time.
 */
using UnityEngine;

public class NoticeView:View {

    #region AssemblyUI

	public GamePauseView GamePause;
    public OneButtonNoticeView OneButtonNoticeView;
    public LoadingView LoadingView;
    public QuitConfirmView QuitConfirmView;
	public TwoButtonConfirmView TwoButtonConfirmView;
	public WarningView WarmingView;
	public LoadingWithPetView LoadingWithPetView;
	public ShareTipsView ShareTipsView;
    public GetGeographyView GetGeographPos;
    public ShareView ShareView;
    public ChallengeTaskView ChallengeTaskView;

    public Rescue RescueNoticView;
    public GameDiamondShopView diamondShopView;

    public ToastView toastView;
    public NoticeInfoView noticeInfoView;   //用于显示消息的窗口
    #endregion
}
