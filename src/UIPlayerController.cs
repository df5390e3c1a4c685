/*
 * Drives a character model shown in UI screens: its animator, the floor beneath it, an optional
 * pet animator and a set of level-up particle effects. BindingCompent fetches these from
 * DllManager by slot index, finds the Offset child and stops the effects, so all later calls rely
 * on binding having run. The remaining methods forward animation requests to the animator, rotate
 * the offset, toggle the floor and pet, and start or stop the effects.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// 脚本控制器
/// </summary>
public class UIPlayerController : DynamicScriptBase
{
    public const string HERO_ACTION_FREE = "hero_free";
    public const string HERO_ACTION_HERO_WIN = "hero_win";
    public const string HERO_ACTION_HERO_BUILD2 = "hero_build2";
    public const string HERO_ACTION_HERO_FLAUNT_BUILD = "hero_flaunt_build";
    public const string HERO_ACTION_BUILD_LOOK = "hero_build_look";

    public const string HERO_SETTRIGGER_UI_SELECT = "ui_select";
    public const string HERO_SETTRIGGER_UI_DETERMINE = "ui_determine";

    //实体对象
    Animator _animator;
    //地板
    Transform _muchui;
    //家园升级——成功经验提庄技能演示使用
    ParticleSystem[] _heroLevelUps;

    Transform _offset;

    Animator petAnimator;

    public float freeTimeScale = 1.0f;

    protected override void BindingCompent(DllManager dllManager)
    {
        // Slots 0 to 3 hold the animator, floor, effect root and pet animator. The pet may be
        // absent, so every pet call checks for null.
        dllManager.BindingCompent(_thisTransform, 0, out _animator);
        dllManager.BindingCompent(_thisTransform, 1, out _muchui);
        Transform eff;
        dllManager.BindingCompent(_thisTransform, 2, out eff);
        dllManager.BindingCompent(_thisTransform, 3, out petAnimator);
        _offset = _thisTransform.Find("Offset");
        // The effects start stopped, with emission off, until ConstomStartParticles runs.
        _heroLevelUps = eff.GetComponentsInChildren<ParticleSystem>();
        ConstomStopParticles();
    }

    public void ResetOffsetRotation()
    {
        _offset.localRotation = Quaternion.identity;
    }

    public void SetOffsetRotation(Vector3 eulerangles)
    {
        _offset.localEulerAngles = eulerangles;
    }

    public void ResetPetAnimation()
    {
        if(petAnimator != null)
        {
            petAnimator.Play("pets_idle");
        }
    }

    public void PlayPetAnimation()
    {
        if (petAnimator != null)
        {
            petAnimator.Play("pest_gift_show");
        }
    }

    public void ConstomStartParticles()
    {
        // Both start and stop switch emission along with Play or Stop, and do nothing before the
        // effects are collected.
        if (_heroLevelUps == null) return;
        for (int i = 0; i < _heroLevelUps.Length; i++)
        {
            ParticleSystem ps = _heroLevelUps[i];
            ps.Play();

            ParticleSystem.EmissionModule em = ps.emission;
            if (!em.enabled)
            {
                em.enabled = true;
            }
        }
    }

    public void ConstomStopParticles()
    {
        if (_heroLevelUps == null) return;
        for (int i = 0; i < _heroLevelUps.Length; i++)
        {
            ParticleSystem ps = _heroLevelUps[i];
            ps.Stop();

            ParticleSystem.EmissionModule em = ps.emission;
            if (em.enabled)
            {
                em.enabled = false;
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void AwakeBase()
    {
        base.AwakeBase();
    }

    /// <summary>
    /// 显示地板
    /// </summary>
    /// <param name="isActivie"></param>
    public void ShowMuchui(bool isActivie = true)
    {
        if (_muchui.gameObject.activeSelf != isActivie)
        {
            _muchui.gameObject.SetActive(isActivie);
        }
        // Showing the floor hides the pet. Hiding the floor leaves the pet as it is.
        if (isActivie && petAnimator != null)
        {
            petAnimator.gameObject.SetActive(false);
        }
    }

    public void SetAniBoolParam(string name, bool value)
    {
        _animator.SetBool(name, value);
    }

    public void SetAniActionName(string name,bool isRePlay = false)
    {
        // Layer -1 lets the animator find the state by name on any layer. isRePlay passes 0 to
        // restart the clip; otherwise it passes NegativeInfinity, the value Play uses when no time
        // is given.
        _animator.Play(name, -1, isRePlay?0: float.NegativeInfinity);
    }

    public void SetAniActionName(string name,float normallTime)
    {
        _animator.Play(name, -1, normallTime) ;
    }

    public void SetSpeed(float speed) 
    {
        _animator.speed = speed;
    }

    public void SetTrigger(string triggerName)
    {
        _animator.SetTrigger(triggerName);
    }
    /// <summary>
    /// 玩家动作是否播放中
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool IsActionPlay(string name)
    {
        // Checks only the current state of layer 0.
        return _animator.GetCurrentAnimatorStateInfo(0).IsName(name);
    }

    public void RandomFreeActionSpeed() 
    {
        // Stores a random speed factor from 0.5 to 1 in freeTimeScale.
        freeTimeScale = UnityEngine.Random.Range(0.5f, 1f);
    }
    void FixedUpdate()
    {
    }

}
