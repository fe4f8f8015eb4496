/*
 * Holds scene references to the pet's model, trigger and show and hide effects; it has no
 * behavior.
 */
using UnityEngine;

/// <summary>
/// 宠物在游戏中的模型和出现, 消失特效.
/// </summary>
public class PetViewEffect : MonoBehaviour
{
    public GameObject Mod;
    public GameObject Trigger;
    public GameObject EffectShow;
    public GameObject EffectHide;
}
