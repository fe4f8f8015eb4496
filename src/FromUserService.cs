/*
 * Runs each game request locally against the FromUser singleton. Each request handler reads its
 * arguments from integer keys of paramTable, checks and changes the player's coins, diamonds,
 * cream, life, bag and task state, and then calls response with the request's itemID and
 * RET_TYPE.SUCESS. When a check fails, the handler returns without calling response, so the caller
 * gets no reply at all. Prices come from FromInitData tables, ObjectManager.MyPkgModel lists or
 * arrays inside the handlers, and some diamond amounts are turned into coins at 40 coins each. The
 * class keeps no fields of its own; all shared state lives in FromUser.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

/// <summary>
/// Network data interface.
/// </summary>
public class FromUserService
{
    /// <summary>
    /// Finishes the achievement.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void finishAchieve(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        // paramTable is keyed by integer position, and position 0 holds the achievement key.
        String achieveKey = paramTable[0].ToString();
        // Achievement status only moves forward: this handler moves it from 0 to 1, and
        // getAchievePrize moves it from 1 to 2. A call in any other status does nothing.
        if (FromUser.getInstance().getAchieveStatus(achieveKey) == 0)
        {
            // The reply is sent only if setAchieveStatus reports success.
            if (FromUser.getInstance().setAchieveStatus(achieveKey, 1))
            {
                response(itemID, null, RET_TYPE.SUCESS);
            }
        }
    }

    /// <summary>
    /// Finishs the task.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response.</param>
    /// <param name="itemID">Item I.</param>
    public void finishTask(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        String key = paramTable[0].ToString();
        // There is no current-status check here. gameOver later takes the keys from
        // getFinishedTask and moves each of them to status 2, paying its prize.
        if (FromUser.getInstance().setTaskStatus(key, 1))
        {
            response(itemID, null, RET_TYPE.SUCESS);
        }
    }
    /// <summary>
    /// Gets the achieve prize.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void getAchievePrize(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        String achieveKey = paramTable[0].ToString();
        // The prize is paid only from status 1, so a second call after the status has reached 2
        // changes nothing.
        if (FromUser.getInstance().getAchieveStatus(achieveKey) == 1)
        {
            if (FromUser.getInstance().setAchieveStatus(achieveKey, 2))
            {
                // The stored prize is multiplied by 40 into coins; for example, a prize of 5 adds
                // 200 coins.
                FromUser.getInstance().coin += (40 * FromUser.getInstance().getAchievePrize(achieveKey));
                response(itemID, null, RET_TYPE.SUCESS);
            }
        }
    }
    /// <summary>
    /// Dels the unfinished task.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void delUnfinishedTask(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        String key = paramTable[0].ToString();
        // The reply is sent unconditionally after delTask; its outcome plays no part.
        FromUser.getInstance().delTask(key);
        response(itemID, null, RET_TYPE.SUCESS);
    }
    /// <summary>
    /// Buys the and use item.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void buyAndUseItem(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        // The key at position 0 may be any object and is parsed through its string form.
        int itemKey = Convert.ToInt32(paramTable[0].ToString());
        // Only these two keys are handled; any other key returns without a reply.
        if (itemKey == 5001001 || itemKey == 5001002)
        {

            Hashtable table = FromInitData.getShopItem(itemKey.ToString());
            // A missing price field counts as 0.
            int coinPrice = table.ContainsKey("coin") ? Convert.ToInt32(table["coin"]) : 0;
            int diamondPrice = table.ContainsKey("diamond") ? Convert.ToInt32(table["diamond"]) : 0;

            if (diamondPrice != 0)
            {
                // Diamond cost is folded into coins at 40 each, so only coins are charged. For
                // example, 100 coins plus 5 diamonds becomes 300 coins.
                coinPrice += (diamondPrice * 40);
                diamondPrice = 0;
            }
            int petId = 0;
            // Without enough coins, nothing changes and no reply is sent.
            if (FromUser.getInstance().coin < coinPrice)
            {
                return;
            }
            FromUser.getInstance().coin -= coinPrice;
            // Unity's integer Range excludes its upper bound, so the roll is 1 to 999. Each branch
            // below is a cumulative threshold on that roll.
            int random = UnityEngine.Random.Range(1, 1000);
            if (itemKey == 5001001)
            {
                // For 5001001 the bands are 200 each for the first three pets, then 100, 100 and
                // 100, then 25, 25, 20 and 20, and the rest goes to 3001011. For example, a roll
                // of 930 falls in the 926 to 950 band and gives 3001008.
                if (random <= 200)
                {
                    petId = 3001001;
                }
                else if (random > 200 && random <= 400)
                {
                    petId = 3001002;
                }
                else if (random > 400 && random <= 600)
                {
                    petId = 3001003;
                }
                else if (random > 600 && random <= 700)
                {
                    petId = 3001004;
                }
                else if (random > 700 && random <= 800)
                {
                    petId = 3001005;
                }
                else if (random > 800 && random <= 900)
                {
                    petId = 3001006;
                }
                else if (random > 900 && random <= 925)
                {
                    petId = 3001007;
                }
                else if (random > 925 && random <= 950)
                {
                    petId = 3001008;
                }
                else if (random > 950 && random <= 970)
                {
                    petId = 3001009;
                }
                else if (random > 970 && random <= 990)
                {
                    petId = 3001010;
                }
                else if (random > 990 && random <= 1000)
                {
                    petId = 3001011;
                }
            }
            else if (itemKey == 5001002)
            {
                // For 5001002 the first four pets take 220 each, the next four take 25 each, then
                // 3001015 takes 10 and 3001016 takes the rest. For example, a roll of 900 falls in
                // the 881 to 905 band and gives 3001011.
                if (random <= 220)
                {
                    petId = 3001007;
                }
                else if (random > 220 && random <= 440)
                {
                    petId = 3001008;
                }
                else if (random > 440 && random <= 660)
                {
                    petId = 3001009;
                }
                else if (random > 660 && random <= 880)
                {
                    petId = 3001010;
                }
                else if (random > 880 && random <= 905)
                {
                    petId = 3001011;
                }
                else if (random > 905 && random <= 930)
                {
                    petId = 3001012;
                }
                else if (random > 930 && random <= 955)
                {
                    petId = 3001013;
                }
                else if (random > 955 && random <= 980)
                {
                    petId = 3001014;
                }
                else if (random > 980 && random <= 990)
                {
                    petId = 3001015;
                }
                else if (random > 990 && random <= 1000)
                {
                    petId = 3001016;
                }
            }
            int type;
            int prize;
            // A pet already in the bag, and every draw of 3001006, 3001015 or 3001016, is turned
            // into cream instead of going into the bag.
            if (FromUser.getInstance().bagHasItem(petId.ToString()) || petId == 3001015 || petId == 3001006 || petId == 3001016)
            {
                // Cream paid per pet id; for example, a duplicate 3001011 yields 10 cream.
                Dictionary<int, int> prizeMap = new Dictionary<int, int>();
                //狼
                prizeMap.Add(3001001, 1);
                //黑兔子
                prizeMap.Add(3001002, 1);
                //企鹅
                prizeMap.Add(3001003, 1);
                //狐狸
                prizeMap.Add(3001004, 3);
                //奶牛
                prizeMap.Add(3001005, 3);
                //鸡
                prizeMap.Add(3001006, 3);
                //硕鼠
                prizeMap.Add(3001007, 5);
                // 蛇
                prizeMap.Add(3001008, 5);
                //毛驴
                prizeMap.Add(3001009, 5);
                //牛
                prizeMap.Add(3001010, 5);
                //白猪
                prizeMap.Add(3001011, 10);
                //熊猫
                prizeMap.Add(3001012, 10);
                //虎鲸
                prizeMap.Add(3001013, 10);
                //蝎子
                prizeMap.Add(3001014, 10);
                // 大象
                prizeMap.Add(3001015, 50);
                //库伯
                prizeMap.Add(3001016, 50);
                // 空道具
                prizeMap.Add(3002001, 0);
                // type 1 marks the cream outcome; type 0 marks a new pet added to the bag.
                type = 1;
                prize = prizeMap[petId];
                FromUser.getInstance().cream += prize;
            }
            else
            {
                type = 0;
                FromUser.getInstance().bagAddItem(petId.ToString(), 1);
                // prize holds the pet id here, but it is only sent when type is 1.
                prize = petId;
            }
            // The reply always carries type and petId; num is added only for the cream outcome.
            Hashtable result = new Hashtable();
            result["type"] = type;
            if (type == 1)
            {
                result["num"] = prize;
            }
            result["petId"] = petId;
            response(itemID, result, RET_TYPE.SUCESS);
        }
    }
    /// <summary>
    /// Buys the coin.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void buyCoin(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        // Keys 0 to 3 pick matching entries of the two arrays below; any other key returns
        // silently.
        int shopkey = Convert.ToInt32(paramTable[0]);
        if (shopkey >= 0 && shopkey <= 3)
        {
            int[] diamondPriceArray = new int[] { 50, 100, 200, 500 };
            // For example, key 2 costs 200 diamonds and gives 8400 coins.
            int[] coinBuyArray = new int[] { 2000, 4100, 8400, 26000 };
            int goodsPrice = diamondPriceArray[shopkey];

            if (goodsPrice <= FromUser.getInstance().diamond)
            {
                FromUser.getInstance().diamond -= goodsPrice;
                FromUser.getInstance().coin += coinBuyArray[shopkey];
				response (itemID, null, RET_TYPE.SUCESS);
            }
        }
    }
    /// <summary>
    /// Buys the diamond.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
	public void buyDiamond(Hashtable paramTable, ResponeHandle response, String itemID)
	{
        int shopKey = Convert.ToInt32(paramTable[0]);

        // GoodsBuyNum diamonds are added and success is replied; nothing is deducted here.
        DiamondShopItemData data = PackageFactory.GetDiamondShopItemData(shopKey);
        FromUser.getInstance().diamond += data.GoodsBuyNum;
			response (itemID, null, RET_TYPE.SUCESS);
	}
    /// <summary>
    /// Buys the item.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void buyItem(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        int itemKey = Convert.ToInt32(paramTable[0].ToString());
        // Only keys 4001001 through 4001102 inclusive are sold.
        if (itemKey > 4001102 || itemKey < 4001001)
        {
            return;
        }

            Hashtable table = FromInitData.getShopItem(itemKey.ToString());
            int coinPrice = table.ContainsKey("coin") ? Convert.ToInt32(table["coin"]) : 0;

            // A shop entry without a coin field leaves coinPrice at 0, so the item costs nothing.
            if (coinPrice <= FromUser.getInstance().coin)
            {
                // One copy is added to the bag and the coins are taken, both only when the price
                // is affordable.
                FromUser.getInstance().bagAddItem(itemKey.ToString(), 1);
                FromUser.getInstance().coin -= coinPrice;
                response(itemID, null, RET_TYPE.SUCESS);
            }
        
    }
    /// <summary>
    /// Buys the life.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void buyLife(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        int num = Convert.ToInt32(paramTable[0]);
        int price = 0;
        // Only packs of 1, 3 or 5 lives exist, priced at 10, 28 and 46 diamonds. Any other count
        // returns without a reply.
        switch (num)
        {
            case 1:
                price = 10;
                break;

            case 3:
                price = 28;
                break;

            case 5:
                price = 46;
                break;

            default:

                return;
        }
                if (FromUser.getInstance().diamond >= price)
                {
                    FromUser.getInstance().diamond -= price;
                    // life grows by the pack size with no upper limit applied here.
                    FromUser.getInstance().life += num;
                    response(itemID, null, RET_TYPE.SUCESS);
                }
    }
    /// <summary>
    /// Gets the info.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void getInfo(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        Hashtable table = new Hashtable();
        Hashtable userTable = new Hashtable();
        userTable["life"] = FromUser.getInstance().life;
        userTable["last_time"] = FromUser.getInstance().lastGame;
        userTable["server_time"] = UnixTime.getNowTimeInt();
        table["user"] = userTable;
        response(itemID, table, RET_TYPE.SUCESS);
    }
    /// <summary>
    /// Plaies the game.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void playGame(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        // Position 0 must hold a List<int> of pre-game item ids.
        List<int> items = paramTable[0] as List<int>;
        if (FromUser.getInstance().life > 0)
        {
            Hashtable preItems = FromInitData.preItems;
            int coinUse = 0;
            // Adds up the coin field of each selected item's entry in FromInitData.preItems. For
            // example, items costing 100 and 250 give coinUse 350.
            foreach (int item in items)
            {
                Hashtable itemTable = ObjectConvertor<object>.Object2Hashtable(preItems[item.ToString()]);

                int num = int.Parse(itemTable["coin"].ToString());
                    coinUse += num;
            }
            // Both a life and enough coins are needed; otherwise nothing changes and no reply is
            // sent.
            if (FromUser.getInstance().coin >= coinUse)
            {
                FromUser.getInstance().coin -= coinUse;
                Hashtable table = new Hashtable();
                // The pre-decrement stores the life count left after one is spent.
                table["life"] = --FromUser.getInstance().life;
                table["last_game"] = FromUser.getInstance().lastGame;
                table["coin"] = coinUse;
                // Resetting rescueTime makes regain's price start again from its first step.
                FromUser.getInstance().rescueTime = 0;
                response (itemID, table, RET_TYPE.SUCESS);
            }
        }
    }

    /// <summary>
    /// Gets the map number.
    /// </summary>
    /// <returns>The map number.</returns>
    /// <param name="level">Level.</param>
    /// <param name="grade">Grade.</param>
    public int getMapNum(int level, int grade)
	{
		// Clamps grade/3 - level/20 + 3 into 1 to 6 using integer division. For example, level 40
		// and grade 7 give 2 - 2 + 3 = 3.
		return UnityEngine.Mathf.Min(UnityEngine.Mathf.Max(grade / 3 - level / 20 + 3, 1), 6);
	}

	/// <summary>
	/// Gets the map.
	/// </summary>
	/// <param name="paramTable">Parameter table.</param>
	/// <param name="response">Response.</param>
	/// <param name="itemID">Item I.</param>
	public void getMap(Hashtable paramTable, ResponeHandle response, String itemID)
	{
		int level = FromUser.getInstance().level;
		// One entry per grade 1 to 23, giving the exclusive upper bound for that grade's random
		// map numbers.
		int[] mapGrid = new int[]{30, 30, 30, 30, 30, 16, 16, 16, 16, 14, 14, 14, 14, 14, 14, 6, 6, 6, 5, 5, 5, 5, 5};
		List<string> mapNum = new List<string>();
		// Grade i draws getMapNum(level, i) numbers from 1 to mapGrid[i-1]-1. Repeats are
		// possible, and each grade draws at least one number.
		for(int i = 1; i <= mapGrid.Length; i++){
			int sum = getMapNum(level, i);
			List<int> randomNum = new List<int> ();
			while (sum > randomNum.Count) {
				int random = UnityEngine.Random.Range(1, mapGrid[i-1]);
				randomNum.Add(random);
			}
			// A code is "1", then the grade in two digits, then the number in two digits; grade 5
			// with number 7 gives "10507".
			string levelStr = i < 10 ? "0" + i.ToString() : i.ToString();
			if(randomNum.Count > 0){
				foreach(int num in randomNum){
					string numStr = num < 10 ? "0" + num.ToString() : num.ToString();
					mapNum.Add("1" + levelStr + numStr);
				}
			}
		}

		// Fixed codes overwrite the generated entries at list positions 11 and 35.
		mapNum[11] = "00001";
		mapNum[35] = "00002";
		
		// The list is copied into a string array, which is sent under the "info" key.
		string[] result = new string[mapNum.Count];
		for (int i = 0; i < mapNum.Count; i++) {
			result[i] = mapNum[i];
		}
		
		Hashtable table = new Hashtable();
		
		table["info"] = result;
		response (itemID, table, RET_TYPE.SUCESS);
	}
	/// <summary>
	/// Gameovers the info.
	/// </summary>
	/// <param name="paramTable">Parameter table.</param>
	/// <param name="response">Response proxy.</param>
	/// <param name="itemID">Item ID.</param>
	public void gameOver(Hashtable paramTable, ResponeHandle response, String itemID)
	{
		// Positions 0 to 6 hold score, coins earned, exp, fever count, a JSON int array of items,
		// clears and the level played.
		int score = int.Parse(paramTable[0].ToString());
		int coin = int.Parse(paramTable[1].ToString());
		int exp = int.Parse(paramTable[2].ToString());
		int feverTimes = int.Parse(paramTable[3].ToString());
		int[] items = JsonConvertor<int[]>.Json2Object(paramTable[4].ToString());
		int clear = int.Parse(paramTable[5].ToString());
		
		int currentLevel = int.Parse(paramTable[6].ToString());
		// maxLevel, score, feverTimes and clear each keep only the best value seen.
		if (currentLevel > FromUser.getInstance().maxLevel)
		{
			FromUser.getInstance().maxLevel = currentLevel;
		}
		
		// Score is scaled by scoreAddRatio and then by the in-use avatar's ScoreAdd. For example,
		// 1000 with a ratio of 1.2 and ScoreAdd of 0.5 gives 1200 and then 1800.
		score = Convert.ToInt32(FromUser.getInstance().scoreAddRatio * score);
		var usingAvatar= from q in ObjectManager.MyPkgModel.AvatarList where q.IsUsing select q;
		score = Convert.ToInt32(score * (1 + usingAvatar.FirstOrDefault().ScoreAdd));
		if (score > FromUser.getInstance().score)
		{
			FromUser.getInstance().score = score;
		}
		if (feverTimes > FromUser.getInstance().feverTimes)
		{
			FromUser.getInstance().feverTimes = feverTimes;
		}
		if (clear > FromUser.getInstance().clear)
		{
			// Today's value 4 grows only by the improvement in clears, so it must be computed
			// before clear is overwritten.
			FromUser.getInstance().upTodayValues(4, FromUser.getInstance().getTodayValue("4") + (clear - FromUser.getInstance().clear));
			FromUser.getInstance().clear = clear;
		}
		// Today's values 1, 2 and 3 add up this run's coins, scaled score and exp.
		FromUser.getInstance().upTodayValues(1, FromUser.getInstance().getTodayValue("1") + coin);
		FromUser.getInstance().totalCoins += coin;
		FromUser.getInstance().upTodayValues(2, FromUser.getInstance().getTodayValue("2") + score);
		FromUser.getInstance().upTodayValues(3, FromUser.getInstance().getTodayValue("3") + exp);
		int localExp = 0;
		bool isExpStrike = false;
		// Range(0, 100) yields 0 to 99, so the strike hits with a chance of getExpStrikeProability
		// percent. A strike quadruples exp and a miss doubles it, so 50 exp becomes 200 or 100.
		if (UnityEngine.Random.Range(0, 100) < FromUser.getInstance().getExpStrikeProability())
		{
			localExp = exp *2*2;
			isExpStrike= true;
		}
		else
		{
			localExp = exp *2;
		}
		// Comparing level before and after the exp change finds level-ups. Each level gained pays
		// 100 coins and raises life to at least 5.
		int oldLevel = FromUser.getInstance().level;
		FromUser.getInstance().exp += localExp;
		if (oldLevel < FromUser.getInstance().level)
		{
			int upLevelDiff = FromUser.getInstance().level - oldLevel;
			FromUser.getInstance().coin += 100 * upLevelDiff;
			if (FromUser.getInstance().life < 5)
			{
				FromUser.getInstance().life = 5;
			}
		}
		int localCoin = 0;
		bool isCoinStrike = false;
		// With a chance of getCoinStrikeProability percent, the run's coins are doubled.
		if (UnityEngine.Random.Range(0, 100) < FromUser.getInstance().getCoinStrikeProability())
		{
			localCoin = coin *2;
			isCoinStrike = true;
		}
		else
		{
			localCoin = coin;
		}
		FromUser.getInstance().coin += localCoin;
		// Each finished task that setTaskStatus moves to 2 adds its prize to totalTaskPrize, and
		// the sum is then paid in coins.
		List<string> finishedKeys = FromUser.getInstance().getFinishedTask();
		int totalTaskPrize = 0;
		finishedKeys.ForEach(key =>{
			if(FromUser.getInstance().setTaskStatus(key, 2)){
				totalTaskPrize += FromUser.getInstance().getTaskPrize(key);
			}
		});
		FromUser.getInstance().coin += totalTaskPrize;

		Hashtable table = new Hashtable();
		// The strike flags are sent as 0 or 1.
		table["exp"] = Convert.ToInt32(isExpStrike);
		table["coin"] = Convert.ToInt32(isCoinStrike);
		table["score"] = score;
		table["taskPrize"] = totalTaskPrize;
		FromUser.getInstance().gameCount++;
		response (itemID, table, RET_TYPE.SUCESS);
	}
    /// <summary>
    /// Uses the pet.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void usePet(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        String key = paramTable[0].ToString();
        // The reply is sent only when setUsePet accepts the key.
        if (FromUser.getInstance().setUsePet(key))
        {
            response(itemID, null, RET_TYPE.SUCESS);
        }
    }
    /// <summary>
    /// Gets the YJ task.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void getYJTask(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        // Reports the daily challenge. changeTaskStatus is the index of the current stage into
        // prizeCount, and prize becomes 0 once the index passes the last stage.
        ChallengeTaskConfigData taskData = FromUser.getInstance().dayChangeTask;
        Hashtable taskTable = new Hashtable();

        taskTable["status"] = FromUser.getInstance().changeTaskStatus;
        // Progress is today's value stored under the task's type.
        int playNum = FromUser.getInstance().getTodayValue(taskData.TaskType.ToString());
        taskTable["num"] = playNum;
        if (FromUser.getInstance().changeTaskStatus >= taskData.prizeCount.Length)
        {
            taskTable["prize"] = 0;
        }
        else
        {
            taskTable["prize"] = taskData.prizeCount[FromUser.getInstance().changeTaskStatus];
        }
         
        taskTable["server_time"] = UnixTime.getNowTimeInt();
        response(itemID, taskTable, RET_TYPE.SUCESS);
    }
    /// <summary>
    /// Gets the YJ task prize.
    /// </summary>
    /// <param name="paramTable">Parameter table.</param>
    /// <param name="response">Response proxy.</param>
    /// <param name="itemID">Item ID.</param>
    public void getYJTaskPrize(Hashtable paramTable, ResponeHandle response, String itemID)
    {
        ChallengeTaskConfigData taskData = FromUser.getInstance().dayChangeTask;
        int playNum = FromUser.getInstance().getTodayValue(taskData.TaskType.ToString());
        // The current stage is claimed once today's value reaches that stage's Condition. Its
        // prize is paid in diamonds, and the status then moves on to the next stage.
        if (playNum >= Convert.ToInt32(taskData.Condition[FromUser.getInstance().changeTaskStatus]))
        {
            FromUser.getInstance().diamond += Convert.ToInt32(taskData.prizeCount[FromUser.getInstance().changeTaskStatus]);
            FromUser.getInstance().changeTaskStatus++;

            Hashtable table = new Hashtable();
            table["status"] = FromUser.getInstance().changeTaskStatus;
            table["num"] = playNum;

            // Uses the same end-of-stages rule as getYJTask.
            if (FromUser.getInstance().changeTaskStatus >= taskData.prizeCount.Length)
            {
                table["prize"] = 0;
            }
            else
            {
            table["prize"] = taskData.prizeCount[FromUser.getInstance().changeTaskStatus];
            }
            
            table["server_time"] = UnixTime.getNowTimeInt();
            response(itemID, table, RET_TYPE.SUCESS);
        }
    }

    /// <summary>
    /// Upgrades a pet using cream. The pet's bag count picks the price: a count of n costs
    /// consts[n-1] cream and raises the count to n+1. No upgrade is made once the count reaches 10.
    /// </summary>
    public void updatePet(Hashtable paramTable, ResponeHandle response, string itemID)
    {
        int petId = Convert.ToInt32(paramTable[0]);
		List<PetData> allPets = ObjectManager.MyPkgModel.allPetDatas;
		PetData petData = allPets.Find (item => (item.PetID == petId));
        int itemNum = FromUser.getInstance().bagItemNum(petId.ToString());
        if (itemNum < 10)
        {
            int petPrice = Convert.ToInt32(petData.consts[itemNum-1]);
            if (petPrice <= FromUser.getInstance().cream)
            {
                FromUser.getInstance().cream -= petPrice;
                FromUser.getInstance().bagAddItem(petId.ToString(), 1);
                response(itemID, null, RET_TYPE.SUCESS);
            }

        }
    }

	/// <summary>
	/// Buys the cream pack with this ItemID from CreamItemList. Its diamond price is paid in coins
	/// at 40 each; for example, a price of 5 costs 200 coins, and the reply carries the amount of
	/// cream gained.
	/// </summary>
	public void buyCream(Hashtable paramTable, ResponeHandle response, string itemID){
		int id = Convert.ToInt32(paramTable [0]);
		var creams = from q in ObjectManager.MyPkgModel.CreamItemList where q.ItemID == id select q;
		// An unknown id returns without a reply.
		if (creams.Count() > 0) {
			
			DiamondShopItemData cream = creams.FirstOrDefault ();
			int num = cream.GoodsBuyNum;
			int diamondPrice = cream.GoodsPrice;
			if (diamondPrice * 40 <= FromUser.getInstance ().coin) {
				FromUser.getInstance ().cream += num;
				FromUser.getInstance ().coin -= diamondPrice * 40;
				Hashtable result = new Hashtable ();
				result ["cream"] = num;
				response (itemID, result, RET_TYPE.SUCESS);
			}
		}
	}
    /// <summary>
    /// Sets the current avatar only if its id is in the bag.
    /// </summary>
    public void useAvatar(Hashtable paramTable, ResponeHandle response, string itemID)
    {
        int avatarId = Convert.ToInt32(paramTable[0]);
        if (FromUser.getInstance().bagHasItem(avatarId.ToString()))
        {
            FromUser.getInstance().currentAvatar = avatarId;
            response(itemID, null, RET_TYPE.SUCESS);
        }
    }

    /// <summary>
    /// Raises one of the skills 6001001 to 6001004 by a single level for coins. A skill already at
    /// level 100 or above is left as it is.
    /// </summary>
    public void buyAndUpgradeProperty(Hashtable paramTable, ResponeHandle response, string itemID)
    {
        int key = Convert.ToInt32(paramTable[0]);
        if (key >= 6001001 && key <= 6001004 ){
			int level = FromUser.getInstance ().getProabilityLevel (key);
			if (level >= 100) {
				return;
			}
            //计算skills中key对应的价格
            int cost = 0;
            // Scans SkillList for the matching SkillID; if none matches, cost stays 0.
            CommonTools.ApplyAllItem<SkillData>(ObjectManager.MyPkgModel.SkillList, item =>
            {
                if (key == item.SkillID)
                {
                    cost = item.LevelUpPrice;
                }
            });
			if (FromUser.getInstance().coin >= cost) {
				FromUser.getInstance().coin -= cost;
				FromUser.getInstance ().upProabilityLevel (key);
				response (itemID, null, RET_TYPE.SUCESS);
			}
        }
    }

    /// <summary>
    /// Each rescue since the last playGame costs more: 20, then 50, then 100 diamonds, and every
    /// later rescue also costs 100. For example, a rescueTime of 1 costs 50.
    /// </summary>
    public void regain(Hashtable paramTable, ResponeHandle response, string itemID)
    {
        int[] prices = new int[] { 20, 50, 100 };
        int price = prices[prices.Length - 1];
        if (FromUser.getInstance().rescueTime < prices.Length)
        {
            price = prices[FromUser.getInstance().rescueTime];
        }
        if (FromUser.getInstance().diamond >= price)
        {
            FromUser.getInstance().diamond -= price;
            ++FromUser.getInstance().rescueTime;
            response(itemID, null, RET_TYPE.SUCESS);
        }

    }

    public void newGuideEnd(Hashtable paramTable, ResponeHandle response, string itemID)
    {
        FromUser.getInstance().newGuide = 0;
        response(itemID, null, RET_TYPE.SUCESS);
    }

    /// <summary>
    /// Pays the login coins once per available prize. loginCount 1 to 7 picks from the array, so
    /// the third day gives 1200. The status flag is then cleared, so a repeat call does nothing.
    /// </summary>
    public void getLoginPrize(Hashtable paramTable, ResponeHandle response, string itemID)
    {
        if (FromUser.getInstance().loginPrIzeStatus == 1)
        {
            int[] prizes = { 500, 800, 1200, 1800, 2500, 3500, 5000 };
            int prize = prizes[FromUser.getInstance().loginCount - 1];

            FromUser.getInstance().loginPrIzeStatus = 0;
            FromUser.getInstance().coin += prize;
            Hashtable table = new Hashtable();
            table["coin"] = prize;
            response(itemID, table, RET_TYPE.SUCESS);
        }
    }
}
