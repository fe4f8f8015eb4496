/*
 * Turns pointer input into control events. A press outside the pause corner raises
 * OperatePressDown and shows a virtual cursor at the pointer. A release raises OperatePressUp and
 * a zero tilt. While the cursor is shown, each frame raises OperateTilt from the pointer's
 * sideways distance to the cursor. One OperateTiltArgs instance is reused for every tilt event.
 */
using System;
using System.Linq;
using UnityEngine;

class JumpingScene : View
{
    public GameObject vcursor;
    public Transform dian_transform;
    private Transform v_trans;
    private Vector3 _tempVec;


    //操作倾斜参数
    public OperateTiltArgs m_perateTiltArgs = new OperateTiltArgs();

    //角色泡点的区域
    Rect m_rectPause = new Rect(0.0f, 0.0f, 85, 70);

    public static bool USETOUCHD = false;
    Vector3 worldpoint = new Vector3(0, 0, 0);
    void Start()
    {

        Application.targetFrameRate = 60;

        //初始化行星
        InitPlanet();

        if (vcursor)
        {
            v_trans = vcursor.transform;
            vcursor.SetActive(false);
            _tempVec = dian_transform.position - v_trans.position;
        }

        //求取的世界坐标的最大范围点
        worldpoint = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 110));
    }

    //获取当前鼠标的世界坐标
    Vector3 getMouseWorkdPoint(float z = 110)
    {
        // Converts pixels to 0..1 viewport fractions, then to a world point at depth z, which
        // defaults to 110 like the corner point cached in Start.
        Vector3 v3 = new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, z);
        v3 = Camera.main.ViewportToWorldPoint(new Vector3(v3.x, v3.y, z));
        return v3;
    }

    //新手礼包的打开
    public void onLiBaoBtn()
    {
        Debug.Log("新手礼包商店打开》》》》》》》》》》》》》》》》》》》》");
        SceneManager.UIChangeToShop(ShopStatus.LiBao, ShopPetStatus.Egg, false);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Presses while Time.timeScale is 0, or inside the 85x70 pixel rectangle at the
            // bottom-left screen origin, raise nothing.
            if ((!m_rectPause.Contains(Input.mousePosition)) && (Time.timeScale != 0))
            {
                RaiseEvent(NotifyEventTypes.OperatePressDown.ToString(), null);

                vcursor.SetActive(true);

                v_trans.position = getMouseWorkdPoint();
                //这个减的补差是为了在鼠标即将点到界面边缘的时候，各种增加了倾斜的范围
                float caxs = v_trans.position.x - v_trans.FindChild("SpriteR").transform.position.x + 3.5f;
                if (v_trans.position.x > 0)
                {

                    // Keeps the cursor at least caxs from the right edge. The else branch mirrors
                    // this on the left, treating -worldpoint.x as the left edge.
                    if ((worldpoint.x - v_trans.position.x) < caxs)
                    {
                        //减去3为的是，防止在到达世界坐标范围的时候，不停的闪动
                        v_trans.position = new Vector3(worldpoint.x - caxs, v_trans.position.y, v_trans.position.z);
                    }

                }
                else
                {
                    if ((worldpoint.x + v_trans.position.x) < caxs)
                    {
                        v_trans.position = new Vector3(caxs - worldpoint.x, v_trans.position.y, v_trans.position.z);
                    }
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {

            RaiseEvent(NotifyEventTypes.OperatePressUp.ToString(), null);

            vcursor.SetActive(false);

            // A zero tilt sets horizontal speed to 0 in MovingAbility, except in the states it
            // skips.
            m_perateTiltArgs.Value = 0;
            RaiseEvent(NotifyEventTypes.OperateTilt.ToString(), m_perateTiltArgs);
        }

        if (vcursor.activeInHierarchy)
        {
            Vector3 v3 = getMouseWorkdPoint();
            dian_transform.position = new Vector3(v3.x, v_trans.position.y, v3.z);

            //当控制角色倾斜的点，如果超过RANGE
            if (Mathf.Abs(dian_transform.position.x - v_trans.position.x) > (13))
            {
                if (v_trans.position.x > dian_transform.position.x)
                {
                    dian_transform.position = new Vector3(v_trans.position.x - (13), dian_transform.position.y, dian_transform.position.z);
                }
                else
                {
                    dian_transform.position = new Vector3(v_trans.position.x + (13), dian_transform.position.y, dian_transform.position.z);
                }
            }

            m_perateTiltArgs.Value = (dian_transform.position.x - v_trans.position.x) / 13f;
            RaiseEvent(NotifyEventTypes.OperateTilt.ToString(), m_perateTiltArgs);
        }
    }

    public void InitPlanet()
    {
        //初始化第一行星
        PlaneLucasFactory.Instance.GetPlane();
    }
}
