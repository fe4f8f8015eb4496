/*
 * Shows one avatar's detail and a select-or-buy button, and sends a select or buy request when the
 * button is pressed. SetData fills the labels, labels the button "选择" when the avatar is owned and
 * "购买" otherwise, then may hide the button behind a level-lock message or an "已装配" message. The
 * equipped check runs last, so its text wins when both apply. Handlers for the use-avatar and
 * buy-item events are registered once, on first enable, and both re-run SetData.
 */
using UnityEngine;
using System;
/// <summary>
/// 衣服展示id显示
/// </summary>
public class AvartarPreviewView :View 
{

    #region AssemblyUI
    public UILabel DetailLable;
    public UIButton SelectButton;
    public UILabel CanBuyDetailLable;
    #endregion

    AvatarData theData;
    private bool hasRegist = false;

	// Use this for initialization
	public AvartarPreviewView ()
    {
	}
    void OnEnable()
    {
        if (!hasRegist) { RigistEventHandllers(); hasRegist = true; }
    }

    /// <summary>
    /// 设置数据，改变拥有按钮的显示字体（未拥有，已拥有）
    /// </summary>
    /// <param name="data">数据</param>
    public void SetData(AvatarData data)
    {
        // Cleared first so a previous avatar's lock text does not linger when neither hiding
        // condition holds.
        CanBuyDetailLable.text = string.Empty;
        DetailLable.text = data.AvatarDetail;
        theData = data;
        // Turned back on every call because an earlier call may have hidden it.
        SelectButton.gameObject.SetActive(true);
        if (data.IsOwn == true)
        {
            SelectButton.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "选择";
        }
        else
        {
            SelectButton.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = "购买";
        }
        // Example: NeedLevel 10 with player level 8 gives "等级10解锁" and hides the button.
        if (theData.NeedLevel > ObjectManager.MyPkgModel.Level)
        {
            CanBuyDetailLable.text = "等级" + theData.NeedLevel + "解锁";
            SelectButton.gameObject.SetActive(false);
        }
        if (data.IsUsing)
        {
            CanBuyDetailLable.text = "已装配";
            SelectButton.gameObject.SetActive(false);
        }
    }

    void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
    }

    void MySelectButton()
    {
        // Ownership is checked before level, so an owned avatar is selected whatever its level
        // requirement.
        if (theData.IsOwn == true)
        {
            ObjectManager.MyPkgModel.RqtSelectAvatar(theData.AvatarID.ToString());
        }
        else if(theData.NeedLevel >ObjectManager.MyPkgModel.Level)
        {
            //购买条件不足
            SceneManager.ShowToast(string.Empty,CommonTools.LanguageEnumToContentString(LanguageType.BuyItemNeedsLevel_LevelNum).Replace("{0}",theData.NeedLevel.ToString ()));
        }
        else 
        {
            ObjectManager.MyPkgModel.RqtBuyItem(theData.AvatarID.ToString ());
        }
    }

    void UseAvatarEvent(NotifyArgs e)
    {
        // Redraws from the stored theData, so SetData must have stored it before either event
        // arrives.
        SetData(theData);
    }
    void RigistEventHandllers ()
    {
        AddEventHandler(NotifyEventTypes.ActionUseAvatar.ToString(), UseAvatarEvent);
        // A finished buy and a finished avatar change both refresh through the same handler.
        AddEventHandler(NotifyEventTypes.ActionBuyItem.ToString(), UseAvatarEvent);
    }
}
