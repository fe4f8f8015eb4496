/*
 * Holds the game's JSON configuration tables as a lazily created singleton. All five tables are
 * read from Resources/Config in the field initializers, so they load together on the first access
 * to Instance. GetItemByID searches the item table by the numeric value of each entry's item type.
 */
using System.Linq;

/// <summary>
/// 配置表, 第一次用到时从 Resources/Config 读入.
/// </summary>
public class ConfigManager
{
    private static ConfigManager m_instance;

    public ConfigDB<ItemModel> ItemDB = new ConfigDB<ItemModel>("Items");
    public ConfigDB<ChallengeTaskConfigData> ChallengeTaskDB = new ConfigDB<ChallengeTaskConfigData>("ChallengeTasks");
    public ConfigDB<TipsConfigData> TipsDB = new ConfigDB<TipsConfigData>("Tips");
    public ConfigDB<ADConfigData> ADDB = new ConfigDB<ADConfigData>("AD");
    public ConfigDB<HelpConfigData> HelpDB = new ConfigDB<HelpConfigData>("Help");

    public static ConfigManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ConfigManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 道具配置, 按道具类型的编号.
    /// </summary>
    public ItemModel GetItemByID(int id)
    {
        // Returns null when no item type has that number. If several match, the first in file
        // order wins.
        return ItemDB._dataTable.FirstOrDefault(item => (int)item.Type == id);
    }
}
