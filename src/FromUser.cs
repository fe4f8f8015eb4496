/*
 * Keeps the single player's whole save state in memory as Hashtables and persists it. The first
 * getInstance call builds the instance, which loads from PlayerPrefs (falling back to the SDK save
 * file) or creates a new player. Every getInstance call advances a counter that triggers an
 * autosave to PlayerPrefs after enough calls, and saveData(true) also pushes the encrypted data to
 * SDKManager. Getters for user info, tasks, achievements, bag and properties return shallow
 * clones, while setters and helpers edit the stored tables directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

class FromUser
{
	static FromUser _fromuser;

	Hashtable _userBaseData;
	Hashtable _taskData;
	int _changeTaskStatus;
	ArrayList _avatar;//玩具拥有的皮肤
	Hashtable _bagData;
	Hashtable _propertyDataArr;
	Hashtable _achieves;
	Hashtable _dayValues;
	Hashtable _payValues;

	public int rescueTime;

	/// <summary>
	/// Counts getInstance calls since the last save; 0 means a save has just happened.
	/// </summary>
	int _saveCount = 10;

	public FromUser()
	{
		if(_fromuser == null)
		{
			// The instance is registered before readData or createUser runs, because createUser's
			// saveData call goes through _fromuser.
			_fromuser = this;
		}
		
		if(!readData())
		{
			createUser();
		}
	}
	
	
	public static FromUser getInstance()
	{
		if(_fromuser == null)
		{
			// The constructor stores itself in _fromuser, so the new object needs no assignment
			// here.
			new FromUser();
		}

		// Starting from 10, the first 20 calls raise the counter to 30, and the 21st call saves
		// and resets it to 0. After that, every 31st call saves.
		if(_fromuser._saveCount < 30)
		{
			_fromuser._saveCount ++;
		}else
		{
			_fromuser.saveData(false);
		}

		return _fromuser;
	}


	public void saveData(bool isSaveFile = false)
	{
		// Writes nothing when the counter is 0, that is, right after another save, unless
		// isSaveFile forces the write.
		if(_fromuser._saveCount != 0 || isSaveFile)
		{
			_fromuser._saveCount = 0;
			Dictionary<string,string> saveData = new Dictionary<string, string>();
			
			string userData = JsonConvertor<Hashtable>.Object2Json(_userBaseData);
			saveData.Add("userData",userData);
			
			string bagData = JsonConvertor<Hashtable>.Object2Json(_bagData);
			saveData.Add("bagData",bagData);
			
			string changeTaskStatus =_changeTaskStatus.ToString();
			saveData.Add("changeTaskStatus",changeTaskStatus);
			
			string avatarsData = JsonConvertor<ArrayList>.Object2Json(_avatar);
			saveData.Add("avatarData",avatarsData);
			
			string taskData = JsonConvertor<Hashtable>.Object2Json(_taskData);
			saveData.Add("taskData",taskData);
			
			string propertyData = JsonConvertor<Hashtable>.Object2Json(_propertyDataArr);
			saveData.Add("propertyData",propertyData);
			
			string achievesData = JsonConvertor<Hashtable>.Object2Json(_achieves);
			saveData.Add("achievesData",achievesData);
			
			string dayValues = JsonConvertor<Hashtable>.Object2Json(_dayValues);
			saveData.Add("dayValues",dayValues);
			
			string payValues = JsonConvertor<Hashtable>.Object2Json(_payValues);
			saveData.Add("payValues",payValues);
			
			string saveDataStr = JsonConvertor<Dictionary<string, string>>.Object2Json(saveData);
			// Each section is JSON-encoded separately, packed into a string dictionary,
			// JSON-encoded again and DES-encrypted; readData undoes these steps in reverse order.
			saveDataStr = StringEncryption.EncryptDES(saveDataStr, "12345678");
			
			PlayerPrefs.SetString("data",saveDataStr);
			PlayerPrefs.Save();


			if(isSaveFile)
			{
				SDKManager.getInstance().saveFileData(saveDataStr);
			}

		}
	}

	public bool readData()
	{
		string saveDataStr = PlayerPrefs.GetString("data",string.Empty);

		// An empty PlayerPrefs entry falls back to the SDK copy. If that is empty too, returning
		// false sends the constructor to createUser.
		if(saveDataStr == string.Empty)
		{
			//同步数据
			saveDataStr = SDKManager.getInstance().getSaveFileData();
		}

		if(saveDataStr != string.Empty)
		{
			saveDataStr = StringEncryption.DecryptDES(saveDataStr, "12345678");
			Dictionary<string, string> readData = JsonConvertor<Dictionary<string, string>>.Json2Object(saveDataStr);
			// Dictionary indexing throws KeyNotFoundException if any section key is absent, and
			// int.Parse below throws on a malformed changeTaskStatus.
			string userData = readData["userData"];
			_userBaseData = JsonConvertor<Hashtable>.Json2Object(userData);


			string bagData = readData["bagData"];
			_bagData = JsonConvertor<Hashtable>.Json2Object(bagData);

			string taskStatus = readData["changeTaskStatus"];
			_changeTaskStatus = int.Parse(taskStatus);

			string avatarsData = readData["avatarData"];
			_avatar = JsonConvertor<ArrayList>.Json2Object(avatarsData);

			string taskData = readData["taskData"];
			_taskData = JsonConvertor<Hashtable>.Json2Object(taskData);

			string propertyData = readData["propertyData"];
			_propertyDataArr = JsonConvertor<Hashtable>.Json2Object(propertyData);


			string achievesData = readData["achievesData"];
			_achieves = JsonConvertor<Hashtable>.Json2Object(achievesData);

			string dayValues = readData["dayValues"];
			_dayValues = JsonConvertor<Hashtable>.Json2Object(dayValues);

			string payValues = readData["payValues"];
			_payValues = JsonConvertor<Hashtable>.Json2Object(payValues);

			return true;
		}else
		{
			return false;
		}
	}

	public void createUser ()
	{

		_userBaseData = new Hashtable ();

		_userBaseData ["user_id"] = "491";
		_userBaseData ["sns_uid"] = "491";
		_userBaseData ["friends_num"] = 0;
		_userBaseData ["last_login"] = 0;
		_userBaseData ["life"] = 5;
		_userBaseData ["last_game"] = 0;
		_userBaseData ["score"] = 0;
		// Stored with the +100 offset that the coin property removes, so a new player reads 500
		// coins.
		_userBaseData ["coin"] = 600;
		_userBaseData ["star"] = 100;
		_userBaseData ["diamond"] = 0;
		_userBaseData ["cur_avatar"] = 4001001;
		_userBaseData ["cur_pet"] = "0";
		_userBaseData ["create_time"] = UnixTime.ConvertDateTimeInt (System.DateTime.Now);
		_userBaseData ["max_level"] = 0; 
		_userBaseData ["best_time"] = 0;
		_userBaseData ["exp"] = 1;
		_userBaseData ["getCoins"] = 0;
		_userBaseData ["feverTimes"] = 0;
		_userBaseData ["loginTimes"] = 1;
		_userBaseData ["clear"] = 0;
		_userBaseData ["block"] = 0;
		_userBaseData ["cream"] = 0;
		_userBaseData ["eggs_get"] = 0;
		_userBaseData ["isNewUser"] = 1;
		_userBaseData ["newGuide"] = 1;
		_userBaseData ["loginPrIzeStatus"] = 1;
		_userBaseData ["img"] = string.Empty;
		_userBaseData ["username"] = "491";
		_userBaseData ["gameCount"] = 0;


		_avatar = new ArrayList ();
		_avatar.Add (4001001);
		_avatar.Add (4001101);

		//属性
		_propertyDataArr = new Hashtable ();

		_propertyDataArr.Add("6001001",0);
		_propertyDataArr.Add("6001002",0);
		_propertyDataArr.Add("6001003",0);
		_propertyDataArr.Add("6001004",0);




		_bagData = new Hashtable ();
		// _bagData must exist before bagAddItem is called. The pet is added before setUsePet
		// because setUsePet accepts only ids already in the bag.
		bagAddItem(_userBaseData["cur_avatar"].ToString(),1);
		_payValues = new Hashtable();

		string petKey = "3001008";
		bagAddItem(petKey,1);
		setUsePet(petKey);

		initTask();
		initAchieves();
		initTodayValues();

		// The forced save writes a fresh player to PlayerPrefs and to the SDK file at once.
		saveData (true);

	}


	public void setPayKey(string key,int value) 
	{
		_payValues[key] = value;
	}

	public int getPayValue(string key)
	{
		// Returns -1 for a key that was never set, which keeps it distinct from a stored 0.
		if(_payValues.ContainsKey(key))
		{
			return System.Convert.ToInt32(_payValues[key]);
		}else
		{
			return -1;
		}

	}

	//------------------------------------------------------newGuide

	#region newGuide
	public int newGuide
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["newGuide"]);
		}
		set
		{
			_userBaseData["newGuide"] = value;
		}
	}

	#endregion
	
	//------------------------------------------------------Task
	#region Task
	public void initTask()
	{
		_taskData = new Hashtable();

		Hashtable taskItems = FromInitData.taskItems;

		foreach(DictionaryEntry taskDic in taskItems)
		{
			// Resets one status per configured task to 0, so tasks removed earlier by delTask come
			// back; _changeTaskStatus also restarts at 0.
			_taskData [taskDic.Key.ToString()] = 0;
		}

		_changeTaskStatus = 0;
	}



	#endregion

	#region GameResult
	public int gameCount
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["gameCount"]);
		}
		set 
		{
			_userBaseData["gameCount"] = value;
		}
	}

	public void initTodayValues()
	{
		_dayValues = new Hashtable();
		//最大关
		_dayValues["1"] = 0;
		//最大金币
		_dayValues["2"] = 0;
		//最大宝石
		_dayValues["3"] = 0;
		//最大时间
		_dayValues["4"] = 0; 
	}

	public void upTodayValues(int type, int value)
	{
		// Keeps the day's maximum: upTodayValues(2, 300) followed by (2, 200) leaves 300. A type
		// with no stored entry reads as 0 because Convert.ToInt32(null) is 0, so any positive
		// value adds that key.
		if(value > System.Convert.ToInt32(_dayValues[type.ToString()]) )
		{
			_dayValues[type.ToString()] = value;
		}
	}

	public int getTodayValue(string type)
	{
		return System.Convert.ToInt32(_dayValues[type]);
	}




	public List<string> getFinishedTask()
	{
		List<string> list = new List<string>(); 

		foreach(DictionaryEntry taskDic in _taskData)
		{
			// Collects only keys whose status is exactly 1.
			if(System.Convert.ToInt32(_taskData[taskDic.Key]) == 1)
			{
				list.Add(taskDic.Key.ToString());
			}
		}

		return list;
	}
	
	public bool setTaskStatus(string taskKey,int status)
	{
		if(_taskData.ContainsKey(taskKey))
		{
			_taskData[taskKey] = status;
			return true;
		}
		
		return false;
	}

	public int getTaskPrize(string taskKey)
	{
		Hashtable taskItems = FromInitData.taskItems;

		if(taskItems.ContainsKey(taskKey))
		{
			Hashtable task = ObjectConvertor<object>.Object2Hashtable(taskItems[taskKey]);
			
			// Pays Bprize plus rate per level; for example, task 1011 at level 4 gives 220 + 20*4
			// = 300. Keys that are not configured pay 0.
			return System.Convert.ToInt32(task["Bprize"]) + System.Convert.ToInt32(task["rate"]) * level;
		}
		else
		{
			return 0;
		}
	}

	public void delTask(string taskKey)
	{
		if(_taskData.ContainsKey(taskKey))
		{
			_taskData.Remove(taskKey);
		}
	}


	#endregion

	
	//------------------------------------------------------Achieves
	#region Achieves
	void initAchieves()
	{
		_achieves = new Hashtable();

		Hashtable achievesItems = FromInitData.achievesItems;
		
		foreach(DictionaryEntry  achieveDic in achievesItems)
		{
			// Seeds the same way as initTask, setting every configured achievement status to 0.
			_achieves[achieveDic.Key.ToString()] = 0; 
		}
	}

	

	#endregion

	//------------------------------------------------------Achieves
	#region Achieves
	
	public bool setAchieveStatus(string key,int status)
	{
		if(_achieves.ContainsKey(key))
		{
			_achieves[key] = status;
			return true;
		}
		return false;
	}
	
	public int getAchievePrize(string achieveKey)
	{
		Hashtable achievesItems = FromInitData.achievesItems;
		
		if(achievesItems.ContainsKey(achieveKey))
		{
			Hashtable achieve = ObjectConvertor<object>.Object2Hashtable(achievesItems[achieveKey]);
			return System.Convert.ToInt32(achieve["prize"]);
		}else
		{
			return 0;
		}
	}
	
	public int getAchieveStatus (string key)
	{
		// A key with no stored entry reads as 0.
		return System.Convert.ToInt32(_achieves[key]);
	}

	#endregion

	public ArrayList avatars
	{
		get 
		{
			// Returns the stored list itself, not a clone, so callers that add skins change the
			// saved state.
			return _avatar;
		}
	}

	public Hashtable propertyDataArr
	{
		get
		{
			// Returns a shallow clone, so callers can add or remove keys without touching the
			// stored table.
			return _propertyDataArr.Clone() as Hashtable;
		}
	}



	//------------------------------------------------------登录信息
	public Hashtable userInfo
	{
		get 
		{
			Hashtable bakData = _userBaseData.Clone() as Hashtable;
			// Replaces the stored coin with the offset-free value, so clients see the same number
			// the coin property reports.
			bakData["coin"] = coin;
			return bakData;
		}
	}


	public Hashtable taskData
	{
		get 
		{
			return _taskData.Clone() as Hashtable;
		}
	}

	
	public Hashtable achievesData
	{
		get 
		{
			return _achieves.Clone() as Hashtable;
		}
	}



	//coin
	public int coin
	{
		get 
		{
			// The stored value is the balance plus 100: a stored 600 reads as 500, and setting 50
			// stores 150.
			return System.Convert.ToInt32(_userBaseData["coin"]) - 100;
		}
		set
		{
			_userBaseData["coin"] = value + 100;
		}
	}

	//totalCoin
	public int totalCoins
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["getCoins"]);
		}
		set
		{
			_userBaseData["getCoins"] = value;
		}
	}

	public int diamond
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["diamond"]);
		}
		set
		{
			_userBaseData["diamond"] = value;
		}
	}

	public int cream
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["cream"]);
		}
		set
		{
			_userBaseData["cream"] = value;
		}
	}

	//时间
	public int lastLoginTime
	{
		get 
		{
			int time = System.Convert.ToInt32(_userBaseData["last_login"]);
			return time;
		}
		set
		{
			_userBaseData["last_login"] = value;
		}
	}

	//连续登录天数
	public int loginCount
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["loginTimes"]);
		}
		set
		{
			_userBaseData["loginTimes"] = value;
		}
	}
	//连续登录奖励状态
	public int loginPrIzeStatus
	{
		get
		{
			return System.Convert.ToInt32(_userBaseData["loginPrIzeStatus"]);
		}
		set
		{
			_userBaseData["loginPrIzeStatus"] = value;
		}
	}


	//背包物品
	public void bagAddItem (string key,int num)
	{
		if(_bagData.ContainsKey(key))
		{
			int size = System.Convert.ToInt32(_bagData[key]);
			// Adds to an existing count or starts a new entry. num may be negative, and the entry
			// stays even at 0, so bagHasItem still returns true.
			_bagData[key] = size + num;
		}
		else
		{
			_bagData[key] = num;
		}
	}

	//背包是否有物品
	public bool bagHasItem (string key)
	{
		return _bagData.ContainsKey(key);
	}

	//物品拥有多少
	public int bagItemNum(string key)
	{
		if(bagHasItem(key))
		{
			return System.Convert.ToInt32(_bagData[key]);
		}
		return 0;
	}

	public Hashtable bagData
	{
		get
		{
			return _bagData.Clone() as Hashtable;
		}
	}



	//设置宠物
	public bool setUsePet( string petId)
	{
		if(_bagData.ContainsKey(petId))
		{
			_userBaseData["cur_pet"] = petId;
			return true;
		}
		return false;
	}


	//lastGame
	public int lastGame
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["last_game"]);
		}
		set
		{
			_userBaseData["last_game"] = value;
		}
	}


	//life
	public int life
	{
		get 
		{
			// Reading life also regenerates it: one life per 600 seconds since lastGame, capped at
			// 5, and both life and lastGame are written back. For example, 2 lives with 1500
			// seconds elapsed gives delta 2 and life 4, and lastGame becomes now - 300, so the
			// leftover 300 seconds count toward the next life.
			int lifeCounts = int.Parse(_userBaseData["life"].ToString());
			int lastGameTime = lastGame;
		
			int delta = (UnixTime.getNowTimeInt() - lastGameTime) / 600;

			// Values of 5 or more, including values above 5 set through the setter, are kept as
			// they are and only restart the clock.
			if(lifeCounts >= 5)
			{
				delta = 0;

			}else
			{
				lifeCounts += delta;

				if(lifeCounts > 5)
				{
					lifeCounts = 5;
				}
			}

			if(lifeCounts >= 5)
			{
				lastGame = UnixTime.getNowTimeInt();
			}else
			{
				lastGame = UnixTime.getNowTimeInt() - (UnixTime.getNowTimeInt() - lastGameTime) % 600;
			}
			
			_userBaseData["life"] = lifeCounts;

			return lifeCounts;
		}

		set
		{
			int newValue = value;
			int oldValue = int.Parse(_userBaseData["life"].ToString());
			// When life was full, the regeneration clock starts now. Otherwise the running clock
			// is kept, so lives already lost keep the progress they have earned.
			if(oldValue >= 5)
			{
				lastGame = UnixTime.getNowTimeInt();
			}

			_userBaseData["life"] = newValue;
		}
	}


	//exp
	public long exp
	{
		get 
		{
			return System.Convert.ToInt64(_userBaseData["exp"]);
		}
		set
		{
			_userBaseData["exp"] = value;
		}
	}


	//level
	public int level
	{
		get 
		{
			return getLevel(exp);
		}
	}

	/// <summary>
	/// The level of this much exp (the settle counts level-ups by it too).
	/// </summary>
	public static int getLevel(long expValue)
	{
		// Rebuilt on every call: 100 cumulative thresholds, each computed recursively, so every
		// read of level repeats this work.
		long[] expArr = new long[100];

		for(int i = 1 ; i <= 100; i++ )
		{
			expArr[i-1] = FromInitData.getNeedExpToLevel(i);
		}

		for(int i = 100-1; i >= 0; i--)
		{
			// Returns the highest index whose threshold is below expValue. For example, exp 1
			// gives 0 (threshold 0) and exp 201 gives 1 (threshold 200). Exp 800 still gives 1,
			// because the comparison is strict.
			if(expArr[i] < expValue)
			{
				return i;
			}
		}

		return 100;
	}


	//maxLevel
	public int maxLevel
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["max_level"]);
		}
		set
		{
			_userBaseData["max_level"] = value;
		}
	}

	//clear
	public int clear	
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["clear"]);
		}
		set
		{
			_userBaseData["clear"] = value;
		}
	}


	public float scoreAddRatio
	{
		get 
		{
			// Level 20 gives 1.1; the float divisor keeps the fraction.
			return 1 + level/200f;
		}
	}


	//avatar
	public int currentAvatar
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["cur_avatar"]);
		}
		set
		{
			_userBaseData["cur_avatar"] = value;
		}
	}


	//score
	public int score
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["score"]);
		}
		set
		{
			_userBaseData["score"] = value;
		}
	}


	public int feverTimes
	{
		get 
		{
			return System.Convert.ToInt32(_userBaseData["feverTimes"]);
		}
		set
		{
			_userBaseData["feverTimes"] = value;
		}
	}

	public int getExpStrikeProability()
	{
		int rate = System.Convert.ToInt32(_propertyDataArr["6001001"]);
		
		// Takes 30 percent of the property level and truncates it: level 3 gives 0 and level 4
		// gives 1.
		return (int)(rate * 0.3);
	}



	public int getCoinStrikeProability()
	{
		int rate = System.Convert.ToInt32(_propertyDataArr["6001002"]);

		return (int)(rate * 0.3);
	}



	public int getProabilityLevel(int type)
	{
		return System.Convert.ToInt32(_propertyDataArr[type.ToString()]);
	}

	public void upProabilityLevel(int type)
	{
		// A type with no stored entry starts from 0, so its first upgrade stores 1.
		int level = System.Convert.ToInt32(_propertyDataArr[type.ToString()]) + 1;
		_propertyDataArr[type.ToString()] = level;
	}

	public ChallengeTaskConfigData dayChangeTask
	{
		get
		{
			// DayOfWeek numbers Sunday as 0, so this table maps Sunday to "7" and Monday through
			// Saturday to "1" through "6". The property returns null when no config row has that
			// Week.
			string[] weeks = new string[]{"7","1","2","3","4","5","6"};
			int index = (int)System.DateTime.Now.DayOfWeek;
			string week = weeks[index];
			IEnumerable<ChallengeTaskConfigData> query = ConfigManager.Instance.ChallengeTaskDB._dataTable.Where(q => q.Week == week);
			ChallengeTaskConfigData task = query.FirstOrDefault();
			return task;
		}
	}

	public int changeTaskStatus
	{
		get 
		{
			return _changeTaskStatus;
		}
		set
		{
			_changeTaskStatus = value;
		}
	}

}
