/*
 * A motor offer panel from the "game" package. Initialize resolves the motor's pay info and stores
 * its ids. It then shows either the try button or the tick, depending on whether the user's
 * cooldown stamp for that motor has passed, and calls Load. Load creates a hero prefab with a
 * fixed id and the motor prefab, attaches the motor under a named bone of the hero, runs both
 * animators on unscaled time and wraps the hero in m_Com_modle. UnloadIfNeeded releases both
 * prefabs before each Load and on Dispose.
 */
namespace game
{
    using System.Collections.Generic;
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_motorItem : GComponent
    {
        public int motorId;
        public List<int> awardIds;
        public string payId;
        public MotorInfoPO inf;

        private ResPrefabId hero;
        private ResPrefabId motor;
        private GoWrapper wrapper;
        private Animator anim;
        /// <summary>
        /// Public flag that every Initialize call resets to false.
        /// </summary>
        public bool tickGuard;
        public const string URL = "ui://8y1sjbkpjdy6dr";

        public GGraph m_Com_modle;
        public @global.UI_Btn_Moto_3 m_tick;
        public @global.UI_Btn_HS_DAN m_tryButton;
        public @global.UI_Btn_HS_DAN_llibao_1 m_buyButton;
        public GTextField m_Text_tejia;
        public GTextField m_Txt_times;
        public @global.UI_Btn_HS_DAN_llibao_2 m_Btn_guanbi;
        public @global.UI_Btn_guanbi m_Btn_iosGuanbi_2;
        public @global.UI_Btn_HS_DAN_1 m_Btn_iosMianfei_1;
        public @global.UI_Btn_HS_DAN_5 m_Btn_iosMianfei_2;
        public Transition t_ONE;
        public Transition t_TWO;

        public UI_motorItem() : base()
        {
        }

        public void Initialize(MotorInfoPO inf)
        {
            var payInfo = SingletonManagerBase<PayManager>.GetInstance().GetPayInfo(inf.payId);
            motorId = inf.id;
            awardIds = payInfo.awardIds;
            payId = payInfo.payId;
            this.inf = inf;
            tickGuard = false;

            var motor = SingletonManagerBase<UserDataManager>.GetInstance().GetMotor(inf.id);
            // The try button shows only when the current time is strictly past cooldownStamp. With
            // a stamp of 1000, a time of 1001 shows the try button, while 1000 or earlier shows
            // the tick instead.
            if ((BXDateUtil.CurrentMs() - motor.cooldownStamp) > 0)
            {
                m_tryButton.visible = true;
                m_tick.visible = false;
            }
            else
            {
                m_tryButton.visible = false;
                m_tick.visible = true;
            }
            // Load reads inf.resId, so it runs after inf is stored.
            Load();
        }

        protected string GetIcon(Currency type)
        {
            var _type = (int)type;
            var item = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(_type);
            return UIPackage.GetItemURL(item.btnIconName[0], item.btnIconName[1]);
        }

        public void Load()
        {
            UnloadIfNeeded();
            hero = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(2301);
            // The hero's Animator is taken from child 0 of child 0; the bone lookup below goes
            // through its transform, so it must be found here.
            anim = hero.obj.transform.GetChild(0).GetChild(0).GetComponent<Animator>();

            motor = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(inf.resId);
            Animator animator = motor.obj.transform.GetChild(0).GetComponent<Animator>();
            // The motor's own Animator is optional; when present it also runs on unscaled time.
            if (animator != null)
            {
                animator.updateMode = AnimatorUpdateMode.UnscaledTime;
            }

            // A hierarchy path below the hero's animator transform names the bone that the motor
            // is attached to.
            var parent = anim.transform.Find("Bip001/Bip001 Pelvis/Motor");

            // Reparenting keeps the world pose, so local position, scale and rotation are reset
            // afterwards to seat the motor exactly on the bone.
            motor.obj.transform.parent = parent;
            motor.obj.transform.localPosition = Vector3.zero;
            motor.obj.transform.localScale = Vector3.one;
            motor.obj.transform.localEulerAngles = Vector3.zero;


            hero.obj.transform.localScale = new Vector3(180, 180, 180);
            hero.obj.transform.localEulerAngles = new Vector3(0, 150, 0);
            hero.obj.transform.localPosition = new Vector3(0, 0, 500);
            // Unscaled time keeps the run animation playing even when Time.timeScale is changed,
            // for example to 0.
            anim.updateMode = AnimatorUpdateMode.UnscaledTime;
            anim.Play("hero_motor_run");
            // The hero is wrapped only after the motor is attached beneath it, so the wrapper
            // shows both.
            wrapper = new GoWrapper(hero.obj);
            m_Com_modle.SetNativeObject(wrapper);
        }

        public void randomAnim(string name)
        {
            // Guards calls made before Load or after UnloadIfNeeded has cleared anim.
            if (anim == null) return;
            anim.Play(name);
        }

        private void UnloadIfNeeded()
        {
            if (wrapper != null && wrapper.wrapTarget != null)
            {
                wrapper.wrapTarget = null;
            }
            if (hero != null)
            {
                SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(hero.obj);
                hero = null;
                anim = null;
            }
            // The motor handle was obtained as its own prefab and is returned through its own
            // Dispose call, separately from the hero.
            if (motor != null)
            {
                SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(motor.obj);
                motor = null;
            }
        }

        public static UI_motorItem CreateInstance()
        {
            return (UI_motorItem)UIPackage.CreateObject("game", "motorItem");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The indices follow the component's layout order in the package; skipped numbers are
            // children without a field.
            m_Com_modle = (GGraph)GetChildAt(6);
            m_tick = (@global.UI_Btn_Moto_3)GetChildAt(10);
            m_tryButton = (@global.UI_Btn_HS_DAN)GetChildAt(11);
            m_buyButton = (@global.UI_Btn_HS_DAN_llibao_1)GetChildAt(12);
            m_Text_tejia = (GTextField)GetChildAt(15);
            m_Txt_times = (GTextField)GetChildAt(16);
            m_Btn_guanbi = (@global.UI_Btn_HS_DAN_llibao_2)GetChildAt(17);
            m_Btn_iosGuanbi_2 = (@global.UI_Btn_guanbi)GetChildAt(18);
            m_Btn_iosMianfei_1 = (@global.UI_Btn_HS_DAN_1)GetChildAt(19);
            m_Btn_iosMianfei_2 = (@global.UI_Btn_HS_DAN_5)GetChildAt(20);
            t_ONE = GetTransitionAt(0);
            t_TWO = GetTransitionAt(1);
        }

        public override void Dispose()
        {
            // The observer is removed and both prefabs are released before base.Dispose tears down
            // the component.
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            UnloadIfNeeded();
            base.Dispose();
        }
    }
}
