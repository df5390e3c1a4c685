/*
 * Shows a 3D player model inside a UI component. Loader releases any earlier model, gets a new UI
 * player from PlayerManager at the given position and scale, randomizes its free action speed and
 * wraps its GameObject into m_role. Release stops the particles, hands the controller back to
 * PlayerManager and drops the wrapper; Dispose runs it after removing observers. ConstructFromXML
 * binds m_role, so it must run before Loader.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace game
{
	public class UI_SelectPlayer3DCom : GComponent
	{
		private UIPlayerController controller;
	    private GoWrapper wrapper;

		public PlayerInfoPO inf;

	    public const string URL = "ui://8y1sjbkpl78l6e";

		public GGraph m_effect;
		public GGraph m_role;

		public UIPlayerController Controller
		{
			get { return controller; }
		}

		private void OnDispose()
		{
			Release();
		}

		private void OnCreate()
		{
			
		}

		private void Release()
		{
			if (wrapper != null)
			{
				if (wrapper.wrapTarget != null)
				{
					wrapper.wrapTarget = null;
				}

				wrapper = null;
			}

			if (controller != null)
			{
				// Particles are stopped before the controller is handed back, so a returned model
				// isn't left emitting.
				controller.ConstomStopParticles();
				PlayerManager.GetInstance().UIPlayerRelease(controller);
				controller = null;
			}

			ReleaseUpgradeEffect();
		}

		/// <summary>
		/// This overload is the three-argument Loader with a default placement.
		/// </summary>
		public void Loader(PlayerInfoPO inf)
		{
			Vector3 pos = new Vector3(0, -90, 1000);
			Vector3 scale = new Vector3(50, 50, 50);
			Loader(inf, pos, scale);
		}
		
		public void Loader(PlayerInfoPO info, Vector3 pos, Vector3 scale)
		{
			inf = info;
			// Releasing before creating means a second Loader call returns the old model to
			// PlayerManager instead of leaving it alive.
			Release();
			controller = PlayerManager.GetInstance().UICreatePlayer(inf.uiResId, pos, scale);
			controller.RandomFreeActionSpeed();
			wrapper = new GoWrapper(controller.gameObject);
			m_role.SetNativeObject(wrapper);
		}

		public void PlayUpgradeEffect()
		{
			if(controller != null)
				controller.ConstomStartParticles();
		}

		public void ReleaseUpgradeEffect()
		{
			if (controller != null)
				controller.ConstomStopParticles();
		}

		public static UI_SelectPlayer3DCom CreateInstance()
        {
            return (UI_SelectPlayer3DCom)UIPackage.CreateObject("game", "SelectPlayer3DCom");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by position, so changing their order in the package breaks these
            // casts.
            m_effect = (GGraph)GetChildAt(0);
            m_role = (GGraph)GetChildAt(1);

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
