/*
 * Loading screen. On enable it shows a random tip when SDKManager.isShowBonus is set and a blank
 * tip otherwise, and it hides the pet group for 0.2 s before showing it. Update animates a trail
 * of dots after the loading text, changing it every 0.3 s.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 加载界面进度显示条
/// </summary>
public class LoadingWithPetView : MonoBehaviour {


    #region AssemblyUI
    public UILabel LoadingWords;
    public UILabel TipsWords;
    public GameObject PetAndWords;
    #endregion

    private float m_deltaTime = 0.3f;
    private float m_time = 0.3f;
    /// <summary>
    /// Starting at 3 means the first change shows no dots.
    /// </summary>
    private int m_codeCount = 3;
	// Use this for initialization
	public LoadingWithPetView () {
	}

    void OnEnable()
    {
        if (SDKManager.isShowBonus == false)
        {
            TipsWords.text = string.Empty;
        }
        else
        {
            // Random.Range with int bounds excludes the upper one, so the index stays in range;
            // the tip table must not be empty.
            TipsWords.text = ConfigManager.Instance.TipsDB._dataTable[Random.Range(0, ConfigManager.Instance.TipsDB._dataTable.Length)].Content;
        }
        StartCoroutine(ShowPet());
    }

    IEnumerator ShowPet()
    {
        PetAndWords.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        PetAndWords.SetActive(true);
    }
	
	// Update is called once per frame
    void Update()
    {
        if (m_time > 0)
        {
            // Counts down by frame time; once at or below zero the dot count advances and the
            // timer restarts.
            m_time -= Time.deltaTime;
        }
        else
        {
            // The count cycles 3→4→1→2→3, and 4 falls to the default case. The text therefore
            // shows three, none, one, two, then three dots again.
            if (m_codeCount <= 3)
            {
                m_codeCount++;
            }
            else
            {
                m_codeCount = 1;
            }
            m_time = m_deltaTime;
        }

        switch (m_codeCount)
        {
            case 1:
                LoadingWords.text = "正在拼命加载中.";
                break;
            case 2:
                LoadingWords.text = "正在拼命加载中..";
                break;
            case 3:
                LoadingWords.text = "正在拼命加载中...";
                break;
            default:
                LoadingWords.text = "正在拼命加载中";
                break;
        }
    }
}
