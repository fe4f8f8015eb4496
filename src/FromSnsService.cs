/*
 * Serves social requests from local data: the player's own record from FromUser plus a friends
 * list read from friends.json in the persistent data path. Marks such as asked, sent and gift are
 * stored on each friend entry, and the whole file is written back after each change. The asked and
 * sent marks hold the date string from today, so they stop matching on the next local day.
 */
using UnityEngine;
using System.Collections;

public class FromSnsService
{
	public FromSnsService()
	{

	}

	//登陆
	public void login(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		Hashtable data = new Hashtable ();
		Hashtable user = new Hashtable ();
		user["sns_uid"] = "491";
		data["user"] = user;
		data["sns_session_key"] = "SNS_SESSION_KEY_PLACEHOLDER";

		response(itemID, data, RET_TYPE.SUCESS);
	}

	//好友: 数据目录里玩家手写的 friends.json (见 README); 没有这个文件时只有玩家自己
	static string friendsFile { get { return System.IO.Path.Combine(Application.persistentDataPath, "friends.json"); } }

	static string today { get { return System.DateTime.Now.ToString("yyyy-MM-dd"); } }

	ArrayList readFriends()
	{
		// When the file does not exist the list is empty, and the player appears alone.
		return System.IO.File.Exists(friendsFile) ? JsonConvertor<ArrayList>.Json2Object(System.IO.File.ReadAllText(friendsFile)) : new ArrayList();
	}

	//文件里 key 为 value 的好友, 其 field 还不是 mark 时记为 mark, 存回文件并回复
	bool markFriend(string key, object value, string field, object mark, ResponeHandle response, string itemID)
	{
		ArrayList friends = readFriends();
		foreach (Hashtable friend in friends)
		{
			// Compares string forms, so a numeric id in the file matches both a string and an int
			// parameter. Only the first matching friend whose field differs from mark is changed.
			// If every match already carries mark, nothing is written and the response callback is
			// not called.
			if (System.Convert.ToString(friend[key]) == value.ToString() && !mark.Equals(friend[field]))
			{
				friend[field] = mark;
				System.IO.File.WriteAllText(friendsFile, JsonConvertor<ArrayList>.Object2Json(friends));
				response(itemID, null, RET_TYPE.SUCESS);
				return true;
			}
		}
		return false;
	}

	//好友排行: 玩家自己和文件里的好友 (gift: 好友送来的体力还没收, sent: 今天送过他体力)
	public void getFriendList(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		Hashtable user = FromUser.getInstance().userInfo;
		Hashtable me = new Hashtable ();
		me["id"] = user["user_id"];
		me["sns_uid"] = user["sns_uid"];
		me["name"] = user["username"];
		me["img"] = user["img"];
		me["score"] = user["score"];
		ArrayList friends = new ArrayList(){me};
		foreach (Hashtable friend in readFriends())
		{
			Hashtable row = (Hashtable)friend.Clone();
			// Turns sent into a bool for the client: true only if the stored date equals today's.
			row["sent"] = today.Equals(friend["sent"]);
			friends.Add(row);
		}
		Hashtable data = new Hashtable ();
		data["friends"] = friends;
		response(itemID, data, RET_TYPE.SUCESS);
	}

	//可以索要体力的好友: 今天还没索要过的 [名字, 头像, id]
	public void getAskFriendList(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		ArrayList users = new ArrayList();
		foreach (Hashtable friend in readFriends())
		{
			if (!today.Equals(friend["asked"]))
			{
				// Each entry is [name, img, id]; a non-numeric id makes Convert.ToInt32 throw.
				users.Add(new ArrayList(){friend["name"], friend["img"], System.Convert.ToInt32(friend["id"])});
			}
		}
		Hashtable data = new Hashtable ();
		data["userList"] = users;
		response(itemID, data, RET_TYPE.SUCESS);
	}

	//索要, 赠送体力: 记下今天 (参数是好友 id)
	public void askEnergy(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		// paramTable is keyed by the integer 0, not by the string "0".
		markFriend("id", paramTable[0], "asked", today, response, itemID);
	}

	public void sendEnergy(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		markFriend("id", paramTable[0], "sent", today, response, itemID);
	}

	//接收好友送来的体力 (参数是好友的 sns_uid): 体力加一
	public void receiveEnergy(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		// Succeeds only for a friend whose gift is not already false; a friend with no gift value
		// counts. The reply is sent before life is raised, and the life setter does not cap, so
		// this can push life above 5.
		if (markFriend("sns_uid", paramTable[0], "gift", false, response, itemID))
		{
			FromUser.getInstance().life += 1;
		}
	}

}
