using DG.Tweening;
using System;
using UnityEngine;

public class TimeManager : SingletonManagerBase<TimeManager> 
{
    DG.Tweening.Tweener _tweener = null;
    public Single TimeScale
    {
        get
        {
            return Time.timeScale;
        }
        set
        {
            Time.timeScale = value;
            if (_tweener != null)
            {
                _tweener.Kill();
                _tweener = null;
            }
        }
    }

    /// <summary>
    /// Sets the start scale at once and kills any running tween through the setter, then eases to
    /// end over time seconds (1.5 when not given); SetUpdate(true) makes the tween ignore time
    /// scale so it is not slowed by the value it changes.
    /// </summary>
    public void DoTimeScale(float start, float end, float time = 1.5f)
    {
        TimeScale = start;
        // The getter always returns start, so the tween interpolates from start regardless of the
        // current scale.
        _tweener = DOTween.To(() =>{
			return start;
		}, r =>{
			Time.timeScale = r;
		}, end, time).SetEase(Ease.InQuad).SetUpdate(true);
		
    }
    
    public void Kill()
    {
        _tweener.Kill();
    }
}
