/*
 * Holds game-wide settings as consts and public static fields that any code can read and write;
 * the statics act as shared process-wide state that keeps its value across scenes until something
 * assigns it.
 */
using UnityEngine;

public class Constant
{
    /// <summary>
    /// Consts such as this are copied into calling code at compile time, so changing the value
    /// requires rebuilding every caller; the static fields below can instead be changed at runtime.
    /// </summary>
    public const bool VERSION_COPYRIGHT = false;
    public static bool IsShwoHeroGiftInResultUI = false;
    public static bool IsTryPlayerInResultUI = false;
    public static int ResultUITryHeroId;
    //首次进入游戏选择的默认英雄模型ID
    public static int DefaultSelectHeroId;
    /// <summary>
    /// 飞机飞行高度
    /// </summary>
    public const float FLY_HEIGHT = 21;
    public static int GoldMul = 2;
    public static int Select_HomeId;
    public static int Select_HeroId;
    public static int Select_MotorId = 2201;
    public static int Select_TryHeroId;
    public static int GameCountVideo = 0;
    public const float HOME_DEF_Z_OFFSET = -43;
    public const float HOME_HERO_Z_OFFSET = -11;
    public static Vector3 homeBudingParticlePos = Vector3.zero;
    public const float HOME_CREATE_TERRAIN_OFFSET = 21;
    public static bool isHigthQuality;
    public static float hideTerrainObjectDistance;
    public static bool isHitLevel = true;
    /// <summary>
    /// The distance and fog values come in high and low quality pairs; the high quality fog end
    /// equals the high quality hide distance, both 192.
    /// </summary>
    public const float HIGH_QUALITY_GOLD_DISTANCE = 141;
    public const float HIGH_QUALITY_HIDE_DISTANCE = 192;
    public const float LOW_QUALITY_HIDE_DISTANCE = 96;
    public const float HIGH_QUALITY_FOG_START = 62.5f;
    public const float HIGH_QUALITY_FOG_END = 192;
    public const float LOW_QUALITY_FOG_START = 20;
    public const float LOW_QUALITY_FOG_END = 89;
    public static bool IsBGMOn;
    public static bool IsSoundOn;
    public static bool isPlayerShovel;
    public static bool isGameRelease = false;
    public static int Player_FeiFeiId = 2014;
    public static int Player_HaiDao = 2013;
    public static int Player_Konglong = 2012;
    public static bool isResultBackHome = false;
    public static bool isReleaseShowTerrains = false;
    public static bool isInTunnelLock = false;
    public static bool isHitEnemyLock = false;
    public static float carLightFlickerDistance = 64;
    public static float carLightFlickerCount = 4;
    public static float carLigthFlickerOffDelayTime = 0.2f;
    public static float carLigthFlickerOnDelayTime = 0.2f;
    public static bool isUseFixedUpdate = false;
    public static int resultPlayerId;
    public static int runRolePlayerId;
    public static int curRunRoleResultPlayerId;
    public static bool isLoaderFinish = false;
    /// <summary>
    /// Names the emission color property of Unity's Standard shader, so it only has an effect on
    /// materials whose shader declares that property.
    /// </summary>
    public const string MESH_RANDERER_COLOR_NAME = "_EmissionColor";
    public static bool isFirstInGame = true;
    /// <summary>
    /// 自动切换场景
    /// </summary>
    public static bool isAutoChangeNextHome = false;
    public static bool isAutoBacktoUpgrade = false;
    public static bool isReleaseGamePopGift = false;
    public static float HomeUpdateAllAniSpeed = 10;
    #region Notification通知
    /// <summary>
    /// These notification strings are static fields rather than consts, so they can be reassigned
    /// at runtime and are read at each use.
    /// </summary>
    public static string Notify_U_T_T = "type";
    public static string Notify_U_V_Quick = "quick";
    public static string Notify_U_V_Noraml = "noraml";
    public static string Notify_U_T_Last = "last";
    public static string Notify_U_V_YES = "yes";
    #endregion
}
