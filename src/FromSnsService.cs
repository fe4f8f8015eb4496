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

	//好友排行: 只有玩家自己
	public void getFriendList(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		Hashtable user = FromUser.getInstance().userInfo;
		Hashtable me = new Hashtable ();
		me["id"] = user["user_id"];
		me["sns_uid"] = user["sns_uid"];
		me["name"] = user["username"];
		me["img"] = user["img"];
		me["score"] = user["score"];
		Hashtable data = new Hashtable ();
		data["friends"] = new ArrayList(){me};
		response(itemID, data, RET_TYPE.SUCESS);
	}

	//可以索要体力的好友: 没有好友
	public void getAskFriendList(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		Hashtable data = new Hashtable ();
		data["userList"] = new ArrayList();
		response(itemID, data, RET_TYPE.SUCESS);
	}

	//索要, 赠送, 接收体力: 只对好友, 这里没有好友
	public void askEnergy(Hashtable paramTable,ResponeHandle response,string itemID)
	{
	}

	public void sendEnergy(Hashtable paramTable,ResponeHandle response,string itemID)
	{
	}

	public void receiveEnergy(Hashtable paramTable,ResponeHandle response,string itemID)
	{
	}

}
