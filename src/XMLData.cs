/*
 * Lazily built singleton that creates a config handler on first access. It then adds one handler
 * per listed game-level file, using that file's difficulty, and one per bonus-time file, using the
 * config's own difficulty. Both lists follow the config's file order.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// XMLData for single pattern.
/// </summary>
public class XMLData {

    private static XMLData _Instance;
    public XMLHandler configXML;
    public List<XMLHandler> gameLevelXMLs = new List<XMLHandler>();
    public List<XMLHandler> bonusTimeXMLs = new List<XMLHandler>();
	
    private XMLData()
    {
        //Initianize XMLHandlers
        configXML = new XMLHandler(true, false, string.Empty, 1);
        XMLHandler tmpHandler;
        for (int i = 0; i < configXML.AllGameLevelFiles.Count; i++)
        {
            tmpHandler = new XMLHandler(false, false, configXML.AllGameLevelFiles[i].FileName, (int)(configXML.AllGameLevelFiles[i].LevelDifficulty));
            gameLevelXMLs.Add(tmpHandler);
        }
        for (int i = 0; i < configXML.AllBonusTimeFiles.Count; i++)
        {
            tmpHandler = new XMLHandler(false, false, configXML.AllBonusTimeFiles[i].FileName, configXML.MyDifficulty);
            bonusTimeXMLs.Add(tmpHandler);
        }
    }

    public static XMLData Instance
    {
        get
        {
            if (_Instance == null)
            {
                // Every handler is created in this first call; later reads return the same
                // instance and lists.
                _Instance = new XMLData();
            }
            return _Instance;
        }
    }
}
