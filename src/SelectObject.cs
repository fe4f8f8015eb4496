/*
 * Backs one boost button on the pre-run screen. SetData draws the button from MyData, and clicks
 * go through OnSelectItem to ReadyView.ItemSelect, which calls back into RefreshInventoryCount and
 * SetSelected. Boost IDs 2001003 and 2001001 are handled separately: they have no level lock and
 * no price, but stay locked until a one-time purchase records a pay value other than -1 under
 * their own key. For these, a tick starts the purchase instead of a selection, and a successful
 * payment stores the key and redraws the button.
 */
using UnityEngine;

    public class SelectObject : MonoBehaviour
    {
        /// <summary>
        /// Set by ReadyView when it creates the button; OnSelectItem calls into it.
        /// </summary>
        public ReadyView MyReadyView;
        public UISprite ItemSprite;
        public UISprite BGSprite;
        public UISprite OutLine;
        public UISprite CoinSprite;

        public UILabel NeedLevelLable;
        public UILabel PriceOrNumLable;
        public UILabel CountLabel;
        /// <summary>
        /// Fetched on the first SetData and reused afterwards.
        /// </summary>
        private UICheckbox CheckBox;

        public GameObject CountObject;
        public GameObject LockedGroup;
        public GameObject PriceGroup;

        public BoostData MyData;
        

        /// <summary>
        /// 设置显示数据
        /// </summary>
        public void SetData()
        {
            // Hides OutLine, unticks the checkbox and removes the highlight, so every redraw ends
            // unselected.
            this.OutLine.gameObject.SetActive(false);
            if (this.CheckBox == null)
            {
                this.CheckBox = this.gameObject.GetComponent<UICheckbox>();
            }
            CheckBox.isChecked = false;
            this.SetSelected(this.CheckBox.isChecked);
            this.ItemSprite.spriteName = MyData.IconName;
            this.gameObject.name = MyData.LocationIndex_ObjectName;
            // Covers every ID except the two purchase-gated ones. These are locked by level:
            // LevelLimit 5 at player level 3 shows "LV5" and hides the price group.
            if (MyData.ID != 2001003 && MyData.ID != 2001001)
            {
                if (MyData.LevelLimit <= ObjectManager.MyPkgModel.Level)
                {
                    this.NeedLevelLable.text = string.Empty;
                    this.LockedGroup.SetActive(false);
                    this.PriceGroup.SetActive(true);
                }
                else
                {
                    this.NeedLevelLable.text = "LV" + MyData.LevelLimit.ToString();
                    this.LockedGroup.SetActive(true);
                    this.PriceGroup.SetActive(false);
                }

                // Owned boosts also show the count badge; the price label is filled either way.
                if (MyData.OwnCount > 0)
                {
                    this.PriceOrNumLable.text = MyData.Price.ToString();
                    this.CountObject.SetActive(true);
                    this.CountLabel.text = MyData.OwnCount.ToString();
                }
                else
                {
                    this.CountObject.SetActive(false);
                    this.PriceOrNumLable.text = MyData.Price.ToString();
                    // The coin icon moves further left for wider prices: 999 puts it at x -20,
                    // 1500 at x -30, and 10000 or more leaves it where it was.
                    if (MyData.Price < 1000)
                    {
                        this.CoinSprite.transform.localPosition = new Vector3(-20F, -1F, -1F);
                    }
                    else if (MyData.Price < 10000)
                    {
                        this.CoinSprite.transform.localPosition = new Vector3(-30F, -2F, -1F);
                    }
                }
            }
            else
            {
                // Purchase-gated boosts never show a count. While unpaid they keep the locked
                // group with a lock label; once paid, the price group shows a fixed label instead
                // of a price.
                this.NeedLevelLable.text = string.Empty;
                this.LockedGroup.SetActive(true);
                this.PriceGroup.SetActive(false);
                this.CountObject.SetActive(false);
                if (MyData.ID == 2001003 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockMagnet") == -1)
                {
                    this.NeedLevelLable.text = "已锁";
                }
                else if (MyData.ID == 2001001 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockSafe") == -1)
                {
                    this.NeedLevelLable.text = "已锁";
                }
                else
                {
                    this.NeedLevelLable.text = string.Empty;
                    this.LockedGroup.SetActive(false);
                    this.PriceGroup.SetActive(true);
                    this.CountObject.SetActive(false);
                    this.PriceOrNumLable.text = "免费";
                }
            }
            // Runs after the icon sprite is set, so the size matches the new sprite.
            this.ItemSprite.MakePixelPerfect();
        }

        /// <summary>
        /// 刷新道具物品数量显示。
        /// </summary>
        /// <param name="count">当前显示的道具数量.</param>
        public void RefreshInventoryCount(int count)
        {
            // A count of 0 or less hides the badge instead of showing 0.
            if (count > 0)
            {
                this.CountObject.gameObject.SetActive(true);
                this.CountLabel.text = count.ToString();
            }
            else
            {
                this.CountObject.gameObject.SetActive(false);
            }
		}
		
		/// <summary>
		/// 设置选中状态，高亮道具框
		/// </summary>
		/// <param name="isSelected">高亮选框或者取消高亮</param>
		public void SetSelected(bool isSelected)
		{
			// Only the background sprite changes; the checkbox state is not touched.
			BGSprite.spriteName = isSelected ? "bg_5_1" : "bg_5";
		}

        /// <summary>
        /// 选择道具后调用该函数
        /// </summary>
        private void OnSelectItem()
        {
            UICheckbox uc = this.gameObject.GetComponent<UICheckbox>();
            // A tap that ticks an item that needs unlocking opens the purchase, with a confirm dialog
            // if the SDK asks for one, and the click is not passed on as a selection.
            if (MyData.ID != 2001003 && MyData.ID != 2001001)
            {
                // Ordinary boosts pass straight to ItemSelect with the checkbox state.
                MyReadyView.ItemSelect(MyData.ID, uc.isChecked);
            }
            else if (uc.isChecked && MyData.ID == 2001003 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockMagnet") == -1)
            {
                if (SDKManager.getInstance().isShowPayConfirm())
                {
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null,
                        "魔法磁铁开启,永久免费\n（￥2）", "解锁魔法磁铁", "购买");
                }
                else
                {
                    sureBuy();
                }
                return;
            }
            else if (uc.isChecked && MyData.ID == 2001001 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockSafe") == -1)
            {
                if (SDKManager.getInstance().isShowPayConfirm())
                {
                    SceneManager.UINotice(UINoticeStatus.TwoButtonConfirm, new OKButton(sureBuy), null,
                        "防护罩开启,永久免费\n（￥4）", "解锁防护罩", "购买");
                }
                else
                {
                    sureBuy();
                }
                return;
            }
            else
            {
                // A gated boost reaches ItemSelect only when it is unticked or already paid for.
                MyReadyView.ItemSelect(MyData.ID, uc.isChecked);
            }
            
        }

        private void sureBuy()
        {
            // The pay value is checked again, so a boost that is already paid starts no second
            // purchase from here.
            if (MyData.ID == 2001003 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockMagnet") == -1)
            {
                SDKManager.payCallBack payBack = open;
                SDKManager.getInstance().pay("com.ellelin.jump.unLockMagnet", payBack, null);
            }
            else if (MyData.ID == 2001001 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockSafe") == -1)
            {
                SDKManager.payCallBack payBack = open;
                SDKManager.getInstance().pay("com.ellelin.jump.unLockSafe", payBack, null);
            }
        }

        private void open(string key, PayStatus status, object data = null)
        {
            // The key is set to 1 only if it is still -1. SetData then redraws the button as
            // unlocked.
            if (status == PayStatus.Success)
            {
                if (MyData.ID == 2001003 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockMagnet") == -1)
                {
                    FromUser.getInstance().setPayKey("com.ellelin.jump.unLockMagnet", 1);
                }
                else if (MyData.ID == 2001001 && FromUser.getInstance().getPayValue("com.ellelin.jump.unLockSafe") == -1)
                {
                    FromUser.getInstance().setPayKey("com.ellelin.jump.unLockSafe", 1);
                }
                SetData();
            }
        }

        private void Update()
        {
        }
    }
