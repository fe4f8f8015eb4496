// The scenes and prefabs of the game, which Unity keeps as assets: each is a few lines naming its objects
// and the project's components on them. Every serialized reference left unset is filled as the scene
// would have it (Fill), and missing art stays blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Build and Prefab turn the text descriptions below into objects, and HostSession installs them as
/// the engine's scene and prefab builders. Fill and Reference then set serialized fields by
/// reflection, so components find their children and the other components of the scene.
/// </summary>
public static class Scenes
{
    // A line: "[-]path: Component ..." makes an object (inactive with '-') with those components;
    // "path.Field = name ..." fills a list or array field with the children of those names, or with
    // the prefabs named "@name"; sets a reference to the object at a path; or sets a text field.
    const string Pet = "UI Root/SubView/ShopView/PetModel", N = Pet + "/PetsNormalGroupObject";
    /// <summary>
    /// Each path relative to root becomes a line that sets the PetModel field named after the
    /// path's last segment to the object at that full path. For example, "EggObject/EggNameLable"
    /// under N sets PetModel.EggNameLable to ".../PetsNormalGroupObject/EggObject/EggNameLable".
    /// </summary>
    static IEnumerable<string> Refs(string root, params string[] paths)
    {
        return paths.Select(p => Pet + "." + p.Split('/').Last() + " = " + root + "/" + p);
    }
    // A sprite under the parent for each name (inactive with "-"), its sprite named prefix + name.
    static IEnumerable<string> Pictures(string parent, string inactive, string prefix, params string[] names)
    {
        // Each name yields two lines: the object with a UISprite, and its spriteName text. For
        // example, Pictures("JumpingScene/GuidesManager/", "-", "guide_", "Click") gives
        // "-JumpingScene/GuidesManager/Click: UISprite" and
        // "JumpingScene/GuidesManager/Click.spriteName = guide_Click".
        return names.SelectMany(n => new[] { inactive + parent + n + ": UISprite", parent + n + ".spriteName = " + prefix + n });
    }
    /// <summary>
    /// Keys are the scene names given to Engine.LoadScene. The generated lines are appended with
    /// Concat, such as the seven DaylyItemView days at the end of OutsideScene. Because Build holds
    /// back every " = " line until all objects exist, a field line may come before the objects it
    /// names, as m_daylyItemList does with Day1 to Day7.
    /// </summary>
    static readonly Dictionary<string, string[]> s_scenes = new Dictionary<string, string[]>
    {
        ["splash"] = new[] { "splash: splash" },
        ["EnterPoint"] = new[]
        {
            "LoadingUI", "-LoadingUI/LoadingView", "LoadingUI/LoadingText: UILabel", "-LoadingUI/ReadyText: UILabel", "WelComeView: WelComeView",
            "LoadingUI/LoadingText.mText = 正在加载……", "LoadingUI/ReadyText.mText = 点击屏幕继续", "WelComeView.LoadingUI = LoadingUI",
            "WelComeView.LoadingText = LoadingUI/LoadingText", "WelComeView.ReadyText = LoadingUI/ReadyText", "WelComeView.LoadingView = LoadingUI/LoadingView",
            "FromServiceManager: FromServiceManager", "GameManager: GameManager", "TipsView: TipsView",
        },
        ["OutsideScene"] = new[]
        {
            "UI Root", "UI Root/UICamera: Camera", "UI Root/SubView: SubView", "-UI Root/SubView/MainView: MainView",
            "-UI Root/SubView/ReadyView: ReadyView", "-UI Root/SubView/RankView: RankView", "-UI Root/SubView/MissionView: MissionView",
            "-UI Root/SubView/SettingView: SettingView", "-UI Root/SubView/ShopView: ShopView", "-UI Root/SubView/DiamondShopView: DiamondShopView",
            "-UI Root/SubView/BuyEnegyView: BuyEnegyView", "-UI Root/SubView/BuyCoinView: BuyCoinView", "-UI Root/SubView/buyCreamView: BuyCreamView",
            "-UI Root/SubView/PersonalInfoView: PersonalInfoView", "-UI Root/SubView/HelpView: HelpView", "-UI Root/SubView/PropagandaView: PropagandaView",
            "-UI Root/SubView/DaylyFeverView: DaylyFeverView", "-UI Root/SubView/NearByView: NearByView", "-UI Root/SubView/MessageView: MessageView",
            "-UI Root/SubView/InvitationView: invitationView", "-UI Root/SubView/LiBaoModel: LiBaoShop",
            "-UI Root/SubView/GetEnergyFromFrdView: GetEnergyFromFrdView", "-UI Root/SubView/AvartarPreviewView: AvartarPreviewView",
            "UI Root/SubView/ShopView/SelectModel: SelectModelView", "-UI Root/SubView/ShopView/PetModel: PetmodelView PetViewHandler",
            "-UI Root/SubView/ShopView/AvatarModel: AvatarmodelView", "-UI Root/SubView/ShopView/GrowingModel: GrowingModelView",
            "UI Root/SubView/DaylyFeverView.m_daylyItemList = Day1 Day2 Day3 Day4 Day5 Day6 Day7",
            "UI Root/SubView/LiBaoModel.Btns = LiBaoBtn1 LiBaoBtn2 LiBaoBtn3 LiBaoBtn4", "UI Root/SubView/LiBaoModel.libaoicons = Icon1 Icon2 Icon3",
            "UI Root/SubView/LiBaoModel.libaoShop = UI Root/SubView/LiBaoModel",
            "UI Root/NoticeView: NoticeView", "-UI Root/NoticeView/GamePause: GamePauseView", "-UI Root/NoticeView/OneButtonNoticeView: OneButtonNoticeView",
            "-UI Root/NoticeView/LoadingView: LoadingView", "-UI Root/NoticeView/QuitConfirmView: QuitConfirmView UISprite",
            "UI Root/NoticeView/QuitConfirmView.spriteName = quit_confirm",
            "-UI Root/NoticeView/TwoButtonConfirmView: TwoButtonConfirmView", "-UI Root/NoticeView/WarmingView: WarningView",
            "-UI Root/NoticeView/LoadingWithPetView: LoadingWithPetView", "-UI Root/NoticeView/ShareTipsView: ShareTipsView",
            "-UI Root/NoticeView/GetGeographPos: GetGeographyView", "-UI Root/NoticeView/ShareView: ShareView",
            "-UI Root/NoticeView/ChallengeTaskView: ChallengeTaskView", "-UI Root/NoticeView/RescueNoticView: Rescue",
            "-UI Root/NoticeView/diamondShopView: GameDiamondShopView", "-UI Root/NoticeView/toastView: ToastView",
            "-UI Root/NoticeView/noticeInfoView: NoticeInfoView", "-UI Root/NoticeView/FangchenmiNoticeView: FangchenmiNoticeView",
            "-UI Root/GameOverView: GameOverView", "-UI Root/GameOverView/GameOverCounttingView: GameOverCounttingView",
            "-UI Root/GameOverView/GameOverLevelUpView: GameOverLevelUpView", "-UI Root/GameOverView/GameOverRankChangeView: GameOverRankChangeView",
            "UI Root/GameOverView/GameOverLevelUpView/ReturnButton: LevelChange",
            // The shop's three lists (each a table in a drag panel) and the parts of the avatar screen and the preview.
            "UI Root/SubView/ShopView/PetBackGround/PetDragPanel: UIPanel", "UI Root/SubView/ShopView/PetBackGround/PetDragPanel/PetTable: UITable",
            "UI Root/SubView/ShopView/GrowingBackGround/GrowingDragPanel: UIPanel", "UI Root/SubView/ShopView/GrowingBackGround/GrowingDragPanel/GrowingTable: UITable",
            "UI Root/SubView/ShopView/AvatarBackGround/AvatarDragPanel: UIPanel", "UI Root/SubView/ShopView/AvatarBackGround/AvatarDragPanel/AvatarTable: UITable",
            "UI Root/SubView/ShopView/AvatarModel/SelectGroup/lable: UILabel", "UI Root/SubView/ShopView/AvatarModel/PriceGroup/lable: UILabel",
            "UI Root/SubView/ShopView/AvatarModel/Skill1: SkillItem", "UI Root/SubView/ShopView/AvatarModel/skill2: SkillItem", "UI Root/SubView/ShopView/AvatarModel/ScoreAdd/Label: UILabel",
            "UI Root/SubView/AvartarPreviewView/SelectButton/Label: UILabel",
            "UI Root/SubView/ShopView.PetDragPanel = UI Root/SubView/ShopView/PetBackGround/PetDragPanel", "UI Root/SubView/ShopView.PetTable = UI Root/SubView/ShopView/PetBackGround/PetDragPanel/PetTable",
            "UI Root/SubView/ShopView.GrowingDragPanel = UI Root/SubView/ShopView/GrowingBackGround/GrowingDragPanel", "UI Root/SubView/ShopView.GrowingTable = UI Root/SubView/ShopView/GrowingBackGround/GrowingDragPanel/GrowingTable",
            "UI Root/SubView/ShopView.AvatarDragPanel = UI Root/SubView/ShopView/AvatarBackGround/AvatarDragPanel", "UI Root/SubView/ShopView.AvatarTable = UI Root/SubView/ShopView/AvatarBackGround/AvatarDragPanel/AvatarTable",
            "PetViewFactory: PetViewFactory",
            // The diamond shop opens on its diamond tab; its energy tab (MyPowerButton) shows the energy table.
            "-UI Root/SubView/DiamondShopView/PowerTable: UITable",
            // The pet screen: the browsing group (its pet mode and egg mode parts) and the group of a pet just hatched.
            N + "/PetGroupObject/PetNameLable: UILabel", N + "/PetGroupObject/PetLevelSprite: UISprite", N + "/PetGroupObject/MyPetGrid: MyGrid",
            N + "/PetGroupObject/LeveUpButton: UIButton", N + "/PetGroupObject/LeveUpButton/LeveUpCreamCount: UILabel",
            N + "/EggObject/EggNameLable: UILabel", N + "/EggObject/EggDesLable: UILabel", N + "/EggObject/Egg: UITexture",
            N + "/PriceObject/icon: UISprite", N + "/PriceObject/EggPriceLable: UILabel", N + "/SelectButtonBackgroundSprite: UISprite",
            N + "/SelectButtonBackgroundSprite/PetSelectLable: UILabel", Pet + "/GetAPetGroupObject/GetNewPetPetNameLable: UILabel",
            Pet + "/GetAPetGroupObject/GetNewPetLevelSprite: UISprite", Pet + "/GetAPetGroupObject/GetAPetHideGroup",
            "UI Root/SubView/MainView/CoinAddView: NumChangeAnim", "UI Root/SubView/MainView/DiamondAddView: NumChangeAnim",
            "UI Root/SubView/MainView/CreamAddView: NumChangeAnim",
            // The badge of achievements to claim holds its count; the challenge's button holds its text and background.
            "UI Root/SubView/MainView/NoticeAchiGetNumItem/NoticeAchiGetNumLable: UILabel",
            "UI Root/SubView/MainView.NoticeAchiGetNumLable = UI Root/SubView/MainView/NoticeAchiGetNumItem/NoticeAchiGetNumLable",
            "UI Root/NoticeView/ChallengeTaskView/ComButton: UIButton", "UI Root/NoticeView/ChallengeTaskView/ComButton/Label: UILabel",
            "UI Root/NoticeView/ChallengeTaskView/ComButton/Background: UISprite",
        }.Concat(Pictures("UI Root/SubView/PropagandaView/", "", "propaganda_", "FirstInGame", "Pet", "Growing", "Avatar")).Concat(Refs(N, "PetGroupObject", "PetGroupObject/PetNameLable", "PetGroupObject/PetLevelSprite", "PetGroupObject/MyPetGrid",
            "PetGroupObject/LeveUpButton", "PetGroupObject/LeveUpButton/LeveUpCreamCount", "EggObject", "EggObject/EggNameLable",
            "EggObject/EggDesLable", "PriceObject", "PriceObject/EggPriceLable", "SelectButtonBackgroundSprite",
            "SelectButtonBackgroundSprite/PetSelectLable")).Concat(Refs(Pet + "/GetAPetGroupObject", "GetNewPetPetNameLable",
            "GetNewPetLevelSprite", "GetAPetHideGroup"))
            .Concat(Enumerable.Range(1, 7).Select(i => "UI Root/SubView/DaylyFeverView/Day" + i + ": DaylyItemView")).ToArray(),
        ["JumpingScene"] = new[]
        {
            "JumpingScene: JumpingScene", "JumpingScene/Main Camera: Camera", "JumpingScene/GamingView: GamingView",
            "JumpingScene/GamingView/B: UISprite TweenScale", "JumpingScene/GamingView/B.spriteName = letter_B",
            "JumpingScene/GamingView/O: UISprite TweenScale", "JumpingScene/GamingView/O.spriteName = letter_O",
            "JumpingScene/GamingView/N: UISprite TweenScale", "JumpingScene/GamingView/N.spriteName = letter_N",
            "JumpingScene/GamingView/U: UISprite TweenScale", "JumpingScene/GamingView/U.spriteName = letter_U",
            "JumpingScene/GamingView/S: UISprite TweenScale", "JumpingScene/GamingView/S.spriteName = letter_S",
            "JumpingScene/GamingViewItems/Magnet: UISprite", "JumpingScene/GamingViewItems/Magnet.spriteName = icon_magnet",
            "JumpingScene/GamingViewItems/AntiMagnet: UISprite", "JumpingScene/GamingViewItems/AntiMagnet.spriteName = icon_antimagnet",
            "JumpingScene/GamingViewItems/IronBall: UISprite", "JumpingScene/GamingViewItems/IronBall.spriteName = icon_ironball",
            "JumpingScene/GamingViewItems/Rocket: UISprite", "JumpingScene/GamingViewItems/Rocket.spriteName = icon_rocket",
            "JumpingScene/GamingViewItems/Parachute: UISprite", "JumpingScene/GamingViewItems/Parachute.spriteName = icon_parachute",
            "JumpingScene/GamingViewItems/Shield: UISprite", "JumpingScene/GamingViewItems/Shield.spriteName = icon_shield",
            "JumpingScene/GamingViewItems/SuperShoe: UISprite", "JumpingScene/GamingViewItems/SuperShoe.spriteName = icon_supershoe",
            "JumpingScene/GamingView/TimeLable: UILabel", "JumpingScene/GamingView/TimeCountter: UISprite", "JumpingScene/GamingView/TimeCountter.spriteName = fever_bar",
            "JumpingScene/GamingView.BONUS = B O N U S", "JumpingScene/GamingViewItems: GamingViewItems",
            "JumpingScene/GamingViewItems.Items = Magnet AntiMagnet IronBall Rocket Parachute Shield SuperShoe",
            "JumpingScene/ThemeManager: ThemeManager", "JumpingScene/ThemeManager.BGs = BG_Ground BG_Island BG_Block",
            "JumpingScene/ThemeManager.MyAvatars = Normal Princess Ninja Paratrooper RocketMan Magician DeathWarrior",
            "JumpingScene/PlaneLucasFactory: PlaneLucasFactory", "JumpingScene/PlaneLucasFactory.MaleLucasPref = @Lucas",
            "JumpingScene/PlaneLucasFactory.FemaleLucasPref = @Lucas", "JumpingScene/PlaneLucasFactory.PlanePref = @Planet",
            "JumpingScene/LucasEffectFactory: LucasEffectFactory", "JumpingScene/TextFactory: TextFactory",
            "JumpingScene/TextFactory.EffectCoinPref = @EffectText", "JumpingScene/TextFactory.EffectClearPref = @EffectText",
            "JumpingScene/TextFactory.EffectScorePref = @EffectText", "JumpingScene/TextFactory.EffectBrklinePref = @EffectText",
            "JumpingScene/Camera3DView: Camera3DView Camera", "JumpingScene/RootPanelManager: RootPanelManager",
            // The new player's guide: a picture for each guide GuideAbility shows, and the screen at its end.
            "JumpingScene/GuidesManager: GuidesManager", "JumpingScene/GuidesManager.Guides = Click TiltLeft TiltRight Clear Pet BONUS",
            "-JumpingScene/GuideOverView: GuideOverView UISprite", "JumpingScene/GuideOverView.spriteName = guide_over",
        }.Concat(Pictures("JumpingScene/GuidesManager/", "-", "guide_", "Click", "TiltLeft", "TiltRight", "Clear", "Pet", "BONUS")).ToArray(),
    };

