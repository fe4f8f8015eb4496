/*
 * Collects the items chosen for a run and sends their IDs as a JSON array with the game-prepare
 * request.
 */
using System.Collections.Generic;

/// <summary>
/// 开局: 把选中的道具 (准备界面的按钮和主界面的两个位置) 发给服务器, 扣体力和道具的金币.
/// </summary>
public class GamePrepareCommand : Command
{
    public void Excute()
    {
        List<int> ids = new List<int>();
        foreach (SelectObject item in SceneManager.m_selectedItem)
        {
            ids.Add(item.MyData.ID);
        }
        foreach (int id in SceneManager.SelectedItem)
        {
            // Zero entries and IDs already taken from the buttons are skipped. For example,
            // buttons 2 and 4 with slots [4, 0] send [2,4].
            if (id != 0 && !ids.Contains(id))
            {
                ids.Add(id);
            }
        }
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GamePrepareAction, JsonConvertor<List<int>>.Object2Json(ids));
    }
}
