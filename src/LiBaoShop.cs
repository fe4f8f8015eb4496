using UnityEngine;
using System.Collections;

public class LiBaoShop : MonoBehaviour
{
	/// <summary>
	/// Product key of the pack to show when the panel is next enabled; OnEnable and onClose both
	/// reset it to empty.
	/// </summary>
	public static string CurLiBao = string.Empty;

	/// <summary>
	/// Adds the fourth pack to the carousel: it widens the icon rotation, the id wrap range and the
	/// purchase checks from three packs to four.
	/// </summary>
	public static bool xnlb_active = false;
	/// <summary>
	/// Selected pack, 1 to 4; changeImage reads imagenames[currentlibaoid - 1], so it must stay in
	/// that range.
	/// </summary>
	private int currentlibaoid;
    public UISprite libaoview;
    /// <summary>
    /// Background sprite per pack, indexed by currentlibaoid - 1; order is new, play, man, new-year
    /// pack.
    /// </summary>
    private string[] imagenames = { "xsbg", "cwbg", "cjbg", "xnbg" };
    /// <summary>
    /// Icon sprite names in carousel slot order; setLBIcon rotates this array in place, so the
    /// order persists across enables and no longer matches imagenames after a rotation.
    /// </summary>
    private string[] iconname = { "xslb", "cwlb", "cjlb", "xnlb" };
    public UISprite[] libaoicons;
    public GameObject libaoShop;
    public UIButton Buy_btn;
    public UISprite Buy_hui;
    public UISprite xslb_price;
    /// <summary>
    /// When true, OnEnable may start Buy right after opening on CurLiBao's pack; OnEnable sets it
    /// back to true before returning.
    /// </summary>
    public static bool isPay = true;
    /// <summary>
    /// Carousel buttons whose world positions setLBIcon rotates together with iconname.
    /// </summary>
    public GameObject[] Btns;

    /// <summary>
    /// Exactly one of the live buy button and its grey sprite is shown at a time.
    /// </summary>
    private void setBuyBtn(bool show)
    {
        Buy_btn.gameObject.SetActive(show);
        Buy_hui.gameObject.SetActive(!show);
    }
    
