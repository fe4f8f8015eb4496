/*
 * Turns a server reply into the list of friends who can be asked for energy, then hands that list
 * to the package model. Execute reads the "userList" entry, rebuilds friendList from its rows and
 * then calls UpdateAskFriendItemList. If the entry is missing, the model receives an empty list.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;

public class AskedFriendListDataCommand : Command
{
    public void Execute(Hashtable tableInfo)
    {
        object[] subTableInfo;
        object[] table = ObjectConvertor<object>.Object2ListObject(HashHelper.GetHashtableObject(tableInfo, "userList"));
        // The list is cleared before the null check, so each call replaces the previous contents
        // instead of adding to them.
        friendList.Clear();
        if (table != null)
        {
            for (int i = 0; i < table.Length; i++)
            {
                try
                {
                    // Each row is positional: index 0 is the name, 1 the icon address and 2 the
                    // integer friend ID. A row that is too short or holds other types throws, gets
                    // logged, and only that row is skipped.
                    subTableInfo = ObjectConvertor<object>.Object2ListObject(table[i]);
                    AskFriendData newfriend = new AskFriendData();
                    newfriend.friendName = (string)subTableInfo[0];
                    newfriend.IconAdrs = (string)subTableInfo[1];
                    newfriend.friendID = (int)subTableInfo[2];
                    // The localized template's "{0}" is replaced by this friend's name.
                    newfriend.content = CommonTools.LanguageEnumToContentString(LanguageType.AskEnergyFromFrd_Name).Replace("{0}", newfriend.friendName);

                    friendList.Add(newfriend);
                }
                catch (Exception e)
                {
                    CommonTrace.Log(e);
                }
            }
        }


        ObjectManager.MyPkgModel.UpdateAskFriendItemList(friendList);

    }

    /// <summary>
    /// One list instance is reused by every Execute call and is passed to the model each time.
    /// </summary>
    List<AskFriendData> friendList = new List<AskFriendData>();
}
