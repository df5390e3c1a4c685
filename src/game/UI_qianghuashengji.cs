/*
 * A home upgrade list panel. ResetUpgrade clears the list, loads the HomeUpgradeInfoPO entries for
 * a home and type, creates one UI_list_build per entry in both m_List and icons, and then calls
 * ResetLevel. ResetLevel fills each icon's cost from its consume entry and calls RestIcon.
 * RestIcon marks entries below the level as done, colours entries up to the level and grays the
 * rest, and makes the entry at the level the upgrade item. That item's looping transition and
 * selection show only when its consume check succeeds. infs and icons are indexed in step.
 */
namespace game
{
    using System.Collections.Generic;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_qianghuashengji : GComponent
    {
        /// <summary>
        /// Entries for the current home and type; entry i belongs to icons[i] and to m_List child
        /// i.
        /// </summary>
        private List<HomeUpgradeInfoPO> infs;
        public const string URL = "ui://8y1sjbkprylx3e";

        public GList m_List;
        public Transition t_IN;

		private static PlayCompleteCallback qq;
		
		public List<@global.UI_list_build> icons = new List<@global.UI_list_build>( );

        public UI_qianghuashengji() : base()
        {
        }

        private void OnDispose()
        {
            ReleaseChildEffect( );
            icons.Clear( );
            // Effects are hidden first, then every list child is removed and disposed.
            m_List.RemoveChildren( 0, -1, true );
        }

        public void ReleaseChildEffect()
        {
            // Hides each button's selection before the items are cleared or disposed.
            for ( int i = 0; i < icons.Count; ++i)
            {
                @global.UI_list_build item = icons[i];
                icons[i].m_Btn_buidl.HideSelect( );
            }
        }

        public void ResetUpgrade(int homeId, int typeId, int level)
		{
			// Clearing both collections before adding keeps icons the same length as infs.
			icons.Clear( );
            m_List.RemoveChildren( 0, -1, true );
			infs = SingletonManagerBase<HomeUpgradeManager>.GetInstance().GetEntry(homeId, typeId);
			
			for (int i = 0; i < infs.Count; ++i)
			{
				HomeUpgradeInfoPO inf = infs[i];
				@global.UI_list_build icon = @global.UI_list_build.CreateInstance();
				m_List.AddChild(icon);
				icons.Add(icon);
				icon.m_BJ_duihao.visible = false;
			}
			ResetLevel(level);
		}
		
		public @global.UI_list_build GetTeachBuild(int index = 1)
		{
			return m_List.GetChildAt(index) as @global.UI_list_build;
		}

		public HomeUpgradeInfoPO GetUpgradeInfo( )
		{
			return infs[1];
		}
		
		public void ResetLevel(int level)
		{
			BtnAndFinish( level );
            for (int i = 0; i < icons.Count; ++i)
			{
				HomeUpgradeInfoPO inf = infs[i];
				@global.UI_list_build icon = icons[i];
				// The consume entry's value1 is the currency id used for the icon, and value2 is
				// the amount shown as the title.
				var consume = SetConsume(inf.buyConsumeId);
				icon.m_Com_build.m_title.text = consume.value2.ToString();
				var currency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(consume.value1);
				icon.m_Com_build.m_icon.icon = UIPackage.GetItemURL(currency.btnIconName[0], currency.btnIconName[1]);
				icon.m_BJ_duihao.visible = false;
				icon.m_Com_build.visible = true;
				
				// The consume id is stored on the button before RestIcon, which reads it back for
				// the cost check.
				icon.m_Btn_buidl.consumeId = inf.buyConsumeId;
				
				icon.t_huxi.Stop();
				RestIcon(i, level);
            }
		}

		public ConsumeInfoPO SetConsume(int consumeId)
		{
			var con = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<ConsumeInfoPO>(consumeId);
			return con;
		}

		private void BtnAndFinish( int level )
		{
			// A level at or beyond the entry count means there is no current entry, so no lookup
			// is made.
			if( level >= icons.Count )
				return;

			HomeUpgradeInfoPO inf = GetUpgradeInf(level);
		}

		
		public HomeUpgradeInfoPO GetUpgradeInf(int level)
		{
			return infs[level];
		}

		public @global.UI_Btn_build GetCurrBtn(int index)
		{
			// Only a null list is handled; index must be in range or the list indexer throws.
			if (icons != null && icons[index] != null)
			{
				return icons[index].m_Btn_buidl;
			}
			return null;
		}
		
		public @global.UI_Btn_HS_DAN_xiao GetCurrFreeBtn(int index)
		{
			if (icons != null && icons[index] != null)
			{
				return icons[index].m_Btn_mianfei;
			}
			return null;
		}
		
		public void RestIcon(int index, int level)
		{
			if (icons == null)
				return;
				
			// With level 2 and four entries, entries 0 and 1 get the check mark and a coloured
			// icon. Entry 2 is the current upgrade, with its cost shown and a coloured icon, and
			// entry 3 shows the gray icon.
			bool hadFinish = index < level;
			HomeUpgradeInfoPO inf = infs[index];

			icons[index].m_BJ_duihao.visible = hadFinish;
			
			icons[index].m_Btn_mianfei.visible = false;
			icons[index].m_Com_build.visible = index == level;
			icons[index].m_Btn_buidl.isUpgradeItem = false;
			icons[index].m_Btn_buidl.isAdFree = false;
			if (index > level)
			{
				icons[index].m_Btn_buidl.m_Img_build.icon = UIPackage.GetItemURL("game", inf.grayIconName);
			}
			else
			{
				icons[index].m_Btn_buidl.m_Img_build.icon = UIPackage.GetItemURL("game", inf.colorizedIconName);
			}
			
			if (index == level)
			{
				// Clears the highlight on the previous entry, which was the current item at the
				// lower level.
				if(index-1 >= 0)
				{
                    icons[index-1].t_huxi.Stop();
                    icons[index-1].m_Btn_buidl.HideSelect( );
                }
				icons[index].m_Btn_buidl.isUpgradeItem = true;
				var consumeId = icons[index].m_Btn_buidl.consumeId;
				// Consume is called with both flags false, and its result alone decides whether
				// the highlight is shown.
				if (SingletonManagerBase<ConsumeManager>.GetInstance().Consume(consumeId, false, false))
				{
					// Play(-1, 0, ...) repeats the transition indefinitely with no delay.
					icons[index].t_huxi.Play(-1, 0, () => { return; });
                    icons[index].m_Btn_buidl.ShowSelect();
				}
				else
				{
					icons[index].t_huxi.Stop( );
                    icons[index].m_Btn_buidl.HideSelect();
                }
			}
			else
			{
				icons[index].t_huxi.Stop( );
                icons[index].m_Btn_buidl.HideSelect( );
            }
		}

        public static UI_qianghuashengji CreateInstance()
        {
            return (UI_qianghuashengji)UIPackage.CreateObject("game", "qianghuashengji");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 1 and transition 0 follow the component's layout order in the package.
            m_List = (GList)GetChildAt(1);
            t_IN = GetTransitionAt(0);
        }

        public override void Dispose()
        {
            // The observer is removed and effects are cleared before base.Dispose tears down the
            // component.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            OnDispose();
            base.Dispose();
        }
    }
}
