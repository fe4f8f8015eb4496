/*
 * Holds references to the main screen's sub-views, the shared Grid and the background object so
 * other code can reach them by field. The class has only fields and no behaviour of its own.
 */
using UnityEngine;

public class SubView : MonoBehaviour
{
	public MissionView MissionView;
    public RankView RankView;
    public ReadyView ReadyView;
    public GameObject Grid;
    public SettingView SettingView;
    public ShopView ShopView;
    public MainView MainView;
    public MessageView MessageView;
    public LiBaoShop LiBaoModel;
    public BuyEnegyView BuyEnegyView;
    public BuyCoinView BuyCoinView;
    public BuyCreamView buyCreamView;
    public DiamondShopView DiamondShopView;

    public PersonalInfoView PersonalInfoView;

    public GetEnergyFromFrdView GetEnergyFromFrdView;

    public HelpView HelpView;

    public PropagandaView PropagandaView;

    public DaylyFeverView DaylyFeverView;

    public NearByView NearByView;

    public invitationView InvitationView;

    public GameObject BGObject;
}
