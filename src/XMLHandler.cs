/*
 * Loads one level XML from Resources/Levels when constructed. In config mode it sorts the listed
 * level files into game files and bonus-time files by their Bonus attribute, then stops. Otherwise
 * it reads the level Height and each item's ID and X, Y position. Guide mode loads the file
 * "Guide" whatever fileName says.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// 读关卡 XML (Resources/Levels): 配置文件 Config 列出关卡文件, 关卡文件列出物品 (ID 和位置); 引导关卡是 Guide.
/// </summary>
public class XMLHandler
{
    public List<LevelFileData> AllGameLevelFiles = new List<LevelFileData>();
    public List<LevelFileData> AllBonusTimeFiles = new List<LevelFileData>();
    public int MyDifficulty;
    public string FileName;
    public List<ItemIDAndPos> Items = new List<ItemIDAndPos>();
    /// <summary>
    /// 关卡的高度 (层).
    /// </summary>
    public int Height;

    public XMLHandler(bool isConfig, bool isGuide, string fileName, int difficulty)
    {
        // isConfig wins over isGuide, and both override fileName.
        FileName = isConfig ? "Config" : isGuide ? "Guide" : fileName;
        MyDifficulty = difficulty;
        XmlDocument doc = new XmlDocument();
        // The file must exist as a TextAsset; a missing resource makes .text throw.
        doc.LoadXml((Resources.Load("Levels/" + FileName) as TextAsset).text);
        XmlElement root = doc.DocumentElement;
        if (isConfig)
        {
            foreach (XmlElement level in root.SelectNodes("Level"))
            {
                // Difficulty is cast straight from the attribute's integer, and only Bonus exactly
                // "1" marks a bonus file.
                LevelFileData data = new LevelFileData() { FileName = level.GetAttribute("File"), LevelDifficulty = (LevelDifficulty)int.Parse(level.GetAttribute("Difficulty")) };
                (level.GetAttribute("Bonus") == "1" ? AllBonusTimeFiles : AllGameLevelFiles).Add(data);
            }
            // Config files have no Height or items, so parsing ends here.
            return;
        }
        Height = int.Parse(root.GetAttribute("Height"));
        foreach (XmlElement item in root.SelectNodes("Item"))
        {
            ItemIDAndPos pos = new ItemIDAndPos();
            pos.ID = item.GetAttribute("ID");
            // The invariant culture keeps "1.5" from being read with the device's decimal
            // separator.
            pos.X = float.Parse(item.GetAttribute("X"), System.Globalization.CultureInfo.InvariantCulture);
            pos.Y = float.Parse(item.GetAttribute("Y"), System.Globalization.CultureInfo.InvariantCulture);
            Items.Add(pos);
        }
    }
}