    // A prefab: the components of its root ("Child/Component" puts one on a child; "[Child/]Component.field=text"
    // sets a text); a path not named here holds the project class of its last name.
    static readonly Dictionary<string, string> s_prefabs = new Dictionary<string, string>
    {
        ["BuyEnegyItem"] = "DiamondShopItemView",
        ["BuyDiamondItem"] = "DiamondShopItemView",
        ["GetEnergyFromFrdItem"] = "GetEnergyFromFrdItemView m_clickButton/BoxCollider m_clickButton/UIButtonMessage",
        ["HelpItem"] = "HelpItemView",
        ["PetIconItem"] = "PetIconItemView UIButtonMessage Icon/UISprite Icon1/UISprite",
        ["SelectItem"] = "SelectObject UICheckbox UICheckbox.functionName=OnSelectItem",
        ["Lucas"] = "LucasBody MyCollider",
        ["Planet"] = "PlanetView",
        ["RankViewRankItem"] = "RankViewRankItem GetLifeGroup/UISprite SendLifeGroup/UISprite NoHandleGroup/UISprite GetLifeGroup/UISprite.spriteName=rank_GetLife"
            + " SendLifeGroup/UISprite.spriteName=rank_SendLife NoHandleGroup/UISprite.spriteName=rank_NoHandle",
    };

