/*
 * Sends an exception to the Unity console as an error.
 */
using System;

namespace Common
{
    /// <summary>
    /// 记录异常.
    /// </summary>
    public class CommonTrace
    {
        public static void Log(Exception ex)
        {
            UnityEngine.Debug.LogError(ex);
        }
    }
}
