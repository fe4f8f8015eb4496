/*
 * Builds a text trace of the current call stack, one line per frame with file, method and line
 * number, logs it as a Unity error and returns it.
 */
using UnityEngine;
using System.Diagnostics;

public class StackHelp
{

    public static string getStackStr()
    {
        string old_Info=null;
        StackTrace CurrentInfo = new StackTrace(true);
        StackFrame[] sf = CurrentInfo.GetFrames();
        for (int i = 0; i < sf.Length; ++i)
        {
            old_Info+="\r\n,"+sf[i].GetFileName()+"\\"+sf[i].GetMethod().Name+"():"+sf[i].GetFileLineNumber();
        }
        UnityEngine.Debug.LogError("buck::" + old_Info);
        return old_Info;
    }
}
