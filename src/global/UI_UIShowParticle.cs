using DG.Tweening;
using UnityEngine;

namespace @global
{
    /// <summary>
    /// Binding for "UIShowParticle", a holder that shows a particle effect on the UI.
    /// </summary>
    public class UI_UIShowParticle : FairyGUI.GComponent
    {
        public const string URL = "ui://2ubyok8onk2r4g";

        private EffectBase eBase;
        private FairyGUI.GoWrapper wrapper;

        public FairyGUI.GGraph m_graph_particle;

        public UI_UIShowParticle()
        {
        }

        /// <summary>
        /// Spawns the effect and shows it in the graph holder until this component is disposed.
        /// </summary>
        public void ShowParticle(EffectId id)
        {
            eBase = SingletonManagerBase<EffectPoolManager>.GetInstance().SpawnEffectBase(id);
            eBase.AutoRelease = false;
            eBase.ReStart(true);
            wrapper = new FairyGUI.GoWrapper(eBase.gameObject);
            m_graph_particle.SetNativeObject(wrapper);
        }

        /// <summary>
        /// Flies to target in 0.5s, speeding up on the way.
        /// </summary>
        public void MoveTarget(Vector2 target)
        {
            DOTween.To(() => xy, r => xy = r, target, 0.5f).SetEase(Ease.InQuad);
        }

        /// <summary>
        /// Flies to target in a straight line at even speed.
        /// </summary>
        public void MoveTargetLine(Vector2 target, float time)
        {
            DOTween.To(() => xy, r => xy = r, target, time).SetEase(Ease.Linear);
        }

        private void OnDispose()
        {
            if (wrapper != null && wrapper.wrapTarget != null)
            {
                wrapper.wrapTarget = null;
            }

            if (eBase != null)
            {
                eBase.DestoryThis();
                eBase = null;
            }
        }

        public static UI_UIShowParticle CreateInstance()
        {
            return (UI_UIShowParticle)FairyGUI.UIPackage.CreateObject("global", "UIShowParticle");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_graph_particle = (FairyGUI.GGraph)GetChildAt(0);
        }

        public override void Dispose()
        {
            NotificationCenter.DefaultCenter().RemoveObserver(this);
            OnDispose();
            base.Dispose();
        }
    }
}
