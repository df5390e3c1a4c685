/*
 * A button that can show a surprise effect and shake while its hint image is visible. SetHitAction
 * clears any earlier effect; if m_hint is shown, it spawns UI_surprise from the effect pool with
 * AutoRelease off, restarts it and wraps it into m_effect. The shake transition plays only when
 * the hint is visible and teaching is not active. HideSelect clears the wrapper target and calls
 * DestoryThis on the effect, and it also runs on Dispose.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace @global
{
    public class UI_Btn_qianghua : GButton
	{
	    private EffectBase eBase;
	    private GoWrapper wrapper;

	    public const string URL = "ui://2ubyok8oxzq93d";

		public Controller c_button;
		public GGraph m_effect;
		public GLoader m_icon;
		public GImage m_hint;
		public Transition t_huangdong;

	    private void OnDispose()
	    {
		    HideSelect();
	    }

	    private void OnCreate()
	    {
	    }

	    public void SetHitAction()
	    {
		    // Clearing first stops repeated calls from stacking effects, so each call leaves at
		    // most one.
		    HideSelect();
		    if (m_hint.visible)
		    {
			    eBase = EffectPoolManager.GetInstance().SpawnEffectBase(EffectId.UI_surprise);
			    // The effect is held in eBase so that HideSelect can end it later through
			    // DestoryThis.
			    eBase.AutoRelease = false;
			    eBase.ReStart(true);
			    wrapper = new GoWrapper(eBase.gameObject);
			    m_effect.SetNativeObject(wrapper);
		    }
			
		    // A hidden hint or active teaching stops the shake instead of playing it.
		    if (TeachManager.IsTeach() == false && m_hint.visible)
		    {
			    t_huangdong.Play();
		    }
		    else
		    {
			    t_huangdong.Stop();
		    }
	    }

	    public void HideSelect()
	    {
		    if (wrapper != null)
		    {
			    if (wrapper.wrapTarget != null)
			    {
				    wrapper.wrapTarget = null;
			    }

			    wrapper = null;
		    }

		    if (eBase != null)
		    {
			    eBase.DestoryThis();
			    eBase = null;
		    }
	    }



        public static UI_Btn_qianghua CreateInstance()
        {
            return (UI_Btn_qianghua)UIPackage.CreateObject("global", "Btn_qianghua");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

			// The controller, children and transition are bound by index; child 0 is not bound.
			c_button = GetControllerAt(0);
            m_effect = (GGraph)GetChildAt(1);
            m_icon = (GLoader)GetChildAt(2);
            m_hint = (GImage)GetChildAt(3);
			t_huangdong = GetTransitionAt(2);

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
