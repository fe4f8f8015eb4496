/// <summary>
/// 全局数据: 防沉迷是否已到不能游戏的时间.
/// </summary>
public class Galobaldata
{
    /// <summary>
    /// Lazily created singleton holding one global flag.
    /// </summary>
    private static Galobaldata m_instance;
    /// <summary>
    /// False until something sets it.
    /// </summary>
    public bool NogameTime;

    public static Galobaldata Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Galobaldata();
            }
            return m_instance;
        }
    }
}
