/*
 * A buff row with an icon and a progress bar. InitBuffer stores the BufferState, sets the bar to
 * 100 and picks the icon from a PropValueInfoPO whose key depends on the buff type. UpdateBuffer,
 * also reached through ReSetBufferProgress, then sets the bar from the state's elapsed and total
 * time.
 */
namespace game
{
    using FairyGUI;
	using FairyGUI.Utils;
    using UnityEngine;

    public class UI_shuxing1 : GComponent
    {
        public BufferState state;
        public const string URL = "ui://8y1sjbkpeju962";

        public UI_ProgressBar1 m_Jindutiao;
        public GLoader m_icon;
        public Transition t_IN;

        public UI_shuxing1() : base()
        {
        }

        private void OnDispose()
        {
        }

        private void OnCreate()
        {
        }

        public void InitBuffer( BufferState state )
        {
            this.state = state;
            m_Jindutiao.value = 100;
            // Prop_Double maps to key 1, Helmet to 2, Magnet to 3 and Plane to 4; any other type
            // keeps key 0.
            int index = 0;
            if( state.type == BufferType.Prop_Double )
            {
                index = 1;
            }
            else if( state.type == BufferType.Prop_Helmet )
            {
                index = 2;
            }
            else if( state.type == BufferType.Prop_Magnet )
            {
                index = 3;
            }
            else if( state.type == BufferType.Prop_Plane )
            {
                index = 4;
            }
            var propInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PropValueInfoPO>(index);
            m_icon.icon = UIPackage.GetItemURL(propInfo.upgradeIconName[0], propInfo.upgradeIconName[1]);
        }

        public void UpdateBuffer( )
        {
            // The bar shows the remaining share of durationTime as a percentage, which is 100
            // while timeCount is 0.
            float value = 100 - state.timeCount / state.durationTime * 100;
            m_Jindutiao.value = value;
        }

        public void ReSetBufferProgress()
        {
            UpdateBuffer();
        }

        public static UI_shuxing1 CreateInstance()
        {
            return (UI_shuxing1)UIPackage.CreateObject("game", "shuxing1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Jindutiao = (UI_ProgressBar1)(GetChildAt(1));
            m_icon = (GLoader)GetChildAt(2);
            t_IN = GetTransitionAt(0);
            // OnCreate runs only after the child fields and the transition are bound.
            OnCreate();
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            OnDispose();
			base.Dispose();
        }
    }
}
