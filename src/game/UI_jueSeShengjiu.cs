/*
 * An upgrade row for one property of a player. It shows the property's icon and name, a row of
 * level bars, the cost of the next level, and a tick once the level is maxed. SetPlayerEntry
 * stores the player, maps the row index to a property type, loads that type's PropValueInfoPO and
 * calls UpdateEnitryLevel to draw the bars and buttons. Upgrade raises the matching level on the
 * SPlayer from UserDataManager. It does no consume or redraw, so a caller wanting the new state
 * must call UpdateEnitryLevel again.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_jueSeShengjiu : GComponent
	{
		private PlayerInfoPO playerInf;
		private int entityType;

		private PropValueInfoPO propUpgradeInf;
		public bool isUpgradeItem;				//当前点击的升级物品
		public bool isAdFree;					//查看广告是否免费(通过点击免费弹出的查看广告面板没有文字显示)
	    public const string URL = "ui://8y1sjbkpxzq935";

		public global.UI_BJ_icon m_icon;
		public GTextField m_Text_yongyoushuliang;
		public GList m_nengliang;
		public GTextField m_Text_jieshao;
		public global.UI_Btn_HS_TB_WZ_xiao m_Btn_xiaohao;
		public global.UI_BJ_duihao m_duihao;
		public global.UI_Btn_HS_DAN_1 m_Btn_mianfei;

	    private void OnDispose()
	    {
	    }

	    private void OnCreate()
	    {
	    }

		public GComponent GetUpgradeBtn()
		{
			return m_Btn_xiaohao;
		}

		public GComponent GetUpgradeFreeBtn()
		{
			return m_Btn_mianfei;
		}

		public PlayerInfoPO GetPlayerInf()
		{
			return playerInf;
		}

		public void SetPlayerEntry(PlayerInfoPO inf, int index)
		{
			playerInf = inf;
			// Types start at 1: index 0 gives type 1 and index 3 gives type 4. The same number
			// picks the PropValueInfoPO and the level field raised in UpgradePropLevel.
			this.entityType = index + 1;

            this.propUpgradeInf = PropertyManager.GetInstance().GetPrototypeValue<PropValueInfoPO>(entityType);
			m_icon.m_icon.icon = UIPackage.GetItemURL(propUpgradeInf.upgradeIconName[0], propUpgradeInf.upgradeIconName[1]);
			m_icon.m_tick.visible = false;
			m_Text_jieshao.text = propUpgradeInf.name;

			UpdateEnitryLevel();
		}

		public void Upgrade()
		{
			SPlayer player = UserDataManager.GetInstance().GetPlayer(playerInf.id);
			UpgradePropLevel(player, entityType);
		}

		/**
		 * 设置各个按钮的显示颜色
		 **/
		public void SetupUpgradeButtonColor(bool isLocked, bool isMax)
		{
			m_Btn_xiaohao.m_Btn_HS.m_money.visible = false;
			m_Btn_xiaohao.m_Btn_HS.m_yuan.visible = false;

			// The green highlight needs two things: the level must be below max, and the Consume
			// call with both flags false must return true for the current level's consume id.
			// Because isMax is checked first, the consume id is never looked up at max.
			if (!isMax && SingletonManagerBase<ConsumeManager>.GetInstance().Consume(GetUpgradeConsumeId(), false, false))
			{
				m_Btn_xiaohao.m_Btn_HS.m_green.visible = true;
			}
			else
			{	
				m_Btn_xiaohao.m_Btn_HS.m_green.visible = false;
			}

			// A locked player never gets the green highlight, whatever the consume check returned.
			if (isLocked)
			{
				m_Btn_xiaohao.m_Btn_HS.m_green.visible = false;
			}
		}

		public void UpdateEnitryLevel()
		{
			int length = m_nengliang.numChildren;
			SPlayer player = UserDataManager.GetInstance().GetPlayer(playerInf.id);
			int currentLevel = Global.GetPlayerPropLevel(player, entityType);
			int maxLevel = Global.GetPlayerPropLevelMax(playerInf, entityType);

			// Bars are walked from the last child backwards. For example, with 5 children, max 3
			// and current 1: i=0 (child 4) shows m_nengliangzhu, i=1 and i=2 show m_nengliangzhu1,
			// and i=3 and i=4 hide both.
			for (int i = 0; i < length; i++)
			{
				global.UI_wee childP = (global.UI_wee)m_nengliang.GetChildAt(length - 1 - i).asCom;

				if (i >= maxLevel)
				{
					childP.m_nengliangzhu.visible = false;
					childP.m_nengliangzhu1.visible = false;
					continue;
				}

				if (i < currentLevel)
				{
					childP.m_nengliangzhu1.visible = false;
					childP.m_nengliangzhu.visible = !childP.m_nengliangzhu1.visible;
				}
				else
				{
					childP.m_nengliangzhu1.visible = true;
					childP.m_nengliangzhu.visible = !childP.m_nengliangzhu1.visible;
				}
			}

			// Each refresh resets isAdFree and hides the free button. Nothing here turns them back
			// on.
			isAdFree = false;
			m_Btn_mianfei.visible = false;
			m_Text_yongyoushuliang.visible = true;

			bool isMax = IsLevelMax();

			// Locking greys the cost button and makes it untouchable; unlocking undoes both.
			if (player.isLock)
			{
				m_Btn_xiaohao.grayed = true;
				m_Btn_xiaohao.touchable = false;
			}
			else
			{
				m_Btn_xiaohao.grayed = false;
				m_Btn_xiaohao.touchable = true;
			}


			// At max level the tick replaces the cost button and the owned-amount text.
			m_duihao.visible = isMax;
			m_Btn_xiaohao.visible = !m_duihao.visible;
			m_Text_yongyoushuliang.visible = !m_duihao.visible;

			if (!isMax)
			{
				isUpgradeItem = true;

				// The cost comes from the consume entry for the current level. Its value1 is read
				// as a Currency, and the user's amount of that currency is shown after the label.
				int conId = GetUpgradeConsumeId(player);
				m_Btn_xiaohao.ShowConsume(conId);
				ConsumeInfoPO con = SingletonManagerBase<ConsumeManager>.GetInstance().GetConsume(conId);

				long money = SingletonManagerBase<UserDataManager>.GetInstance().GetCurrency((Currency)con.value1);
				m_Text_yongyoushuliang.text = "你有" + money;
			}

			SetupUpgradeButtonColor(player.isLock, isMax);
		}

		/// <summary>
		/// The current level indexes consumeIds directly, so level 0 uses consumeIds[0]. A null
		/// player is fetched by playerInf.id, while passing one saves that lookup. The callers here
		/// only call it when the level is below max.
		/// </summary>
		public int GetUpgradeConsumeId(SPlayer player = null)
		{
			if (player == null)
			{
				player = UserDataManager.GetInstance().GetPlayer(playerInf.id);
			}

			int curLevel = Global.GetPlayerPropLevel(player, entityType);
			int consumeId = this.propUpgradeInf.consumeIds[curLevel];

			return consumeId;
		}

		/// <summary>
		/// Returns true when the current level is at or above the max, so a level past the max also
		/// counts as max.
		/// </summary>
		public bool IsLevelMax()
		{
			SPlayer player = UserDataManager.GetInstance().GetPlayer(playerInf.id);
			int currentLevel = Global.GetPlayerPropLevel(player, entityType);
			int maxLevel = Global.GetPlayerPropLevelMax(playerInf, entityType);

			if (currentLevel >= maxLevel)
				return true;

			return false;
		}


		/**
		 * 提升角色相应物品的等级
		 **/
		private void UpgradePropLevel(SPlayer player, int type)
		{
			// Types 1 to 3 pick doubleGoldLv, helmetLv and magnetLv. Any other value, including 4
			// and 0, raises planeLv.
			if (type == 1)
			{
				player.doubleGoldLv++;
			}
			else if (type == 2)
			{
				player.helmetLv++;
			}
			else if (type == 3)
			{
				player.magnetLv++;
			}
			else
			{
				player.planeLv++;
			}
		}

        public static UI_jueSeShengjiu CreateInstance()
        {
            return (UI_jueSeShengjiu)UIPackage.CreateObject("game", "jueSeShengjiu");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // All seven children are bound by position and must match the package layout.
            m_icon = (global.UI_BJ_icon)GetChildAt(0);
            m_Text_yongyoushuliang = (GTextField)GetChildAt(1);
            m_nengliang = (GList)GetChildAt(2);
            m_Text_jieshao = (GTextField)GetChildAt(3);
            m_Btn_xiaohao = (global.UI_Btn_HS_TB_WZ_xiao)GetChildAt(4);
            m_duihao = (global.UI_BJ_duihao)GetChildAt(5);
            m_Btn_mianfei = (global.UI_Btn_HS_DAN_1)GetChildAt(6);
			this.OnCreate();
        }

        public override void Dispose()
        {
	        NotificationCenter.DefaultCenter().RemoveObserver(this);
	        this.OnDispose();
            base.Dispose();
        }
    }
}
