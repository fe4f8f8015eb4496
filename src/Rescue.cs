/*
 * Rescue confirm popup whose two buttons only forward to the assigned OKButton and CancelButton
 * components, so the result of each choice is set on those components.
 */
using UnityEngine;

/// <summary>
/// 复活确认界面
/// </summary>
public class Rescue : View {


    public UILabel Lable;
    public UISprite titleSpr;
    public OKButton ok;
    public CancelButton cancel;
	// Use this for initialization
	public Rescue () {
	}

    void OnCanelButtonClick()
    {
        cancel.Invoke();
    }

    void OnRescueButtonClick()
    {
        ok.Invoke();
    }
}
