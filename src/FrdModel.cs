using System.Collections.Generic;

/// <summary>
/// 好友排行: FrdList 按分数从高到低, 包括玩家自己.
/// </summary>
public class FrdModel : Notifier
{
    public List<FriendData> FrdList = new List<FriendData>();

    /// <summary>
    /// 玩家自己的名次, 从 1 开始.
    /// </summary>
    public int GetRank()
    {
        int index = FrdList.FindIndex(item => item.FriendID == PlayerSetting.GameID);
        return index + 1;
    }

    /// <summary>
    /// 这一局的分数超过的好友 ID, JSON 数组.
    /// </summary>
    public string GetFrdsBeatedList()
    {
        List<int> ids = new List<int>();
        foreach (FriendData frd in FrdList)
        {
            int id;
            if (frd.FriendID != PlayerSetting.GameID && frd.Score < ObjectManager.MyLucasModel.Score && int.TryParse(frd.FriendID, out id))
            {
                ids.Add(id);
            }
        }
        return JsonConvertor<List<int>>.Object2Json(ids);
    }
}
