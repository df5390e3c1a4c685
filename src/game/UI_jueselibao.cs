/*
 * A role gift-pack panel from the "game" package, with setup logic added. Initialize looks up the
 * pack's pay info, fills the price text and icon, and fills up to two currency award slots. It
 * stores the role and pay ids and then calls Load, which puts a fresh 3D hero prefab into
 * m_Com_modle through a GoWrapper. PlayDeter plays a role-specific animation on that model.
 * UnloadIfNeeded runs before each Load and on Dispose, so the panel holds at most one hero
 * instance at a time.
 */
namespace game
{
    using System.Collections.Generic;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_jueselibao : GComponent
    {
        /// <summary>
        /// Set from inf.playerId. Load uses it as the PlayerInfoPO key, and PlayDeter chooses the
        /// animation from it.
        /// </summary>
        public int roleId;
        public List<int> awardIds;
        public string payId;
        public PlayerGiftInfoPO inf;

        /// <summary>
        /// Prefab handle from ResPrefabManager. It is non-null only between Load and
        /// UnloadIfNeeded, which hands it back through Dispose.
        /// </summary>
        private ResPrefabId hero;
        private GoWrapper wrapper;
        private Animator anim;
        public const string URL = "ui://8y1sjbkpjf6i7x";

        public GGraph m_Com_modle;
        public GLoader m_iconName;
        public @global.UI_Btn_libaoyou m_Btn_you;
        public @global.UI_Btn_libaozuo m_Btn_zuo;
        public @global.UI_Com_time m_Com_time;
        public @global.UI_Btn_HS_DAN_llibao_2 m_Btn_guanbi;
        public UI_Com_shuxing m_Com_shuxing;
        public GTextField m_lb_tejia;
        public GImage m_com_icon;
        public GTextField m_Text_tejia;
        public @global.UI_BJ_icon_6 m_Com_icon1;
        public @global.UI_BJ_icon_6 m_Com_icon2;
        public @global.UI_Btn_HS_DAN_llibao_1 m_Btn_dakai;
        public @global.UI_Btn_mianfeishiwan m_Btn_mianfei_1;
        public GImage m_img_mianfei;
        public @global.UI_Btn_guanbi m_Btn_iosGuanbi_2;
        public @global.UI_Btn_HS_DAN_1 m_;
        public @global.UI_Btn_HS_DAN_5 m_Btn_iosMianfei_2;
        public UI_AnimButtonGift m_Btn_iosMianfei_1;
        public Transition t_shuxing_in;
        public Transition t_double;

        public UI_jueselibao() : base()
        {
        }

        public void Initialize(PlayerGiftInfoPO inf)
        {
            var payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(inf.payId);
            m_Btn_iosMianfei_2.SetXY(250, 1181);
            // Only the text before the first '.' is shown: "A.B" shows "A", and a description with
            // no dot is shown whole.
            string[] descs = Global.GetPayInfoDesc(payInfo).Split('.');
            m_Text_tejia.text = descs[0];
            m_Btn_dakai.m_title.text = "立即购买";
            roleId = inf.playerId;
            awardIds = payInfo.awardIds;
            payId = payInfo.payId;
            this.inf = inf;
            // inf.icon is read as a package name and item name pair, so it needs at least two
            // entries.
            m_iconName.icon = UIPackage.GetItemURL(inf.icon[0], inf.icon[1]);
            SetupAwardItem(payInfo);
            // Load must come after roleId is assigned, because it reads roleId to find the player
            // prototype.
            Load();

            // Only roles 2012, 2013 and 2014 trigger a Global call, one each; any other id skips
            // all three.
            if (roleId == 2014)
            {
                Global.giftfeifeiuisum();
            }
            if (roleId == 2013)
            {
                Global.gifthaidaouisum();
            }
            if (roleId == 2012)
            {
                Global.giftkonglonguisum();
            }
        }

        public void Load()
        {
            // Releasing the previous model first means repeated Initialize or Load calls replace
            // the model rather than stack a second one.
            UnloadIfNeeded();
            var playerInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(roleId);
            hero = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(playerInfo.resId);
            // The model is scaled by 200, turned 180° about Y and moved 500 along z before it is
            // wrapped.
            hero.obj.transform.localScale = new Vector3(200, 200, 200);
            hero.obj.transform.localEulerAngles = new Vector3(0, 180, 0);
            hero.obj.transform.localPosition = new Vector3(0, 0, 500);
            wrapper = new GoWrapper(hero.obj);
            m_Com_modle.SetNativeObject(wrapper);

            anim = hero.obj.GetComponentInChildren<Animator>();
            // PlayDeter uses the Animator on child 0 of child 0 of the model root, so the prefab
            // needs that hierarchy; a missing component leaves anim null, which PlayDeter checks.
            anim = hero.obj.transform.GetChild(0).GetChild(0).GetComponent<Animator>();
        }

        public void PlayDeter()
        {
            // With no model loaded, nothing plays. Role 2012 gets one clip, 2013 and 2014 share
            // another, and any other role plays nothing.
            if (anim != null)
            {
                if (roleId == 2012)
                {
                    anim.Play("hero_giftshow02");
                }
                else if (roleId == 2013 || roleId == 2014)
                {
                    anim.Play("hero_giftshow01");
                }
            }
        }

        private void UnloadIfNeeded()
        {
            // wrapTarget is cleared so the wrapper no longer references the model before the
            // prefab is disposed.
            if (wrapper != null && wrapper.wrapTarget != null)
            {
                wrapper.wrapTarget = null;
            }
            if (hero != null)
            {
                SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(hero.obj);
                // Nulling hero and anim makes a repeat call a no-op and keeps PlayDeter away from
                // the disposed model.
                hero = null;
                anim = null;
            }
        }

        protected string GetIcon(Currency type)
        {
            // The currency enum's int value is the CurrencyInfoPO key; btnIconName supplies the
            // package and item names for the URL.
            var _type = (int)type;
            var item = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(_type);
            return UIPackage.GetItemURL(item.btnIconName[0], item.btnIconName[1]);
        }

        protected void SetupAwardItem(PayInfoPO payInfo)
        {
            // The slot is chosen by the award's position in awardIds, not by how many currency
            // awards came before it. With award types [2, 1, 1], the second award fills
            // m_Com_icon2 and the third is not shown, because only positions 0 and 1 have slots.
            for (var i = 0; i < payInfo.awardIds.Count; ++i)
            {
                int awardId = payInfo.awardIds[i];
                AwardInfoPO award = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
                // Only type-1 awards are shown, with value1 as the currency id and value2 as the
                // amount after " x ".
                if (award.type != 1)
                {
                    continue;
                }
                CurrencyInfoPO currency = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(award.value1);
                if (i == 0)
                {
                    m_Com_icon1.m_Img_icon.icon = GetIcon((Currency)award.value1);
                    m_Com_icon1.m_Text_jiage.text = " x " + award.value2;
                }
                else if (i == 1)
                {
                    m_Com_icon2.m_Img_icon.icon = GetIcon((Currency)award.value1);
                    m_Com_icon2.m_Text_jiage.text = " x " + award.value2;
                }
            }
        }

        public static UI_jueselibao CreateInstance()
        {
            return (UI_jueselibao)UIPackage.CreateObject("game", "jueselibao");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The child and transition indices follow the component's layout order in the package;
            // skipped indices are children that have no field here.
            m_Com_modle = (GGraph)GetChildAt(7);
            m_iconName = (GLoader)GetChildAt(10);
            m_Btn_you = (@global.UI_Btn_libaoyou)GetChildAt(11);
            m_Btn_zuo = (@global.UI_Btn_libaozuo)GetChildAt(12);
            m_Com_time = (@global.UI_Com_time)GetChildAt(14);
            m_Btn_guanbi = (@global.UI_Btn_HS_DAN_llibao_2)GetChildAt(15);
            m_Com_shuxing = (UI_Com_shuxing)GetChildAt(17);
            m_lb_tejia = (GTextField)GetChildAt(18);
            m_com_icon = (GImage)GetChildAt(19);
            m_Text_tejia = (GTextField)GetChildAt(20);
            m_Com_icon1 = (@global.UI_BJ_icon_6)GetChildAt(21);
            m_Com_icon2 = (@global.UI_BJ_icon_6)GetChildAt(22);
            m_Btn_dakai = (@global.UI_Btn_HS_DAN_llibao_1)GetChildAt(23);
            m_Btn_mianfei_1 = (@global.UI_Btn_mianfeishiwan)GetChildAt(24);
            m_img_mianfei = (GImage)GetChildAt(25);
            m_Btn_iosGuanbi_2 = (@global.UI_Btn_guanbi)GetChildAt(26);
            m_ = (@global.UI_Btn_HS_DAN_1)GetChildAt(27);
            m_Btn_iosMianfei_2 = (@global.UI_Btn_HS_DAN_5)GetChildAt(28);
            m_Btn_iosMianfei_1 = (UI_AnimButtonGift)GetChildAt(29);
            t_shuxing_in = GetTransitionAt(1);
            t_double = GetTransitionAt(2);
        }

        public override void Dispose()
        {
            // The observer is removed and the model released before base.Dispose tears down the
            // component.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            UnloadIfNeeded();
            base.Dispose();
        }
    }
}
