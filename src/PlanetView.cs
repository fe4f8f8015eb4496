/*
 * Runs the level in the jumping scene. Start puts itself and the hero under the scene root, resets
 * the built height, places a platform under the hero, spawns the pet in use, and subscribes to
 * bonus and landing events. Each frame, Update builds segments until the built height is 200 above
 * the camera top, turns theme markers into a trigger height, and destroys children more than 200
 * below the bottom. It also raises show and hide warnings for obstacles less than 600 above the
 * screen. Place makes each object from its ID: a GameObject with a BoxCollider and a PhyItemView,
 * FanView or ItemView.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏中的关卡 (PlaneLucasFactory 的 PlanePref): 放主角和宠物, 在相机上方按 PlanetModel 建楼层, 拿掉掉出屏幕的,
/// 主角到达换场景的位置时发出 EventPrepareTheme, 障碍物快到时发出危险警告; 超级奖励时建奖励段,
/// 换场景和超级奖励结束 (开始下落) 时在主角脚下放一个平台.
/// 物品编号: 种类 (1 物理元素, 2 道具) + 类型 (MyPhysicalItemType 或 MyItemType, 2位) + 子类型 (2位).
/// </summary>
public class PlanetView : View
{
    /// <summary>
    /// Width of one cell in world units; springs and fans are one cell wide, and platforms are a
    /// whole number of cells.
    /// </summary>
    private const float Cell = 60;
    private GameObject m_lucas;
    /// <summary>
    /// Height of the pending theme marker; -1 means none, since built heights start at 0 and only
    /// grow.
    /// </summary>
    private float m_themeY = -1;
    /// <summary>
    /// Obstacles now warned about, so each gets one show event and one hide event.
    /// </summary>
    private List<PhyItemView> m_warned = new List<PhyItemView>();

    void Start()
    {
        Transform root = ((JumpingScene)FindObjectOfType(typeof(JumpingScene))).transform;
        transform.parent = root;
        // Reset so the first segment starts at the hero's start height.
        ObjectManager.MyPlanetModel.BuiltHeight = 0;
        m_lucas = PlaneLucasFactory.Instance.GetLucas();
        m_lucas.transform.parent = root;
        m_lucas.transform.position = Vector3.zero;
        // For a normal platform, sub 04 picks cells[3] = 5, a 300-wide box just under the hero at
        // height 0.
        Place("10104", 0, -5);
        // Find takes the first pet marked in use; no pet is spawned when pets are off or none is
        // in use.
        PetData pet = ObjectManager.MyPkgModel.PetList.Find(item => item.IsUsing);
        if (GameManager.PetActive && pet != null)
        {
            PetViewFactory.Instance.CreatPet(ModelFactory.GetPetModelByData(pet), m_lucas.transform);
        }
        AddEventHandler(NotifyEventTypes.EventFeverIn.ToString(), FeverInHandle);
        // A theme change and the end of the bonus both place a platform under the hero.
        AddEventHandler(NotifyEventTypes.EventChangeTheme.ToString(), LandingHandle);
        AddEventHandler(NotifyEventTypes.EventFeverExit.ToString(), LandingHandle);
    }

    void Update()
    {
        Camera cam = Camera.main;
        // orthographicSize is half the view height, so these are the screen's top and bottom edges
        // in world y.
        float top = cam.transform.position.y + cam.orthographicSize;
        float bottom = cam.transform.position.y - cam.orthographicSize;
        // Several segments can be built in one frame, as at the start or after a jump in height.
        while (ObjectManager.MyPlanetModel.BuiltHeight < top + 200)
        {
            Build(ObjectManager.MyPlanetModel.NextLevel());
        }
        // The event fires once when the hero reaches the marker, and the marker is then cleared.
        if (m_themeY >= 0 && m_lucas.transform.position.y >= m_themeY)
        {
            RaiseEvent(NotifyEventTypes.EventPrepareTheme.ToString(), new EventThemeArgs() { Pos = m_themeY });
            m_themeY = -1;
        }
        foreach (Transform child in transform)
        {
            if (child.position.y < bottom - 200)
            {
                // Unity destroys objects only at the end of the frame, so the child can still be
                // read below.
                Destroy(child.gameObject);
            }
            PhyItemView view = child.GetComponent<PhyItemView>();
            if (view != null && view.PhyItemModel.Type == PhyItemTypes.Obstacle)
            {
                // Near means above the top edge by less than 600, so not yet on screen.
                bool near = child.position.y > top && child.position.y < top + 600;
                // x is divided by 6.667 and truncated toward zero, so 100 gives 14.
                int posX = (int)(child.position.x / 6.667f);
                if (near && !m_warned.Contains(view))
                {
                    m_warned.Add(view);
                    RaiseEvent(NotifyEventTypes.EventShowWarning.ToString(), new EventWarningArgs() { PosX = posX });
                }
                else if (!near && m_warned.Remove(view))
                {
                    RaiseEvent(NotifyEventTypes.EventHideWarning.ToString(), new EventWarningArgs() { PosX = posX });
                }
            }
        }
    }

    private void Build(List<ItemIDAndPos> items)
    {
        foreach (ItemIDAndPos item in items)
        {
            // IDs starting with "0" are theme markers: only their height is kept, and a later
            // marker replaces an untriggered one.
            if (item.ID.StartsWith("0"))
            {
                m_themeY = item.Y;
            }
            else
            {
                Place(item.ID, item.X, item.Y);
            }
        }
    }

    private void FeverInHandle(NotifyArgs e)
    {
        // The built height is raised to at least 200 above the hero so the bonus segment starts
        // above him; Update then keeps building normal levels above it.
        ObjectManager.MyPlanetModel.BuiltHeight = Mathf.Max(ObjectManager.MyPlanetModel.BuiltHeight, m_lucas.transform.position.y + 200);
        Build(ObjectManager.MyPlanetModel.BonusLevel());
    }

    private void LandingHandle(NotifyArgs e)
    {
        // The platform is 50 below the hero's position.
        Place("10104", 0, m_lucas.transform.position.y - 50);
    }

    /// <summary>
    /// 放一个物品: 物理元素带 PhyItemView, 道具带 ItemView, 都有碰撞盒.
    /// </summary>
    private GameObject Place(string id, float x, float y)
    {
        // The first digit is the family, the next two the type and the last two the sub-type, so
        // "10104" gives type 1, sub 4.
        int kind = int.Parse(id.Substring(1, 2));
        int sub = int.Parse(id.Substring(3, 2));
        GameObject obj = new GameObject(id);
        obj.transform.parent = transform;
        obj.transform.position = new Vector3(x, y, 0);
        BoxCollider box = obj.AddComponent<BoxCollider>();
        // A leading '1' is a physics element; any other leading digit makes an item.
        if (id[0] == '1')
        {
            PhyItemModel model;
            switch ((MyPhysicalItemType)kind)
            {
                case MyPhysicalItemType.Obstacle:
                    model = new PhyItemModel() { Type = PhyItemTypes.Obstacle };
                    box.size = new Vector3(40, 40, 1);
                    break;
                case MyPhysicalItemType.Emitter:
                    model = new SpringModel() { Type = PhyItemTypes.Spring, SpeedAddY = 700 };
                    box.size = new Vector3(Cell, 10, 1);
                    break;
                case MyPhysicalItemType.TanPian:
                    model = new SpringModel() { Type = PhyItemTypes.SpringLeaf, SpeedAddY = 550 };
                    box.size = new Vector3(Cell, 10, 1);
                    break;
                case MyPhysicalItemType.LongitudinalWind:
                case MyPhysicalItemType.HorizontalWind:
                    model = new PhyItemModel() { Type = PhyItemTypes.Fan };
                    box.size = new Vector3(Cell, 300, 1);
                    FanView fan = obj.AddComponent<FanView>();
                    // Vertical fans blow 300 upward; horizontal fans blow 150 to the left for sub
                    // 1 and to the right otherwise.
                    fan.WindSpeed = kind == (int)MyPhysicalItemType.LongitudinalWind ? new Vector3(0, 300, 0) : new Vector3(sub == 1 ? -150 : 150, 0, 0);
                    fan.PhyItemModel = model;
                    // Fans return here: the model sits on the FanView and no separate PhyItemView
                    // is added.
                    return obj;
                default:
                    model = new PhyItemModel() { Type = PhyItemTypes.Normal };
                    int[] cells = { 1, 2, 3, 5 };
                    // Widths repeat 1, 2, 3, 5 cells by sub, so sub 1 gives 60, sub 4 gives 300
                    // and sub 5 gives 60 again.
                    box.size = new Vector3(Cell * cells[(sub - 1) % 4], 10, 1);
                    break;
            }
            obj.AddComponent<PhyItemView>().PhyItemModel = model;
            return obj;
        }
        box.size = new Vector3(30, 30, 1);
        // Score, coin and experience values by sub, so sub 3 is worth 25.
        int[] values = { 5, 10, 25, 35, 50, 100 };
        ItemModel item;
        switch ((MyItemType)kind)
        {
            case MyItemType.Letter:
                // The letter is the enum name of the sub-type.
                item = new LetterModel() { Type = ItemTypes.Letter, Letter = ((MyItemLetterType)sub).ToString() };
                break;
            case MyItemType.Score:
                item = new ItemModel() { Type = ItemTypes.Score, Value = values[sub - 1] };
                break;
            case MyItemType.Coin:
                item = new ItemModel() { Type = ItemTypes.Coin, Value = values[sub - 1] };
                break;
            case MyItemType.Exp:
                item = new ItemModel() { Type = ItemTypes.Experience, Value = values[sub - 1] };
                break;
            case MyItemType.Guider:
                // A guide item's value is its sub number.
                item = new ItemModel() { Type = ItemTypes.Guide, Value = sub };
                break;
            default:
                ItemTypes[] effects = { ItemTypes.Shield, ItemTypes.SuperShoe, ItemTypes.Magnet, ItemTypes.AntiMagnet, ItemTypes.IronBall, ItemTypes.Rocket, ItemTypes.Parachute,
                    ItemTypes.Ninja, ItemTypes.Paratrooper, ItemTypes.RocketMan, ItemTypes.Magician, ItemTypes.DeathWarrior };
                // Subs 1 to 12 map in order to these effect types.
                item = new ItemModel() { Type = effects[sub - 1] };
                ItemModel config = ConfigManager.Instance.GetItemByID((int)item.Type);
                // Duration comes from the item config looked up by the type's number, and is 0
                // when there is no config.
                item.Duration = config == null ? 0 : config.Duration;
                break;
        }
        obj.AddComponent<ItemView>().ItemModel = item;
        return obj;
    }
}
