/*
 * A pooled particle effect that can follow a target transform and, once its configured lifetime
 * passes, returns itself to EffectPoolManager. The pool sets Inf on spawn. Update adds elapsed
 * time and calls DestoryThis, which turns off emission and despawns, and ReStart clears the state
 * so the instance can be reused. One start/stop pair only toggles emission; the other also calls
 * Play on each system.
 */
using UnityEngine;

public class EffectBase : DynamicScriptBase
{

	public bool AutoRelease = true;

	public bool isTargetRotation = true;
	// 特效数据 
	EffectInfoPO _inf;
	public EffectInfoPO Inf
	{
		get { return _inf; }
		set { _inf = value; }
	}
	/// <summary>
	/// When true the lifetime counts unscaled time, so it keeps running while Time.timeScale is 0.
	/// </summary>
	bool isUnDeltaTime;

	float _timeDelayTime = 0;

	public Transform _target;
	public Transform Target
	{
		set { _target = value; }
	}

	// 粒子特效组件
	private ParticleSystem[] _particles;
	/// <summary>
	/// Keeps DestoryThis from despawning twice; ReStart clears it.
	/// </summary>
	public bool isDestory = false;
    //重新开始特效
	public virtual void ReStart(bool isTargetRotation = true)
	{
		isDestory = false;
		this.isTargetRotation = isTargetRotation;
		_timeDelayTime = 0;
		StartParticles ();
	}

	protected override void AwakeBase()
	{
		_thisTransform = transform;
		_particles = GetComponentsInChildren<ParticleSystem> ();
	}
    //开始粒子动画
	public void StartParticles()
	{
		if (_particles == null) {
			return;
		}
		for (int i = 0; i < _particles.Length; i++) {
			ParticleSystem pa = _particles [i];
			// The emission module is an accessor onto the live particle system, so setting enabled
			// on this local copy takes effect.
			var emission = pa.emission;
			if (!emission.enabled) {
				emission.enabled = true;
			}
		}
	}
    //停止粉子动画 
	public void StopParticles()
	{
		if (_particles == null) {
			return;
		}
		for (int i = 0; i < _particles.Length; i++) {
			ParticleSystem pa = _particles [i];
			var emission = pa.emission;
			if (emission.enabled) {
				emission.enabled = false;
			}
		}
	}
	//开启粒子动画
	public void ConstomStartParticles()
	{
		if (_particles == null) {
			return;
		}
		for (int i = 0; i < _particles.Length; i++) {
			ParticleSystem pa = _particles [i];
			// Play restarts a system that has stopped, which toggling emission alone does not do.
			pa.Play ();
			var emission = pa.emission;
			if (!emission.enabled) {
				emission.enabled = true;
			}
		}
	}
    //停止粒子动画
	public void ConstomStopParticles()
	{
		if (_particles == null) {
			return;
		}
		for (int i = 0; i < _particles.Length; i++) {
			ParticleSystem pa = _particles [i];
			var emission = pa.emission;
			if (emission.enabled) {
				emission.enabled = false;
			}
		}
	}
    /// <summary>
    /// update粒子特效播放
    /// </summary>
	void Update () {
		if (_target != null) {
			_thisTransform.position = _target.position;
			if (isTargetRotation) {
				_thisTransform.rotation = _target.rotation;
			}
		}
		// A lifeTime of 0 means the effect is never released automatically.
		if (AutoRelease == false || _inf == null || _inf.lifeTime == 0.0f)
		{
			return;
		}
		if (isUnDeltaTime) {
			_timeDelayTime += Time.unscaledDeltaTime;
		} else {
			_timeDelayTime += Time.deltaTime;
		}
		if (_timeDelayTime > _inf.lifeTime)
		{
			DestoryThis ();
		}
	}

	/// <summary>
	/// Idempotent through isDestory: a second call before ReStart does nothing.
	/// </summary>
	public virtual void DestoryThis()
	{
		if (isDestory) {
			return;
		}
		isDestory = true;
		_timeDelayTime = 0;
		StopParticles ();
		SingletonManagerBase <EffectPoolManager>.GetInstance ().Despawn (_thisTransform);
	}
}
