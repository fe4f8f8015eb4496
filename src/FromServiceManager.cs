/*
 * Routes service requests from the game to in-process service objects. Awake creates one instance
 * of each service and registers this component as the static instance. RequestAction picks the
 * target object by service name and runs the named action as a coroutine with the arguments
 * (paramTable, response, itemID), a signature that every shown service method accepts. Quitting
 * the application forces a full save.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class FromServiceManager : MonoBehaviour
{
	static FromServiceManager _instance;

	FromInitService _initService;
	FromUserService _userService;
	FromSnsService _snsService;
	
	GameManager _gameManger;

	static Dictionary<string,int> pk;

	void Awake()
	{
		_initService = new FromInitService ();
		_userService = new FromUserService ();
		_snsService = new FromSnsService ();
		_instance = this;
	}
	
	//关闭游戏时存档
	void OnApplicationQuit()
	{
		// Passing true makes saveData write even right after an autosave, and also hands the data
		// to SDKManager.
		FromUser.getInstance().saveData(true);
	}

	public static FromServiceManager getInstance()
	{
		// Returns null until Awake has run.
		return _instance;
	}

	public void RequestAction(string service, string actionName, Hashtable paramTable, ResponeHandle response , string itemID)
	{
		Debug.Log("service:" + service + "  fun:" + actionName);

		object invockObject = null;

		switch (service)
		{
		case "InitService":
			
			invockObject = _initService;
			
			break;

		case "SnsService":
			
			invockObject = _snsService;
			
			break;
			
		case "UserService":

			invockObject = _userService;

			break;
			
		default:
			
			break;
		}

		// An unknown service name starts nothing, so its response callback is never invoked.
		if(invockObject != null)
		{
			this.StartCoroutine(FunExecuteByString.asynExecute(invockObject, actionName, new object[]{paramTable, response, itemID}));
		}
	}

}
