/*
 * Singleton, set in Awake, that drives background and theme scenes. ShowBG enables the one
 * background object named after a layer and sets the background camera's culling mask to it.
 * Coroutines play the animated camera and two character objects when entering or leaving fever and
 * when moving to the next theme. A finished theme move raises EventChangeThemeOK, which FanAbility
 * uses to clear its fan list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThemeManager : MonoBehaviour
{
    public List<GameObject> BGs;
    public List<GameObject> MyAvatars;
    public GameObject AnimLucasMale;
    public GameObject AnimLucasFemale;
    public GameObject AnimCamera;
    public GameObject ThemeFever;
    public GameObject ThemeWorld;
    public Camera CameraTheme;
    public Camera CameraBG;

    public BGLayer CrtBGLayer;
    /// <summary>
    /// Instance is null until this component's Awake has run, and a later Awake replaces it.
    /// </summary>
    private static ThemeManager m_instance;
    public static ThemeManager Instance
    {
        get { return m_instance; }
    }

    public float EnterFeverTime { get { return 2.35f; } }
    public float ExitFeverTime { get { return 1.733f; } }

    void Awake()
    {
        m_instance = this;
        ShowBG(BGLayer.BG_Ground);
        AnimCamera.SetActive(false);
    }

    public void ShowBG(BGLayer layer)
    {
        CrtBGLayer = layer;
        // The enum value is used directly as the mask, so each BGLayer value must be a layer bit
        // pattern. The fixed 16384 bit is kept visible as well.
        CameraBG.cullingMask = (int)layer;
        CameraBG.cullingMask |= 16384;
        // Enables only the background whose GameObject name equals the enum name, such as
        // BG_Island, and disables the rest. A layer with no matching name leaves none shown.
        CommonTools.ApplyAllItem(BGs, delegate(GameObject item)
        {
            if (item.name == layer.ToString())
                item.SetActive(true);
            else
                item.SetActive(false);
        });
    }

    void ChangeType()
    {
        string avatarName = ObjectManager.MyLucasModel.Type.ToString();
        // Shows only the avatar named after the current character type, such as Ninja, and hides
        // the rest.
        CommonTools.ApplyAllItem<GameObject>(MyAvatars, delegate(GameObject item)
        {
            item.SetActive(false);
            if (item.name == avatarName)
                item.SetActive(true);
        });
    }

    public void EnterFever()
    {
        ChangeType();
        StartCoroutine(IEEnterFever());
    }

    IEnumerator IEEnterFever()
    {
        ThemeFever.SetActive(true);
        ThemeWorld.SetActive(false);
        CameraBG.gameObject.SetActive(false);
        AnimLucasMale.SetActive(true);
        AnimLucasFemale.SetActive(true);

        // The camera rig stays active after entering fever. IEExitFever later plays its return
        // clips and deactivates it.
        AnimCamera.SetActive(true);
        AnimCamera.animation.Play("CameraHide");
        AnimCamera.animation.Blend("MoveAway");
        AnimLucasMale.animation.Play("MoveAway");
        AnimLucasFemale.animation.Play("MoveAway");
        yield return new WaitForSeconds(EnterFeverTime);
        AnimLucasMale.SetActive(false);
        AnimLucasFemale.SetActive(false);
    }

    public void ExitFever()
    {
        StartCoroutine(IEExitFever());
    }

    IEnumerator IEExitFever()
    {
        AnimLucasMale.SetActive(true);
        AnimLucasFemale.SetActive(true);

        AnimCamera.animation.Play("MoveBack");
        AnimCamera.animation.Blend("CameraShow");
        AnimLucasMale.animation.Play("MoveBack");
        AnimLucasFemale.animation.Play("MoveBack");
        yield return new WaitForSeconds(ExitFeverTime);
        AnimLucasMale.SetActive(false);
        AnimLucasFemale.SetActive(false);
        AnimCamera.SetActive(false);
        CameraBG.gameObject.SetActive(true);
    }

    public void ShowNextTheme()
    {
        switch (CrtBGLayer)
        {
            case BGLayer.BG_Ground:
                ShowBG(BGLayer.BG_Island);
                break;
            case BGLayer.BG_Island:
                ShowBG(BGLayer.BG_Block);
                break;
        }
    }

    public float ChangeTheme()
    {
        float time = 0;
        string animName = string.Empty;
        CameraTheme.farClipPlane = 500;
        switch (CrtBGLayer)
        {
            case BGLayer.BG_Ground:         // 切换到海岛
                animName = "MoveIsland";
                ShowBG(BGLayer.BG_Island);
                time = 6.833f;
                break;
            case BGLayer.BG_Island:         // 切换到方块
                animName = "MoveBlock";
                ShowBG(BGLayer.BG_Block);
                time = 6.733f;
                break;
        }
        // Only Ground and Island lead to an animation. From Block, time stays 0 and no coroutine
        // starts.
        if (animName != string.Empty)
        {
            StartCoroutine(IEChangeTheme(time, animName));
        }
        // Returns the same duration the coroutine waits before raising EventChangeThemeOK, e.g.
        // 6.833 from Ground.
        return time;
    }

    public IEnumerator IEChangeTheme(float time, string animName)
    {
        // 初始化环境
        ChangeType();
        ThemeFever.SetActive(false);
        ThemeWorld.SetActive(true);
        CameraBG.gameObject.SetActive(false);
        AnimCamera.SetActive(true);
        // 播放动画
        AnimLucasMale.SetActive(true);
        AnimLucasFemale.SetActive(true);
        AnimLucasMale.animation.Play(animName);
        AnimLucasFemale.animation.Play(animName);
        AnimCamera.animation.Play(animName);
        yield return new WaitForSeconds(time);
        // 结束
        CameraBG.gameObject.SetActive(true);
        AnimLucasMale.SetActive(false);
        AnimLucasFemale.SetActive(false);
        AnimCamera.SetActive(false);
        NotifyManager.RaiseEvent(NotifyEventTypes.EventChangeThemeOK.ToString(), null);
    }

    // 直接效果
    public void FlyInGame()
    {
        // 初始化一个普通场景，并将相机偏移到固定位置
        Camera.main.gameObject.SetActive(false);
        CameraBG.gameObject.SetActive(false);
        float time = 6.833f;
        string animName = "MoveIsland";
        CameraTheme.farClipPlane = 500;
        ShowBG(BGLayer.BG_Island);
        // The coroutine's setup runs at once, up to its wait, while Island is shown. The last
        // ShowBG then leaves both CrtBGLayer and the visible background at Ground while the island
        // move plays.
        CrtBGLayer = BGLayer.BG_Ground;
        StartCoroutine(IEChangeTheme(time, animName));
        ShowBG(BGLayer.BG_Ground);
    }
}
