/*
 * Builds the friend ranking from the reply's "friends" list. It reads each entry into a
 * FriendData, sorts by score from high to low, gives each friend a sortable rank name and replaces
 * the model's FrdList with the new list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 好友排行 friends ([{id, sns_uid, name, img, score, gift, sent}]) 按分数从高到低填入好友模型.
/// </summary>
public class UpdateFrdListCommand : Command
{
    public void Execute(Hashtable table)
    {
        List<FriendData> list = new List<FriendData>();
        foreach (object obj in ObjectConvertor<object>.Object2ListObject(table["friends"]))
        {
            Hashtable friend = ObjectConvertor<object>.Object2Hashtable(obj);
            FriendData data = new FriendData();
            data.FriendID = friend["id"].ToString();
            data.SNSID = friend["sns_uid"].ToString();
            data.Name = friend["name"].ToString();
            data.PictureURL = friend["img"].ToString();
            data.Score = Convert.ToInt32(friend["score"]);
            data.HasSendLifeToMe = Convert.ToBoolean(friend["gift"]);
            data.IHaveSendLifeToHim = Convert.ToBoolean(friend["sent"]);
            list.Add(data);
        }
        // OrderByDescending is a stable sort, so friends with equal scores keep the server's
        // order.
        list = list.OrderByDescending(item => item.Score).ToList();
        for (int i = 0; i < list.Count; i++)
        {
            // The rank is zero-padded to three digits, e.g. index 7 gives "007", so sorting by
            // name keeps score order for up to 1000 friends.
            list[i].SortName = i.ToString("D3");
        }
        ObjectManager.MyFrdModel.FrdList = list;
    }
}
