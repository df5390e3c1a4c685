/*
 * Defines the sound ids and an audio manager that makes no sound. SetBGMOff and SetSoundOff copy
 * the music and sound switches from the user's game settings into Constant. PlayBGM does nothing,
 * and PlaySound hands back a fresh SoundNode whose Release only raises its isRelease flag.
 */
using System.Collections;

/// <summary>
/// 声音 id, 与 SoundInfoPO 的 id 对应.
/// </summary>
public enum SoundId
{
    home_bgm = 1,
    run_bgm,
    ball_bgm,
    switch_homepage,
    good_grades2,
    gold_doble,
    get_gold,
    score_doubles,
    side_crash,
    move_rl,
    move_jump1,
    move_jump2,
    move_down1,
    move_down2,
    fifi_jump1,
    fifi_down1,
    fifi_slide,
    dullman_jump1,
    dullman_slide,
    pigman_slide,
    pigman_prepared,
    pigman_selected,
    fifi_prepared,
    fifi_selected,
    dullman_prepared,
    dullman_selected,
    plane_sound,
    slipping_sound,
    drowning_sound,
    receive_ball,
    shoot_ball,
}

/// <summary>
/// 一个正在播放的声音, Release 后结束.
/// </summary>
public class SoundNode
{
    public bool isRelease;

    public void VolumeSmall(float volume)
    {

    }

    public void Release()
    {
        isRelease = true;
    }
}

/// <summary>
/// 音乐和音效的开关取自用户设置 (Constant.IsBGMOn / IsSoundOn). 这里没有声音设备, 什么也不播放.
/// </summary>
public class AudioManager : SingletonManagerBase<AudioManager>
{
    public IEnumerator Create()
    {
        yield break;
    }

    /// <summary>
    /// A stored music setting of 0 clears IsBGMOn and any other value sets it, so this call can
    /// turn music on as well as off.
    /// </summary>
    public static void SetBGMOff()
    {
        Constant.IsBGMOn = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting(SettingType.music) != 0;
    }

    public static void SetSoundOff()
    {
        Constant.IsSoundOn = SingletonManagerBase<UserDataManager>.GetInstance().GetGameSetting(SettingType.sound) != 0;
    }

    public static void PlayBGM(SoundId id)
    {

    }

    /// <summary>
    /// No node is kept here; each call returns a new one that nothing else refers to.
    /// </summary>
    public static SoundNode PlaySound(SoundId id, int index = 0)
    {
        return new SoundNode();
    }
}
