/*
 * Answers InitService requests in-process. Each method builds its reply from FromUser and
 * FromInitData and passes it straight to the response callback with SUCESS and the caller's
 * itemID. Only loginGame has side effects: it rolls the daily state over when the calendar day
 * changes.
 */
using UnityEngine;
using System.Collections;

public class FromInitService
{
	public FromInitService()
	{

	}

	//CheckVersion
	public void checkVersion(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		response(itemID, null, RET_TYPE.SUCESS);
	}

	//loginGame
	public void loginGame(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		//登录日期变更
		System.DateTime lastLogin = UnixTime.ConvertIntDateTime(FromUser.getInstance().lastLoginTime);
		// A new calendar day resets tasks and daily bests and re-arms the login prize. The streak
		// grows only if the last login was yesterday; for example, loginCount 7 after a login
		// yesterday becomes 8 and then wraps to 1.
		if(lastLogin.Date.ToString() != System.DateTime.Now.Date.ToString())
		{
			FromUser.getInstance().initTask();
			FromUser.getInstance().initTodayValues();
			//连续登录奖励重置
			System.DateTime yestoday = System.DateTime.Now;
			yestoday = yestoday.AddDays(-1);
			FromUser.getInstance().loginPrIzeStatus = 1;
			//连续登录奖励处理
			if(yestoday.Date.ToString() == lastLogin.Date.ToString())
			{
				FromUser.getInstance().loginCount++;

				if(FromUser.getInstance().loginCount > 7)
				{
					FromUser.getInstance().loginCount = 1;
				}
			}
			else
			{
				FromUser.getInstance().loginCount = 1;
			}
		}

		//更新登录时间
		FromUser.getInstance().lastLoginTime = UnixTime.ConvertDateTimeInt( System.DateTime.Now );

		// The FromUser getters below return clones. Each getInstance call also advances FromUser's
		// autosave counter, so building this reply alone can trigger a save.
		Hashtable data = new Hashtable ();
		data["user"] = FromUser.getInstance().userInfo; 
		data["shop"] = FromInitData.shopItems; 
		data["preConfi"] = FromInitData.preItems;
		data["email_num"] = 0; 
		data["notice_info"] = string.Empty; 
		data["items"] = FromUser.getInstance().bagData; 
		data["score_flush"] = UnixTime.ConvertDateTimeInt( System.DateTime.Now ); 
		data["server_time"] = UnixTime.ConvertDateTimeInt( System.DateTime.Now ); 
		data["task"] = FromUser.getInstance().taskData; 
		data["avatar"] =  new string[]{"0"}; 
		data["key"] = System.DateTime.Now.Ticks; 
		data["achieve"] = FromUser.getInstance().achievesData; 
		data["property"] = FromUser.getInstance().propertyDataArr; 


		response(itemID, data, RET_TYPE.SUCESS);
	}

	public void serverTime(Hashtable paramTable,ResponeHandle response,string itemID)
	{
		Hashtable data = new Hashtable ();
		data["server_time"] = UnixTime.getNowTimeInt(); 
		response(itemID, data, RET_TYPE.SUCESS);
	}


}
