/*
 * Scrollable list of friends who can be asked for energy, built from the model's
 * AskFriendItemList. OnEnable registers handlers once and calls SetData when network data is
 * loaded. SetData reuses existing rows, creates any missing ones, hides the extras, then starts
 * picture loads for the first rows. A row's ask button is routed back to OnAskButtonClick, which
 * sends RqtAskEnergy and remembers the friend ID so that AskEnergyOKHandle can mark that row as
 * asked.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GetEnergyFromFrdView : View
{
    public UITable DataTable;
    public UIPanel DragPanel;
    List<GetEnergyFromFrdItemView> friendList = new List<GetEnergyFromFrdItemView>();
    private GameObject m_ItemPrefab;
    private int m_askFriendId;
    private float m_upLimit;
    private float m_downLimit;
    private bool m_bRegistEvnet;




    void Awake()
    {
        m_ItemPrefab = Resources.Load("Prefabs/UIPrefabs/Buttons/GetEnergyFromFrdItem") as GameObject;
        // With the panel at y = 0, the upper limit is 192 and the lower limit is 0 − 751 − 194 =
        // −945.
        m_upLimit = DragPanel.transform.localPosition.y;
        m_upLimit += 192.0f;
        m_downLimit = DragPanel.transform.localPosition.y;
        m_downLimit -= 751f;
        m_downLimit -= 194f;

    }

    void OnEnable()
    {
        if (!m_bRegistEvnet)
        {
            RegistEvent();
            m_bRegistEvnet = true;
        }

        if (Service.HasLoadNetData)
        {
            SetData();
        }
    }

    public void SetData()
    {
        if (ObjectManager.MyPkgModel.AskFriendItemList != null)
        {
            for (int i = 0; i < ObjectManager.MyPkgModel.AskFriendItemList.Count; i++)
            {
                // Rows are pooled. With 3 rows and 5 entries, rows 0–2 are refilled and two rows
                // are created. With 2 entries, rows 0–1 are refilled and row 2 is hidden.
                if (i < friendList.Count)
                {
                    friendList[i].gameObject.SetActive(true);
                    friendList[i].SetData(i, ObjectManager.MyPkgModel.AskFriendItemList[i]);
                }
                else
                {
                    InitChildFriendItem(i, ObjectManager.MyPkgModel.AskFriendItemList[i]);
                }
            }
            if (friendList.Count > ObjectManager.MyPkgModel.AskFriendItemList.Count)
            {
                for (int i = ObjectManager.MyPkgModel.AskFriendItemList.Count; i < friendList.Count; i++)
                {
                    friendList[i].gameObject.SetActive(false);
                }
            }
        }
        DataTable.Reposition();
        DragLitsener(null);
        // Pictures are requested only for the first five rows of friendList, and hidden rows count
        // toward those five.
        if (friendList.Count > 5)
        {
            for (int i = 0; i < 5; i++)
            {
                friendList[i].LoadPicture();
            }
        }
        else
        {
            for (int i = 0; i < friendList.Count; i++)
            {
                friendList[i].LoadPicture();
            }
        }
    }

    private void InitChildFriendItem(int index, AskFriendData friendData)
    {
        if (m_ItemPrefab != null)
        {
            GameObject newItem = (GameObject)Instantiate(m_ItemPrefab);
            CommonTools.ChangeGameObjectAndItsChildLayer(newItem, "UI");
            newItem.transform.parent = DataTable.transform;
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.localScale = Vector3.one;
            newItem.transform.localEulerAngles = Vector3.zero;
            GetEnergyFromFrdItemView getter = newItem.GetComponent<GetEnergyFromFrdItemView>();
            getter.SetData(index, friendData);
            // NGUI's UIButtonMessage sends functionName to target with the button as the argument,
            // so clicks from every row arrive at OnAskButtonClick here.
            UIButtonMessage msg = getter.m_clickButton.GetComponent<UIButtonMessage>();
            msg.functionName = "OnAskButtonClick";
            msg.target = this.gameObject;
            DataTable.Reposition();
            friendList.Add(getter);

        }
    }

    private void OnAskButtonClick(GameObject BtnObj)
    {
        // The row component sits three parents above the button, so changing the prefab's
        // hierarchy changes what this lookup finds.
        GetEnergyFromFrdItemView getter = BtnObj.transform.parent.parent.parent.GetComponent<GetEnergyFromFrdItemView>();
        // The button is disabled before the request, so the row cannot send a second ask while
        // this one is pending.
        getter.SetDisableClick();
        // Only the latest asked ID is kept. AskEnergyOKHandle marks whichever rows match it when a
        // reply arrives.
        m_askFriendId = getter.m_myData.friendID;
        ObjectManager.MyPkgModel.RqtAskEnergy(getter.m_myData.friendID);

    }

    private void AskEnergyOKHandle(NotifyArgs e)
    {
        foreach (GetEnergyFromFrdItemView item in friendList)
        {
            // Matching is by friend ID, so every row showing that friend is marked.
            if (item.m_myData.friendID == m_askFriendId)
            {
                item.SetHasAsked();
                DragLitsener(e);
            }
        }
        DataTable.Reposition();
    }
    private void DragLitsener(NotifyArgs e)
    {
    }

    private void MyReturnButton()
    {
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.EnergyShop, UIGameOverSubStatus.Countting);
    }

    private void RegistEvent()
    {
        AddEventHandler(NotifyEventTypes.ActionAskEnergyOK.ToString(), AskEnergyOKHandle);
        AddEventHandler(UIDraggablePanel.StartDragEventHandler, DragLitsener);
    }
}
