/*
 * Shows one of four promo panels chosen by SetData. The go button then sends the player through
 * SceneManager, either into a first game or into the matching shop page.
 */
using UnityEngine;

/// <summary>
/// 宣传页: 新玩家的第一局, 或者介绍宠物, 成长和形象.
/// </summary>
public class PropagandaView : View
{
    public GameObject FirstInGame;
    public GameObject Pet;
    public GameObject Growing;
    public GameObject Avatar;
    private PropagandaType m_type;

    public void SetData(PropagandaType type)
    {
        // Kept so MyGoButton knows later which destination to open.
        m_type = type;
        FirstInGame.SetActive(type == PropagandaType.FirstInGame);
        Pet.SetActive(type == PropagandaType.Pet);
        Growing.SetActive(type == PropagandaType.Growing);
        Avatar.SetActive(type == PropagandaType.Avatar);
    }

    /// <summary>
    /// 新玩家开始引导局, 其他的去对应的商店; 都从准备界面出发, 商店返回时回到准备界面.
    /// </summary>
    private void MyGoButton()
    {
        // Switching to the ready page first empties SceneManager's back stack. The shop opened
        // next then pushes only the ready page, so its back returns there.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
        switch (m_type)
        {
            case PropagandaType.FirstInGame:
                new GamePrepareCommand().Excute();
                break;
            case PropagandaType.Pet:
                SceneManager.UIChangeToShop(ShopStatus.Pet, ShopPetStatus.Egg, true);
                break;
            case PropagandaType.Growing:
                SceneManager.UIChangeToShop(ShopStatus.Growing, ShopPetStatus.Egg, true);
                break;
            case PropagandaType.Avatar:
                SceneManager.UIChangeToShop(ShopStatus.Avatar, ShopPetStatus.Egg, true);
                break;
        }
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Ready);
    }
}
