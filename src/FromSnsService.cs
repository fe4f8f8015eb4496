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

}
