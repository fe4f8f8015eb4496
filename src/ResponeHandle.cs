using System.Collections;
/// <summary>
/// 服务器回应.
/// </summary>
public delegate void ResponeHandle(string ItemID, Hashtable responeHashtable, RET_TYPE theType);
