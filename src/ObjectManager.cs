/// <summary>
/// 所有模型: 启动时创建, 登录时填充, 不再替换 (界面绑定了它们).
/// </summary>
public class ObjectManager
{
    /// <summary>
    /// Static initializers create each model once, so every caller of ObjectManager shares the same
    /// instance.
    /// </summary>
    public static PackageModel MyPkgModel = new PackageModel();
    public static AchiModel MyAchiModel = new AchiModel();
    public static TaskModel MyTaskModel = new TaskModel();
    public static FrdModel MyFrdModel = new FrdModel();
    public static PlanetModel MyPlanetModel = new PlanetModel();
    public static LucasModel MyLucasModel = new LucasModel();
}