    /// <summary>
    /// left 1 rotates icons right by one slot: with three packs [a,b,c] becomes [c,a,b], with four
    /// [a,b,c,d] becomes [d,a,b,c]. left 2 rotates left: [a,b,c] becomes [b,c,a]. Any other value
    /// only refreshes the buy button and the sprites.
    /// </summary>
    private void setLBIcon(int left = 0)
    {
        if (left == 1)
        {
            string s = iconname[0];
            // The first button's position is saved because it is overwritten before the last
            // button in the cycle receives it.
            var oposition = Btns[0].transform.position;
            if (xnlb_active)
            {
                iconname[0] = iconname[3];
                iconname[3] = iconname[2];
            }
            else
            {
                iconname[0] = iconname[2];
            }
            iconname[2] = iconname[1];
            iconname[1] = s;
            Btns[0].transform.position = Btns[1].transform.position;
            Btns[1].transform.position = Btns[2].transform.position;
            if (xnlb_active)
            {
                Btns[2].transform.position = Btns[3].transform.position;
                Btns[3].transform.position = oposition;
            }
            else
            {
                Btns[2].transform.position = oposition;
            }
        }
        else if (left == 2)
        {
            string s = iconname[0];
            var oposition = Btns[0].transform.position;
            iconname[0] = iconname[1];
            iconname[1] = iconname[2];
            if (xnlb_active)
            {
                iconname[2] = iconname[3];
                iconname[3] = s;
            }
            else
            {
                iconname[2] = s;
            }
            if (xnlb_active)
            {
                Btns[0].transform.position = Btns[3].transform.position;
                Btns[3].transform.position = Btns[2].transform.position;
            }
            else
            {
                Btns[0].transform.position = Btns[2].transform.position;
            }
            Btns[2].transform.position = Btns[1].transform.position;
            Btns[1].transform.position = oposition;
        }
        // The final else-if covers any id other than 1 to 3, but only while the fourth pack is
        // enabled.
        if (currentlibaoid == 1)
        {
            setBuyBtn(FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") == -1 ? true : false);
        }
        else if (currentlibaoid == 2)
        {
            setBuyBtn(FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") == -1 ? true : false);
        }
        else if (currentlibaoid == 3)
        {
            setBuyBtn(FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") == -1 ? true : false);
        }
        else if (xnlb_active)
        {
            setBuyBtn(FromUser.getInstance().getPayValue("com.ellelin.jump.shendanGift") == -1 ? true : false);
        }
        // Copies the rotated names onto the icon sprites, so iconname needs at least
        // libaoicons.Length entries.
        for (int i = 0; i < libaoicons.Length; i++)
        {
            libaoicons[i].spriteName = iconname[i];
        }
    }

    void OnEnable()
    {
        // Defaults to pack 1 before dispatching. An empty or unmatched CurLiBao falls to the else
        // branch and opens pack 1.
        currentlibaoid = 1;
        if (CurLiBao == "com.ellelin.jump.newGift")
        {
            LiBaoBtn1();
            if(SDKManager.getInstance().isShowPayConfirm() && isPay)
                Buy();
        }
        else if (CurLiBao == "com.ellelin.jump.playGift")
        {
            LiBaoBtn2();
            if (SDKManager.getInstance().isShowPayConfirm() && isPay)
                Buy();
		}
		else if (CurLiBao == "com.ellelin.jump.manGift")
		{
            LiBaoBtn3();
            if (SDKManager.getInstance().isShowPayConfirm() && isPay)
                Buy();
        }
        else if (CurLiBao == "com.ellelin.jump.shendanGift" && isPay && xnlb_active)
        {
            LiBaoBtn4();
            if (SDKManager.getInstance().isShowPayConfirm() && isPay)
                Buy();
		}
		else
		{
		    LiBaoBtn1();
		}
        // Hides the grey sprite; the checks below switch to it only when the pack now selected is
        // already bought.
        Buy_hui.gameObject.SetActive(false);

		if (FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") != -1 && currentlibaoid == 1)
		{
            setBuyBtn(false);
        }

		if (FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") != -1 && currentlibaoid == 2)
		{
            setBuyBtn(false);
        }

		if (FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") != -1 && currentlibaoid == 3)
		{
            setBuyBtn(false);
        }
        
		if (FromUser.getInstance().getPayValue("com.ellelin.jump.shendanGift") != -1 && currentlibaoid == 4)
		{
            setBuyBtn(false);
        }
		
        // Clearing these makes the next plain open default to pack 1 with no automatic purchase.
        CurLiBao = string.Empty;
        isPay = true;
    }

	/// <summary>
	/// 礼包-新手礼包按钮
	/// </summary>
	void LiBaoBtn1()
	{
		currentlibaoid = 1;
        // Picks a rotation from the button's local x minus 200. For example, local x 0 gives -200
        // and rotates right, 200 gives 0 and keeps the layout, and 400 gives 200 and rotates left.
        // At most one step happens per click.
        float x = Btns[0].transform.localPosition.x - 200;
        if (x < -150)
        {
            setLBIcon(1);
        }
        else if (x > 150)
        {
            setLBIcon(2);
        }
        StartCoroutine(changeImage());
    }

	/// <summary>
	/// 礼包-畅玩礼包按钮
	/// </summary>
	void LiBaoBtn2()
	{
		currentlibaoid = 2;
        float x = Btns[1].transform.localPosition.x - 200;
        if (x < -150)
        {
            setLBIcon(1);
        }
        else if (x > 150)
        {
            setLBIcon(2);
        }
        StartCoroutine(changeImage());
    }

	/// <summary>
    /// 礼包-超级人物特卖礼包
    /// </summary>
    void LiBaoBtn3()
    {
        currentlibaoid = 3;
        float x = Btns[2].transform.localPosition.x - 200;
        if (x < -150)
        {
            setLBIcon(1);
        }
        else if (x > 150)
        {
            setLBIcon(2);
        }
        StartCoroutine(changeImage());
    }

    /// <summary>
    /// 礼包-新年宠物福袋
    /// </summary>
    void LiBaoBtn4()
    {
        currentlibaoid = 4;
        float x = Btns[3].transform.localPosition.x - 200;
        if (x < -150)
        {
            setLBIcon(1);
        }
        else if (x > 150)
        {
            setLBIcon(2);
        }
        StartCoroutine(changeImage());
    }


	void onRightBtn()
	{
		// Moves to the previous pack and wraps 1 to the last one (1 to 3 without the fourth pack),
		// then rotates the icons right to match.
		currentlibaoid --;
		if(currentlibaoid < 1)
		{
			if(xnlb_active)
			{
				currentlibaoid = 4;
			}
			else
			{
				currentlibaoid = 3;
			}
		}
		
		setLBIcon(1);
		StartCoroutine(changeImage());
	}

	void onLeftBtn()
	{
		// Moves to the next pack and wraps past the last one back to 1, then rotates the icons
		// left.
		currentlibaoid ++ ;
		int maxLibaoID = xnlb_active ? 4 : 3;
		if(currentlibaoid > maxLibaoID)
		{
			currentlibaoid = 1;
		}
		
		setLBIcon(2);
		StartCoroutine(changeImage());
	}

	IEnumerator changeImage()
	{
		// The sprite is read after the wait, so when several coroutines run close together they
		// all show the last currentlibaoid set.
		yield return new WaitForSeconds(0.1f);
        libaoview.spriteName = imagenames[currentlibaoid - 1];
        if (currentlibaoid == 1)
        {
            // The pack-1 price sprite is shown only when getTelecom returns 2; every other value
            // hides it.
            if (SDKManager.getInstance().getTelecom() == 0)
            {
                xslb_price.gameObject.SetActive(false);
                Debug.Log("中国移动》》》》》》》");
            }
            else if (SDKManager.getInstance().getTelecom() == 2)
            {
                xslb_price.gameObject.SetActive(true);
                Debug.Log("中国电信》》》》》》》");
            }
            else
            {
                xslb_price.gameObject.SetActive(false);
                Debug.Log("中国联通》》》》》》》");
            }
        }
        else
        {
            xslb_price.gameObject.SetActive(false);
        }
    }

	void onClose1()
	{
		libaoShop.SetActive(false);
    }

    void onClose()
    {
        CurLiBao = string.Empty;
        libaoShop.SetActive(false);
        // Unlike onClose1, this also clears the pending pack and switches the UI back to the main
        // shop view.
        SceneManager.UIChangeTo(UIStatus.MainView, UIMainSubStatus.Shop, UIGameOverSubStatus.Countting);
    }

    void Buy()
    {
        // With confirmation on, a two-button notice for the selected unbought pack calls sureBuy
        // on OK; the pack-1 price text depends on getTelecom() == 2. If the pack is already
        // bought, nothing happens.
        if (SDKManager.getInstance().isShowPayConfirm())
        {
            if (currentlibaoid == 1 && FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") == -1)
            {
                if (SDKManager.getInstance().getTelecom() == 2)
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, "立即获得新手特惠大礼包\n（￥1）", "新手特惠大礼包", "购买");
                else
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, "立即获得新手特惠大礼包\n（￥0.1）", "新手特惠大礼包", "购买");
            }
            else if (currentlibaoid == 2 && FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") == -1)
            {
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, "立即获得畅玩大礼包\n（￥15）", "畅玩大礼包", "购买");
            }
            else if (currentlibaoid == 3 && FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") == -1)
            {
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, "立即获得超级人物特卖礼包\n（￥20）", "超级人物特卖礼包", "购买");
            }
            else if (currentlibaoid == 4 && FromUser.getInstance().getPayValue("com.ellelin.jump.shendanGift") == -1)
            {
                SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null, "立即获得新年宠物福袋\n（￥20）", "新年宠物福袋", "购买");
            }
        }
        else
        {
            sureBuy();
        }
    }
    /// <summary>
    /// Starts payment only for an unbought selected pack, and gives open as the result callback.
    /// </summary>
    void sureBuy()
    {
        if (currentlibaoid == 1 && FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") == -1)
        {
            SDKManager.getInstance().pay("com.ellelin.jump.newGift", open, null);
        }
        else if (currentlibaoid == 2 && FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") == -1)
        {
            SDKManager.getInstance().pay("com.ellelin.jump.playGift", open, null);
        }
        else if (currentlibaoid == 3 && FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") == -1)
        {
            SDKManager.getInstance().pay("com.ellelin.jump.manGift", open, null);
        }
        else if (currentlibaoid == 4 && FromUser.getInstance().getPayValue("com.ellelin.jump.shendanGift") == -1)
        {
            SDKManager.getInstance().pay("com.ellelin.jump.shendanGift", open, null);
        }
    }

    /// <summary>
    /// Calls LiBaoBtn for each unbought pack in order. Each call reselects and may rotate, so the
    /// last unbought pack in order ends up selected. If all are bought, the selection stays
    /// unchanged.
    /// </summary>
    void showNext()
    {
        if (FromUser.getInstance().getPayValue("com.ellelin.jump.newGift") == -1)
        {
            LiBaoBtn1();
        }
        if (FromUser.getInstance().getPayValue("com.ellelin.jump.playGift") == -1)
        {
            Debug.Log("下一个游戏礼包id为：2");
            LiBaoBtn2();
        }

        if (FromUser.getInstance().getPayValue("com.ellelin.jump.manGift") == -1)
        {
            Debug.Log("下一个游戏礼包id为：3");
            LiBaoBtn3();
        }

        if (FromUser.getInstance().getPayValue("com.ellelin.jump.shendanGift") == -1 && xnlb_active)
        {
            Debug.Log("下一个游戏礼包id为：4");
            LiBaoBtn4();
        }
    }

    /// <summary>
    /// Any status other than Success is ignored. Rewards follow currentlibaoid at callback time,
    /// not the key passed back.
    /// </summary>
    void open(string key, PayStatus status, object data = null)
    {
        if (status == PayStatus.Success)
        {
            if (currentlibaoid == 1)
            {
                // Each pack writes both its key and the same key with a trailing underscore, and
                // getPayValue on the plain key then stops returning -1.
                FromUser.getInstance().setPayKey("com.ellelin.jump.newGift", 1);
                FromUser.getInstance().setPayKey("com.ellelin.jump.newGift_", 1);
                FromUser.getInstance().bagAddItem(3001006.ToString(), 1);
                ObjectManager.MyPkgModel.AddPet(PackageFactory.GetPetData(3001006, 1));
                // Coins are added both to the FromUser total and to the package model.
                FromUser.getInstance().coin += 1000;
                ObjectManager.MyPkgModel.AddCoin(1000);
                SceneManager.ShowToast(string.Empty, "获得新手特惠大礼包");
                setBuyBtn(false);

                showNext();
            }
            else if (currentlibaoid == 2)
            {
                FromUser.getInstance().setPayKey("com.ellelin.jump.playGift", 1);
                FromUser.getInstance().setPayKey("com.ellelin.jump.playGift_", 1);
                FromUser.getInstance().bagAddItem(3001015.ToString(), 1);
                ObjectManager.MyPkgModel.AddPet(PackageFactory.GetPetData(3001015, 1));
                SceneManager.ShowToast(string.Empty, "打开畅玩大礼包,获得5星宠物虹博士");
                
                setBuyBtn(false);

                showNext();
            }
            else if (currentlibaoid == 3)
            {
                FromUser.getInstance().setPayKey("com.ellelin.jump.manGift", 1);
                FromUser.getInstance().setPayKey("com.ellelin.jump.manGift_", 1);
                AvatarData giftAvatar = new AvatarData();
                // Keeps the last avatar in AvatarList with ID 4001102; if none matches, the fresh
                // AvatarData created above goes to BuyAvatar.
                CommonTools.ApplyAllItem(ObjectManager.MyPkgModel.AvatarList, delegate (AvatarData item) //应用到全体Item的方法
                {
                    if (item.AvatarID == 4001102)
                    {
                        giftAvatar = item;
                    }
                });
                ObjectManager.MyPkgModel.BuyAvatar(giftAvatar);
                FromUser.getInstance().bagAddItem(4001102.ToString(), 1);
                SceneManager.ShowToast(string.Empty, "打开超级任务特卖礼包,获得最牛X人物魔法师");

                setBuyBtn(false);

                showNext();
            }
            else if (currentlibaoid == 4)
            {
                FromUser.getInstance().setPayKey("com.ellelin.jump.shendanGift", 1);
                FromUser.getInstance().setPayKey("com.ellelin.jump.shendanGift_", 1);
                FromUser.getInstance().bagAddItem(3001016.ToString(), 1);
                ObjectManager.MyPkgModel.AddPet(PackageFactory.GetPetData(3001016, 1));
                SceneManager.ShowToast(string.Empty, "打开新年宠物福袋,获得5星宠物小霸王");

                setBuyBtn(false);

                showNext();
            }
		}
    }
}
