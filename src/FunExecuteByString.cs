/*
 * Invokes a public method named by a string on an object through reflection, either at once or, as
 * a coroutine, after yielding one frame.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;


public class FunExecuteByString
{
  
	public static IEnumerator asynExecute(object operObj, string funName, params object[] args)
	{
    yield return null;
    //如果要执行的是MonoBehavior的Start方法，必须wait一帧
    MethodInfo m = operObj.GetType().GetMethod(funName);
    m.Invoke(operObj, args);
	}


  public static void execute(object operObj, string funName, params object[] args)
  {
    MethodInfo m = operObj.GetType().GetMethod(funName);
    m.Invoke(operObj, args);
  }
	
}