    // A part of an item prefab that sits inside another (which shows or hides it): the price label in its price
    // group, the select button's background in the button, an achievement's progress in its progress group, a
    // ranking row's countdown in the group it shows with.
    static readonly Dictionary<string, string> s_nested = new Dictionary<string, string>
    {
        ["PriceLable"] = "PriceItem",
        ["SelectButtonBackGround"] = "SelectFlagButton",
        ["ProText"] = "GameProgress",
        ["Progress"] = "GameProgress",
        ["LeftTimeLabe"] = "NoHandleGroup",
    };

    /// <summary>
    /// Classes named in the lines are looked up by bare name in the assembly that holds View.
    /// </summary>
    static readonly Assembly s_game = typeof(View).Assembly;
    /// <summary>
    /// Fill leaves these widget and tween classes alone, and Reference never takes them from
    /// elsewhere in the scene: a field of one of these types always gets its own child.
    /// </summary>
    static readonly string[] s_engineParts = { "UIWidget", "UILabel", "UISprite", "UITexture", "UIAtlas", "UIPanel", "UIDraggablePanel", "UIButton", "UIButtonMessage", "UICheckbox", "UISlider", "UITable", "UIGrid", "UITweener", "TweenPosition", "TweenScale" };

    /// <summary>
    /// The bare name is tried first, then the same name under "UnityEngine." in the same assembly,
    /// so "Camera" can resolve either way; a name found in neither throws ArgumentException naming
    /// it.
    /// </summary>
    static Type TypeOf(string name)
    {
        return s_game.GetType(name) ?? s_game.GetType("UnityEngine." + name) ?? throw new ArgumentException("no class " + name);
    }

