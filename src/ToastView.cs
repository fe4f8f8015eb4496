/*
 * Toast popup that deactivates itself 2.167 s after each enable. SetContent switches between a
 * centred text-only layout and a left-aligned layout with an icon.
 */
using UnityEngine;
using System.Collections;

public class ToastView : MonoBehaviour {

    [SerializeField]
    private UISprite spring;
    [SerializeField]
    private UILabel lable;
    private Animation animation;
	public ToastView () {
	
	}

    void OnEnable()
    {
        // Started by name, so each enable runs its own hide timer.
        StartCoroutine("OnAnimationEnd");
    }
	
	IEnumerator OnAnimationEnd()
    {
        yield return new WaitForSeconds(2.167f);
        gameObject.SetActive(false);
    }
    
    public void SetContent(string springName,string ContentText)
    {
        // With no sprite name the label is centred and 470 wide. With one, the label is
        // left-pivoted at x −165 and 430 wide, leaving room for the shown icon.
        if (string.IsNullOrEmpty(springName))
        {
            lable.pivot = UIWidget.Pivot.Center;
            spring.gameObject.SetActive(false);
            lable.transform.localPosition = new Vector3(0,0,-70);
            lable.lineWidth = 470;
        }
        else
        {
            lable.pivot = UIWidget.Pivot.Left;
            spring.gameObject.SetActive(true);
            spring.spriteName = springName;
            lable.transform.localPosition = new Vector3(-165, 0, -70);
            lable.lineWidth = 430;
        }
        lable.text = ContentText;
    }
}
