/*
 * Holds the game's fixed configuration in code: a table of experience gaps between levels, and
 * four single-quoted JSON-like strings for shop items, pre-game items, daily tasks and
 * achievements. Each string is parsed into a Hashtable on the first read of its property. The
 * result is cached in a static field, so later reads return the same instance and any change a
 * caller makes to it lasts for the whole process. The level helpers turn the gap table into
 * cumulative thresholds: getNeedExpToLevel adds up gaps through getToNextLevelExp, and
 * FromUser.getLevel compares experience against those sums.
 */
using UnityEngine;
using System.Collections;

class FromInitData
{
	/// <summary>
	/// Entry n-1 holds the experience needed to go from level n to level n+1. getToNextLevelExp
	/// reads single entries and getNeedExpToLevel sums the entries that come before a level.
	/// getLevel asks for thresholds up to level 100, which reads entries up to index 98, so the
	/// table must keep at least 99 entries.
	/// </summary>
	static int[] _levelExpGap = new int[]
	{
		200,
		600,
		800,
		1000,
		1500,
		1500,
		1800,
		2400,
		2400,
		2400,
		3500,
		3500,
		3500,
		3500,
		3500,
		3500,
		4000,
		4000,
		4000,
		4000,
		4000,
		4000,
		4500,
		4500,
		4500,
		4500,
		4500,
		4500,
		4500,
		4500,
		5000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		6000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		7000,
		999999999
	};
	/// <summary>
	/// Keyed by item id. Each entry carries condition, and most carry a coin or diamond price; the
	/// 5001 ids also carry StoreType and pfc. The four 6001 ids match the property slots that
	/// FromUser.createUser seeds. getShopItem returns one entry from the parsed form.
	/// </summary>
	static string shopItemsString = "{'4001001': { 'coin': 5000, 'condition': 1},'4001002': { 'coin': 20000,'condition': 1 },'4001003': { 'coin': 100000,'condition': 1 },'4001101': {'coin': 5000,'condition': 1 },'4001102': { 'coin': 200000,'condition': 1 },'5001001': { 'coin': 2000, 'condition': 0, 'StoreType': 3, 'pfc': 3},'5001002': {'coin': 4000,'condition': 0,'StoreType': 3,'pfc': 1 },'5001003': { 'diamond': 10,'condition': 0,'StoreType': 1,'pfc': 1},'5001004': { 'diamond': 28,'condition': 0,'StoreType': 1,'pfc': 1},'5001005': { 'diamond': 46, 'condition': 0,'StoreType': 1,'pfc': 1 },'5001006': {'diamondNum': 60,'coin': 0,'condition': 0,'StoreType': 2,'pfc': 3 },'5001007': { 'diamondNum': 240, 'coin': 0, 'condition': 0, 'StoreType': 2,'pfc': 3},'5001008': {'diamondNum': 360, 'coin': 0, 'condition': 0, 'StoreType': 2,'pfc': 3},'5001101': {'diamond': 50,'condition': 0,'StoreType': 4,'pfc': 1},'5001102': { 'diamond': 100, 'condition': 0,'StoreType': 4,'pfc': 1},'5001103': {'diamond': 200, 'condition': 0,'StoreType': 4,'pfc': 1},'5001201': {'diamond': 50, 'condition': 0, 'StoreType': 5, 'pfc': 1 },'5001202': { 'diamond': 100, 'condition': 0, 'StoreType': 5, 'pfc': 1 },'5001203': {'diamond': 250,'condition': 0, 'StoreType': 5, 'pfc': 1 },'5001204': { 'diamond': 500, 'condition': 0,'StoreType': 5,'pfc': 1},'6001001': {'condition': 0},'6001002': {'condition': 0},'6001003': { 'condition': 0},'6001004': {'condition': 0 }}";
	static string preItemsString = "{'2001001': {'coin': 0},'2001002': {'coin': 300},'2001003': {'coin': 0},'2001006': {'coin': 300}}";
	/// <summary>
	/// Keyed by task id. FromUser.initTask creates one status slot per key, and getTaskPrize pays
	/// Bprize plus rate times the player level; for example, task 1002 at level 3 gives 410 + 40*3
	/// = 530.
	/// </summary>
	static string taskItemsString = "{'1001' : {'type' : 1, 'amount' : 100, 'Bprize' : 210, 'rate' : 20},'1002' : {'type' : 1, 'amount' : 300, 'Bprize' : 410, 'rate' : 40},'1003' : {'type' : 1, 'amount' : 500, 'Bprize' : 610, 'rate' : 60},'1004' : {'type' : 1, 'amount' : 1000, 'Bprize' : 1100, 'rate' : 100},'1011' : {'type' : 2, 'amount' : 500, 'Bprize' : 220, 'rate' : 20},'1012' : {'type' : 2, 'amount' : 1000, 'Bprize' : 430, 'rate' : 40},'1013' : {'type' : 2, 'amount' : 2000, 'Bprize' : 640, 'rate' : 60},'1014' : {'type' : 2, 'amount' : 5000, 'Bprize' : 1200, 'rate' : 100},'1021' : {'type' : 3, 'amount' : 5000, 'Bprize' : 190, 'rate' : 20},'1022' : {'type' : 3, 'amount' : 10000, 'Bprize' : 350, 'rate' : 40},'1023' : {'type' : 3, 'amount' : 20000, 'Bprize' : 530, 'rate' : 60},'1024' : {'type' : 3, 'amount' : 50000, 'Bprize' : 790, 'rate' : 90},'1031' : {'type' : 4, 'amount' : 40, 'Bprize' : 250, 'rate' : 20},'1032' : {'type' : 4, 'amount' : 80, 'Bprize' : 470, 'rate' : 40},'1033' : {'type' : 4, 'amount' : 150, 'Bprize' : 690, 'rate' : 60},'1034' : {'type' : 4, 'amount' : 300, 'Bprize' : 1300, 'rate' : 100},'1041' : {'type' : 5, 'amount' : 2, 'Bprize' : 240, 'rate' : 20},'1042' : {'type' : 5, 'amount' : 4, 'Bprize' : 480, 'rate' : 40},'1043' : {'type' : 5, 'amount' : 8, 'Bprize' : 680, 'rate' : 60},'1044' : {'type' : 5, 'amount' : 10, 'Bprize' : 1280, 'rate' : 100}}";
	/// <summary>
	/// Keyed by achievement id. FromUser.initAchieves creates one status slot per key, and
	/// getAchievePrize returns the flat prize; for example, 2014 pays 50.
	/// </summary>
	static string achievesItemsString = "{'2001' : {'type' : 1, 'amount' : 10000, 'prize' : 10},'2002' : {'type' : 1, 'amount' : 50000, 'prize' : 20},'2003' : {'type' : 1, 'amount' : 100000, 'prize' : 40},'2004' : {'type' : 1, 'amount' : 990000, 'prize' : 100},'2011' : {'type' : 2, 'amount' : 5, 'prize' : 10},'2012' : {'type' : 2, 'amount' : 10, 'prize' : 20},'2013' : {'type' : 2, 'amount' : 20, 'prize' : 30},'2014' : {'type' : 2, 'amount' : 50, 'prize' : 50},'2015' : {'type' : 2, 'amount' : 99, 'prize' : 100},'2021' : {'type' : 3, 'amount' : 1, 'prize' : 10},'2022' : {'type' : 3, 'amount' : 10, 'prize' : 20},'2023' : {'type' : 3, 'amount' : 100, 'prize' : 40},'2024' : {'type' : 3, 'amount' : 1000, 'prize' : 100},'2031' : {'type' : 4, 'amount' : 2, 'prize' : 10},'2032' : {'type' : 4, 'amount' : 5, 'prize' : 20},'2033' : {'type' : 4, 'amount' : 10, 'prize' : 40},'2034' : {'type' : 4, 'amount' : 16, 'prize' : 100},'2041' : {'type' : 5, 'amount' : 20000, 'prize' : 10},'2042' : {'type' : 5, 'amount' : 50000, 'prize' : 20},'2043' : {'type' : 5, 'amount' : 100000, 'prize' : 40},'2044' : {'type' : 5, 'amount' : 200000, 'prize' : 100},'2051' : {'type' : 6, 'amount' : 1000, 'prize' : 10},'2052' : {'type' : 6, 'amount' : 5000, 'prize' : 20},'2053' : {'type' : 6, 'amount' : 10000, 'prize' : 30},'2054' : {'type' : 6, 'amount' : 20000, 'prize' : 50},'2055' : {'type' : 6, 'amount' : 50000, 'prize' : 100},'2061' : {'type' : 7, 'amount' : 200, 'prize' : 10},'2062' : {'type' : 7, 'amount' : 500, 'prize' : 20},'2063' : {'type' : 7, 'amount' : 1000, 'prize' : 40},'2064' : {'type' : 7, 'amount' : 3000, 'prize' : 100}}";