    /// <summary>Builds a scene: its objects first, then every unset reference, then the components wake.</summary>
    public static void Build(string scene)
    {
        // An unknown scene name throws instead of loading an empty scene.
        if (!s_scenes.TryGetValue(scene, out string[] lines)) throw new ArgumentException("no scene " + scene);
        // Every added component is kept, so that all of them are filled only after every object
        // and every explicit field line is in place.
        List<Component> made = new List<Component>();
        List<string> lists = new List<string>();
        foreach (string line in lines)
        {
            // Field lines are deferred. An object line splits at ':' into a path and a
            // space-separated list of component names.
            if (line.Contains(" = ")) { lists.Add(line); continue; }
            // A leading '-' marks the object inactive; it is stripped before the path is read.
            bool inactive = line.StartsWith("-");
            string[] parts = line.TrimStart('-').Split(':');
            GameObject go = Path(parts[0].Trim());
            if (inactive) go.SetActive(false);
            // An object named "Main Camera" gets the tag that Unity's Camera.main looks for.
            if (go.name == "Main Camera") go.tag = "MainCamera";
            // A line without ':' such as "LoadingUI" only makes the object.
            if (parts.Length > 1)
                foreach (string type in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    made.Add(go.AddComponent(TypeOf(type), null));
        }
        // Explicit lines go before Fill, and Fill only sets fields still unset, so a line such as
        // "WelComeView.LoadingText = ..." is never overwritten by Fill's own choice.
        foreach (string line in lists) SetList(line);
        foreach (Component c in made) Fill(c);
        // Only OutsideScene gets pet prefabs, after filling, because PetPrefabs needs the
        // PetViewFactory this scene makes.
        if (scene == "OutsideScene") PetPrefabs();
    }

    /// <summary>
    /// The first segment is matched against existing scene roots, or made with Engine.Placeholder.
    /// Each later segment is found with transform.Find, so repeated paths such as "UI Root/..."
    /// reach the same objects rather than making new ones.
    /// </summary>
    static GameObject Path(string path)
    {
        string[] names = path.Split('/');
        GameObject go = Engine.SceneRoots().FirstOrDefault(r => r.name == names[0]) ?? Engine.Placeholder(names[0], null);
        foreach (string name in names.Skip(1)) go = go.transform.Find(name).gameObject;
        return go;
    }

    /// <summary>"path.Field = a b c": the list or array gets the children (or "@prefabs") of those names.</summary>
    static void SetList(string line)
    {
        // The text before the last dot is the object path and the text after it is the field. For
        // example, "UI Root/SubView/LiBaoModel.Btns" gives path "UI Root/SubView/LiBaoModel" and
        // field "Btns".
        string[] sides = line.Split(" = ");
        int dot = sides[0].LastIndexOf('.');
        GameObject go = Path(sides[0].Substring(0, dot));
        // Every component on the object that declares an instance field of that name, public or
        // not, gets the value; components without it are skipped.
        foreach (Component c in go.GetComponents<Component>())
        {
            FieldInfo f = c.GetType().GetField(sides[0].Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) continue;
            // A string field takes the whole right side as it stands, spaces included, as with a
            // label's mText or a sprite's spriteName.
            if (f.FieldType == typeof(string)) { f.SetValue(c, sides[1]); continue; }
            // A single reference is either a prefab loaded by "@name", or the object at a full
            // scene path. Reference, given an empty name, returns that object itself, or its
            // component of the field's type, adding one if missing.
            if (IsReference(f.FieldType))
            {
                f.SetValue(c, sides[1].StartsWith("@") ? Resources.Load(sides[1].Substring(1)) : Reference(Path(sides[1]).transform, string.Empty, f.FieldType));
                continue;
            }
            // Any other field is taken to be an array or a generic list, and its element type
            // comes from the array or from the first generic argument.
            Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
            IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            // List names are resolved relative to the component's own object. For example, "Day1"
            // is the child of DaylyFeverView, and names starting with "@" load prefabs instead.
            foreach (string name in sides[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                items.Add(name.StartsWith("@") ? Resources.Load(name.Substring(1)) : Reference(c, name, element));
            // The built List<T> cannot be stored in a T[] field, so for arrays its items are
            // copied into a typed array of the same length.
            if (f.FieldType.IsArray)
            {
                Array array = Array.CreateInstance(element, items.Count);
                items.CopyTo(array, 0);
                f.SetValue(c, array);
            }
            else f.SetValue(c, items);
        }
    }

    /// <summary>The pet models the pet factory makes, one prefab a pet, named as ModelFactory names them.</summary>
    static void PetPrefabs()
    {
        // Each row of the "Pets" config table becomes one entry, in table order, loaded from
        // "Pets/" plus the model's AvatarName. Prefab builds each of these with a PetView, because
        // its path starts with "Pets/".
        PetViewFactory factory = UnityEngine.Object.FindObjectOfType<PetViewFactory>();
        factory.PetPrefabs = new ConfigDB<PetData>("Pets")._dataTable
            .Select(p => (GameObject)Resources.Load("Pets/" + ModelFactory.GetPetModelByData(p).AvatarName)).ToList();
    }

    /// <summary>A blank prefab for a Resources path, holding the component its name says.</summary>
    public static GameObject Prefab(string path)
    {
        // Only the last path segment names the prefab, so "Pets/X" is built as "X".
        string name = path.Split('/').Last();
        GameObject prefab = Engine.Prefab(name);
        // The components are chosen in this order: an entry in s_prefabs (for example, "Lucas"
        // gives "LucasBody MyCollider"), then PetView for any "Pets/" path, then the game class of
        // the same name, and otherwise none, leaving a blank prefab.
        string types = s_prefabs.TryGetValue(name, out string t) ? t
            : path.StartsWith("Pets/") ? "PetView"
            : s_game.GetType(name) != null ? name : string.Empty;
        string[] words = types.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A word without '=' is a component name. "Child/Type" puts Type on the child of that
        // name, as in "Icon/UISprite" for PetIconItem, and anything else goes on the root.
        List<Component> made = words.Where(w => !w.Contains('=')).Select(type => type.Contains('/')
            ? prefab.transform.Find(type.Split('/')[0]).gameObject.AddComponent(TypeOf(type.Split('/')[1]), null)
            : prefab.AddComponent(TypeOf(type), null)).ToList();
        // Words are split on '.', '=' and '/'. "UICheckbox.functionName=OnSelectItem" gives three
        // parts and sets the root's UICheckbox, while
        // "GetLifeGroup/UISprite.spriteName=rank_GetLife" gives four and sets the child's. Only
        // public fields are found here, and a value cannot hold '.', '=' or '/'.
        foreach (string[] set in words.Where(w => w.Contains('=')).Select(w => w.Split('.', '=', '/')))
            TypeOf(set[^3]).GetField(set[^2]).SetValue((set.Length > 3 ? prefab.transform.Find(set[0]) : prefab.transform).GetComponent(TypeOf(set[^3])), set[^1]);
        // Filling a prefab returns null for scene-wide game classes (see Reference), so those
        // fields stay unset in the prefab.
        foreach (Component c in made) Fill(c);
        // The direct children are copied to an array first, so moving parts under their groups
        // below does not change the list being searched; children made by Fill are included.
        Transform[] parts = prefab.transform.Cast<Transform>().ToArray();
        foreach (KeyValuePair<string, string> nest in s_nested)
        {
            // Both the part and its group must be direct children, or the pair is ignored.
            // SetParent with false keeps the part's local position, so for example a LeftTimeLabe
            // lands inside NoHandleGroup and shows only when that group does.
            Transform part = parts.FirstOrDefault(t => t.name == nest.Key), group = parts.FirstOrDefault(t => t.name == nest.Value);
            if (part != null && group != null) part.SetParent(group, false);
        }
        return prefab;
    }

    /// <summary>
    /// GameObject and every Component subclass, Transform included, count as references; strings
    /// and other values do not.
    /// </summary>
    static bool IsReference(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

    /// <summary>Sets every unset serialized reference of a game component, as the scene would have it.</summary>
    public static void Fill(Component c)
    {
        // Classes with a namespace and the listed widget classes are skipped, so only the
        // project's own components are set up here.
        if (c.GetType().Namespace != null || s_engineParts.Contains(c.GetType().Name)) return;
        foreach (FieldInfo f in Engine.SerializedFields(c.GetType()))
        {
            object value = f.GetValue(c);
            // A UnityEngine.Object counts as set only when its bool conversion is true, so a
            // destroyed one is filled again; any other non-null value counts as set.
            if (value is UnityEngine.Object o ? o : value != null) continue;
            Type t = f.FieldType;
            // A single reference looks for a child named after the field. For example, a UILabel
            // field TimeLable on the component at JumpingScene/GamingView would get that child's
            // UILabel. Arrays and lists of references are only given empty instances, and other
            // field types stay as they are.
            if (IsReference(t)) f.SetValue(c, Reference(c, f.Name, t));
            else if (t.IsArray && IsReference(t.GetElementType())) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && IsReference(t.GetGenericArguments()[0]))
                f.SetValue(c, Activator.CreateInstance(t));
        }
    }

    /// <summary>
    /// The child of that name; else, for a class of the game, the one already in the scene; else a blank
    /// child named after the field, holding the component asked for.
    /// </summary>
    static UnityEngine.Object Reference(Component owner, string name, Type type)
    {
        // An empty name means the owner's own object, which SetList uses for path references;
        // otherwise only a direct child of that name matches.
        Transform child = name.Length == 0 ? owner.transform : owner.transform.Cast<Transform>().FirstOrDefault(t => t.name == name);
        // When no child matches and the type is a project component, a prefab gets null. A scene
        // gets the first instance already loaded, and because Fill runs after the whole scene is
        // built, a component listed anywhere in it, such as the PetViewFactory, can be found.
        if (child == null && typeof(Component).IsAssignableFrom(type) && type.Namespace == null && !s_engineParts.Contains(type.Name))
        {
            // A prefab cannot point into a scene: the code sets such a field when it makes the copy.
            if (IsPrefab(owner)) return null;
            UnityEngine.Object existing = Resources.FindObjectsOfTypeAll(type).FirstOrDefault();
            if (existing != null) return existing;
        }
        // Without a matching child, a new child named after the field is made under the owner.
        GameObject go = child != null ? child.gameObject : Engine.Placeholder(name, owner.transform);
        // GameObject and Transform fields are given the object or its transform directly, with
        // nothing added.
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform)) return go.transform;
        // An existing component of the type is reused. Otherwise one is added and filled in turn,
        // so a chain of unset references builds a chain of new children.
        Component found = go.GetComponent(type);
        if (found != null) return found;
        Component made = go.AddComponent(type, null);
        Fill(made);
        return made;
    }

    /// <summary>
    /// Anything whose root object is not one of the scene roots is treated as a prefab.
    /// </summary>
    static bool IsPrefab(Component c)
    {
        return !Engine.SceneRoots().Contains(c.transform.root.gameObject);
    }
}
