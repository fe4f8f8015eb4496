/*
 * Prepares a run: it resets the player model from the equipped avatar and two skill levels, and
 * builds the static ability list on the first start. Every ability is re-initialised on each
 * start; then the map for the player's level is requested and the game switches to the jumping
 * scene. Timing drives the timed abilities only after that first start.
 */
using System.Collections.Generic;

/// <summary>
/// 开始一局: 重置主角, 初始化所有能力 (只创建一次), 进入游戏场景, 场景加载好后使用选中的道具.
/// </summary>
public class StartJumpingCommand : Command
{
    private static List<Ability> m_abilities;

    public void Execute(ChooseData data)
    {
        LucasModel model = ObjectManager.MyLucasModel;
        // An avatar marked IsUsing and both skill entries must exist, or the calls below fail.
        AvatarData avatar = ObjectManager.MyPkgModel.AvatarList.Find(item => item.IsUsing);
        SkillData feverSkill = ObjectManager.MyPkgModel.SkillList.Find(item => item.SkillID == 6001003);
        SkillData itemSkill = ObjectManager.MyPkgModel.SkillList.Find(item => item.SkillID == 6001004);
        // The second argument gains one for every ten levels of skill 6001003, with integer
        // division, so level 25 gives 10 + 2 = 12. The third is 0.05 per level of 6001004, so
        // level 4 gives 0.2.
        model.Reset(avatar.AvatarName, 10 + feverSkill.CurrentLevel / 10, itemSkill.CurrentLevel * 0.05f);
        // Abilities are created once and kept across runs, so Init is what resets their state for
        // each run.
        if (m_abilities == null)
        {
            m_abilities = new List<Ability>()
            {
                new StandAbility(), new JumpAbility(), new DoubleJumpAbility(), new DropAbility(), new MovingAbility(),
                new SpringAbility(), new FanAbility(), new GlideAbility(), new ScoreAbility(), new CoinAbility(),
                new ExperienceAbility(), new GuideAbility(), new TransformAbility(), new BonusAbility(),
                new LevelsAnitMagnetAbility(), new LevelsSuperGravityAbility(),
                new TimelyMagnetAbility(), new TimelyParachuteAbility(), new TimelyTransformAbility(), new TimelyTripleJumpAbility(),
                new TimelyStruggleAbility(), new TimelyRescueAbility(), new TimelyExitGuideAbility(), new TimelyRushAbility(),
                new TimelyHurtAbility(), new TimelyHurtAfterAbility(), new TimelyDyingAbility(), new TimelyPrepareFeverAbility(),
                new TimelyEnterFeverAbility(), new TimelyInFeverAbility(), new TimelyExitFeverAbility(), new TimelyOutFeverAbility(),
                new TimelyPrepareThemeAbility(), new TimelyChangeThemeAbility(),
                new TimelyShieldAbility(), new TimelySuperShoeAbility()
            };
        }
        foreach (Ability ability in m_abilities)
        {
            // Each ability is cast by its family; any ability that is neither BaseAbility nor
            // LevelsAbility is treated as a TimelyAbility.
            if (ability is BaseAbility)
            {
                ((BaseAbility)ability).Init(model);
            }
            else if (ability is LevelsAbility)
            {
                ((LevelsAbility)ability).Init(model);
            }
            else
            {
                ((TimelyAbility)ability).Init(model);
            }
        }
        ServiceManager.Instance.Request(ServiceManager.Instance._GamePlayService.GetMapAction, ObjectManager.MyPkgModel.Level.ToString());
        // Boost events are raised only in the callback given to GotoState, so they fire after the
        // scene switch completes.
        GameManager.Instance.GotoState(GameManager.GameState.JumpingScene, () =>
        {
            foreach (int id in data.BoostIDs)
            {
                NotifyManager.RaiseEvent(NotifyEventTypes.OperateBoost.ToString(), new BoostArgs() { BoostID = id });
            }
        });
    }

    /// <summary>
    /// 每帧给计时的能力计时.
    /// </summary>
    public static void Timing()
    {
        // Before the first start the list is null, and Timing does nothing.
        if (m_abilities == null)
        {
            return;
        }
        foreach (Ability ability in m_abilities)
        {
            if (ability is TimelyAbility)
            {
                ((TimelyAbility)ability).Timing();
            }
        }
    }
}
