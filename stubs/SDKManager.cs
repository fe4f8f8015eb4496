// Stand-in for the phone platform's SDK (billing, the cloud save, carrier settings). Billing never
// charges anyone: every pay answers unpaid, unless a test's own call has set Paid.
using System.IO;
using UnityEngine;

public enum PayStatus
{
    SUCCESS = 0,
    Success = 0,
    Succ = 0,
    Fail = 1
}

public class SDKManager
{
    public delegate void payCallBack(string key, PayStatus status, object data);

    static SDKManager s_instance;
    /// <summary>Only a test sets this; every start and run of the game leaves it false.</summary>
    internal bool Paid;
    public static bool isShowBonus = true;

    public static SDKManager getInstance() { return s_instance ?? (s_instance = new SDKManager()); }

    public void pay(string sku, payCallBack callBack, object data = null)
    {
        Debug.Log("pay " + sku + (Paid ? ": paid" : ": unpaid"));
        callBack(sku, Paid ? PayStatus.SUCCESS : PayStatus.Fail, data);
    }

    static string SaveFile { get { return Path.Combine(Application.persistentDataPath, "savefile.dat"); } }

    public void saveFileData(string data)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SaveFile, data);
    }

    public string getSaveFileData() { return File.Exists(SaveFile) ? File.ReadAllText(SaveFile) : string.Empty; }

    /// <summary>The carrier: 0 none of the special ones.</summary>
    public int getTelecom() { return 0; }

    public bool isShowPayConfirm() { return true; }
}
