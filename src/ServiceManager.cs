/// <summary>
/// Holds one instance of each service in public fields. The private constructor builds all seven
/// together the first time Instance is read, and later reads return that same object. init and
/// RegisterEventHandler add no behaviour in this class.
/// </summary>
public class ServiceManager : Service
{
    public AchiService _AchiService;
    public BuyService _BuyService;
    public GamePlayService _GamePlayService;
    public InitService _InitService;
    public SNSService _SNSService;
    public SocialService _SocialService;
    public UserService _UserService;
    private static ServiceManager m_instance;

    private ServiceManager() {
        _AchiService = new AchiService();
        _BuyService = new BuyService();
        _GamePlayService = new GamePlayService();
        _InitService = new InitService();
        _SNSService = new SNSService();
        _SocialService = new SocialService();
        _UserService = new UserService();
    }

    public void init() {
    }
    public static ServiceManager Instance {
        get {
            if (m_instance == null) {
                m_instance = new ServiceManager();
            }
            return m_instance;
        }
    }

    protected override void RegisterEventHandler() {
    }
}
