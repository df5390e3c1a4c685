/*
 * A gift item that shows a role's title icon, a price and a 3D hero model. Initialize looks up the
 * pay record for the gift's payId and copies the role id, award ids and pay id onto public fields.
 * It then calls Load, which swaps in the hero prefab for that role and wraps it into m_hloder.
 * UnloadIfNeeded clears the wrapper's target and disposes the prefab through ResPrefabManager; it
 * runs before each load and on Dispose.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
    public class UI_jspfItem : GComponent
	{
		public int roleId;
		public List<int> awardIds;
		public string payId;

		private ResPrefabId hero;
	    private GoWrapper wrapper;

		public PlayerGiftInfoPO inf;

	    public const string URL = "ui://8y1sjbkppulve8";

		public GLoader m_titleicon;
		public global.UI_Btn_xiaolibao m_btn_xiaolibao;
		public GGraph m_hloder;

		public void Initialize(PlayerGiftInfoPO inf)
		{
			PayInfoPO pay = PayManager.GetInstance().GetPayInfo(inf.payId);
			m_titleicon.icon = FairyGUI.UIPackage.GetItemURL(inf.icon[0], inf.icon[1]);
			// Only the text before the first '.' is shown. For example, a description of "6.00"
			// displays as "6", and one without a dot displays whole.
			m_btn_xiaolibao.m_value.text = Global.GetPayInfoDesc(pay).Split('.')[0];

			roleId = inf.playerId;
			awardIds = pay.awardIds;
			payId = pay.payId;

			this.inf = inf;
			this.Load();
		}

		public void Load()
		{
			UnloadIfNeeded();

			// Load relies on roleId, which Initialize sets just before calling it.
			PlayerInfoPO playerInf = PropertyManager.GetInstance().GetPrototypeValue<PlayerInfoPO>(roleId);
			hero = ResPrefabManager.GetInstance().GetPrefab(playerInf.resId);
			hero.obj.transform.localScale = new Vector3(135f, 135f, 135f);
			hero.obj.transform.localEulerAngles = new Vector3(0, 180, 0);
			hero.obj.transform.localPosition = new Vector3(0, 0, 500);
			wrapper = new GoWrapper(hero.obj);

			m_hloder.SetNativeObject(wrapper);
		}
	    private void UnloadIfNeeded()
	    {
		    // The wrapper field itself is kept here; Load replaces it with a new GoWrapper.
		    if (wrapper != null)
		    {
			    if (wrapper.wrapTarget != null)
			    {
				    wrapper.wrapTarget = null;
			    }
		    }

		    if (hero != null)
		    {
			    ResPrefabManager.GetInstance().Dispose(hero.obj);
				hero = null;
		    }
	    }

	    /// <summary>
	    /// Uses the Currency value's int as the CurrencyInfoPO id, then builds a URL from the
	    /// package and item names in btnIconName.
	    /// </summary>
	    protected string GetIcon(Currency type)
	    {
		    int t = (int) type;

		    CurrencyInfoPO inf = PropertyManager.GetInstance().GetPrototypeValue<CurrencyInfoPO>(t);
		    return UIPackage.GetItemURL(inf.btnIconName[0], inf.btnIconName[1]);
	    }

        public static UI_jspfItem CreateInstance()
        {
            return (UI_jspfItem)UIPackage.CreateObject("game", "jspfItem");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 3 are not bound; these indices must match the package layout.
            m_titleicon = (GLoader)GetChildAt(4);
            m_btn_xiaolibao = (global.UI_Btn_xiaolibao)GetChildAt(5);
            m_hloder = (GGraph)GetChildAt(6);
        }

        public override void Dispose()
        {
	        NotificationCenter.DefaultCenter().RemoveObserver(this);
	        UnloadIfNeeded();

            base.Dispose();
        }
    }
}
