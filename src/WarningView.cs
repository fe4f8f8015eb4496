/*
 * Auto-hiding warning. Update counts WarmingTime down by frame time and deactivates the object
 * once it reaches zero or below. WarmingTime is never reset here, so it must be set again before
 * each reuse.
 */
using UnityEngine;

/// <summary>
/// 短时间提示显示视图
/// </summary>
public class WarningView :MonoBehaviour{

    public UILabel Title;
    public UILabel Contents;
    public float WarmingTime;

    private GameObject thisGameObject;
	// Use this for initialization
	void Start () {
        thisGameObject = gameObject;
	}
	

	void Update () {
        if (WarmingTime > 0)
        {
            WarmingTime -= Time.deltaTime;
        }
        else
        {
            if(thisGameObject.activeSelf  == true)
                thisGameObject.SetActive(false);
        }
	}
}