	static Hashtable _shopItems;
	public static Hashtable shopItems
	{
		get
		{
			// Parsing waits until the first read. After that the cached table is handed out as is,
			// not cloned, so modifying it changes the configuration for every later caller.
			if(_shopItems == null)
			{
				_shopItems = JsonConvertor<Hashtable>.Json2Object(shopItemsString);
			}
			return _shopItems;
		}

	}

	public static Hashtable getShopItem(string itemId)
	{
		Hashtable shopItems = FromInitData.shopItems;
		// Entries of the parsed table come back as plain objects and are converted to a Hashtable
		// here. An id that is not in the table yields a null lookup before the conversion.
		Hashtable item = ObjectConvertor<object>.Object2Hashtable(shopItems[itemId]);
		return item;
	}

	static Hashtable _preItems;
	public static Hashtable preItems
	{
		get
		{
			if(_preItems == null)
			{
				_preItems = JsonConvertor<Hashtable>.Json2Object(preItemsString);
			}
			return _preItems;
		}
		
	}

	
	static Hashtable _taskItems;
	public static Hashtable taskItems
	{
		get
		{
			if(_taskItems == null)
			{
				_taskItems = JsonConvertor<Hashtable>.Json2Object(taskItemsString);
			}
			return _taskItems;
		}
		
	}


