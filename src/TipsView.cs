/*
 * Shows queued tip texts one at a time, fading the label and its background in and out together.
 * Update raises or lowers both alphas by 2 per second depending on whether m_showTime is still
 * positive, and takes the next text once the time runs out. A waiting text shortens the current
 * display to at most 0.5 seconds. Before network data is loaded, a tip is held for 500 seconds at
 * the lower position.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipsView : View
{
    public UILabel TipTextLable;
    public UISprite BackGround;
    public List<string> Texts = new List<string>();

    private float m_showTime;

    public void AddTexts(string text)
    {
        Texts.Add(text);
    }

    /// <summary>
    /// Queues the localized loading-data text.
    /// </summary>
    public void AddTexts()
    {
        string text = CommonTools.LanguageEnumToContentString(LanguageType.LoadingData);
        Texts.Add(text);
    }

    private void OnEnable()
    {
        // Before network data is loaded, the tip starts invisible at the lower position.
        if (Service.HasLoadNetData == false)
        {
            BackGround.transform.localPosition = new Vector3(0, -494, 0);
            TipTextLable.transform.localPosition = new Vector3(0, -499, -2);
            TipTextLable.alpha = 0;
            BackGround.alpha = 0;
        }
    }

    private void Update()
    {
        if (m_showTime > 0)
        {
            if (TipTextLable.alpha < 1)
            {
                // At 2 per second, a full fade from 0 to 1 takes 0.5 seconds; the following branch
                // snaps the value to exactly 1.
                TipTextLable.alpha += UnityEngine.Time.deltaTime * 2;
                BackGround.alpha += UnityEngine.Time.deltaTime * 2;
            }
            else if (TipTextLable.alpha != 1)
            {
                TipTextLable.alpha = 1;
                BackGround.alpha = 1;
            }
            m_showTime -= UnityEngine.Time.deltaTime;
        }
        else
        {
            if (TipTextLable.alpha > 0)
            {
                TipTextLable.alpha -= UnityEngine.Time.deltaTime * 2;
                BackGround.alpha -= UnityEngine.Time.deltaTime * 2;
            }
            else if (TipTextLable.alpha != 0)
            {
                TipTextLable.alpha = 0;
                BackGround.alpha = 0;
            }
        }

        if (Texts.Count > 0)
        {
            // Example: with 1.8 seconds left and another text queued, the time drops to 0.5, so
            // the fade-out begins sooner.
            if (m_showTime > 0.5f)
            {
                m_showTime = 0.5f;
            }
            else if (m_showTime <= 0)
            {
                TipTextLable.text = Texts[0];
                TipTextLable.MakePixelPerfect();
                Texts.RemoveAt(0);
                if (Service.HasLoadNetData)
                {
                    m_showTime = 2f;
                }
                else
                {
                    // The loading-phase tip is moved to the lower position and kept for 500
                    // seconds.
                    UITipsDownEvent(null);
                    m_showTime = 500f;
                }
            }
        }
    }

    private void UITipsDownEvent(NotifyArgs e)
    {
        BackGround.transform.localPosition = new Vector3(0, -494, 0);
        TipTextLable.transform.localPosition = new Vector3(0, -499, -2);
    }

    protected void RegisterEventHandler()
    {
        AddEventHandler(NotifyEventTypes.UITipsDown.ToString(), UITipsDownEvent);
    }
}
