/*
 * Turns queued server level IDs into placed items. Each call picks a level file, shifts its items
 * up by BuiltHeight, and raises BuiltHeight by the file's height in floors. BonusLevel does the
 * same with a random bonus file.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡: 服务器给的关卡编号队列, 由它们一段一段地往上建楼层.
/// </summary>
public class PlanetModel : Notifier
{
    public Queue<string> NetLevelIDs = new Queue<string>();
    /// <summary>
    /// 已经建到的高度.
    /// </summary>
    public float BuiltHeight;

    /// <summary>
    /// 下一段关卡的物品 (加上已建的高度). 编号 "1"+难度(2位)+序号(2位) 用这个难度 (没有时用低一些的) 的关卡文件;
    /// 编号用完时用最低的难度; "0000x" 是换场景的位置.
    /// </summary>
    public List<ItemIDAndPos> NextLevel()
    {
        // 新手引导局从引导关卡开始
        if (PlayerSetting.IsGuide && BuiltHeight == 0)
        {
            return Place(new XMLHandler(false, true, string.Empty, 1));
        }
        // An empty queue falls back to "10101": difficulty 1, index 1.
        string id = NetLevelIDs.Count > 0 ? NetLevelIDs.Dequeue() : "10101";
        if (id.StartsWith("0"))
        {
            List<ItemIDAndPos> theme = new List<ItemIDAndPos>();
            theme.Add(new ItemIDAndPos() { ID = id, X = 0, Y = BuiltHeight });
            return theme;
        }
        // "10307" asks for difficulty 3 with index 7; with files of difficulty 1, 2 and 5, best
        // becomes 2.
        int difficulty = int.Parse(id.Substring(1, 2));
        List<XMLHandler> levels = XMLData.Instance.gameLevelXMLs;
        int best = int.MinValue, lowest = int.MaxValue;
        foreach (XMLHandler level in levels)
        {
            if (level.MyDifficulty <= difficulty && level.MyDifficulty > best)
            {
                best = level.MyDifficulty;
            }
            if (level.MyDifficulty < lowest)
            {
                lowest = level.MyDifficulty;
            }
        }
        // If every file is harder than the request, the lowest difficulty is used.
        if (best == int.MinValue)
        {
            best = lowest;
        }
        List<XMLHandler> same = levels.FindAll(item => item.MyDifficulty == best);
        // The index wraps, so index 7 among 3 files of that difficulty takes same[1].
        return Place(same[int.Parse(id.Substring(3, 2)) % same.Count]);
    }

    /// <summary>
    /// 超级奖励时的一段 (bonus time).
    /// </summary>
    public List<ItemIDAndPos> BonusLevel()
    {
        List<XMLHandler> levels = XMLData.Instance.bonusTimeXMLs;
        // Random.Range with ints excludes the upper bound, so any bonus file can be chosen.
        return Place(levels[UnityEngine.Random.Range(0, levels.Count)]);
    }

    private List<ItemIDAndPos> Place(XMLHandler level)
    {
        List<ItemIDAndPos> items = new List<ItemIDAndPos>();
        foreach (ItemIDAndPos item in level.Items)
        {
            // Copies are built, so the file's own item positions stay unchanged.
            items.Add(new ItemIDAndPos() { ID = item.ID, X = item.X, Y = item.Y + BuiltHeight });
        }
        // Height counts floors and is converted with LucasBody.FloorHeight.
        BuiltHeight += level.Height * LucasBody.FloorHeight;
        return items;
    }
}