	static Hashtable _achievesItems;
	public static Hashtable achievesItems
	{
		get
		{
			if(_achievesItems == null)
			{
				_achievesItems = JsonConvertor<Hashtable>.Json2Object(achievesItemsString);
			}
			return _achievesItems;
		}
		
	}

	/// <summary>
	/// Returns the gap from currentLevel to the next level: currentLevel 1 reads index 0 and gives
	/// 200, and 2 gives 600. Zero or negative levels give 0, and a level past the end of the table
	/// throws IndexOutOfRangeException.
	/// </summary>
	public static long getToNextLevelExp(int currentLevel)
	{
		if(currentLevel <= 0)
		{
			return 0;
		}
		
		return _levelExpGap[currentLevel-1];

	}

	/// <summary>
	/// Computes the cumulative experience at which a level begins, recursively: need(1) = 0,
	/// need(2) = 0 + 200 = 200, need(3) = 200 + 600 = 800. The recursion depth equals level, and
	/// levels below 1 give 0.
	/// </summary>
	public static long getNeedExpToLevel(int level)
	{
		
		if(level < 1)
		{
			return 0;
		}
		
		if(level == 1)
		{
			// Level 1 goes through getToNextLevelExp(0), which returns 0, so the recursion bottoms
			// out at zero experience.
			return getToNextLevelExp(level-1);
		}
		
		return FromInitData.getNeedExpToLevel(level-1) + getToNextLevelExp(level-1);
		
	}



}
