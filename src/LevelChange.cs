/*
 * Sends the player to the main view's rank page, counting sub-state, when GameRetrunButton runs.
 */
using UnityEngine;

/// <summary>
/// 游戏结束升级界面
/// </summary>
public class LevelChange : View 
{

    void GameRetrunButton()
    {
        SceneManager.UIChangeTo(   UIStatus.MainView , 
                                            UIMainSubStatus.Rank , 
                                            UIGameOverSubStatus.Countting);
    }
}
