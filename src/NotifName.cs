/// <summary>
/// Collects notification name strings in one place, with short comments marking related groups;
/// some values are abbreviations and others repeat the constant's name. As consts, their values are
/// compiled into each caller, and since matching is by exact text, each value must stay distinct
/// from the others.
/// </summary>
public class NotifName
{
    public const string EGG_OPEN_COMPLETED = "egg_open_completed";
    public const string GAME_CTRL_MOVE_LR = "g_c_m_lr";
    public const string GAME_UI_RUN_T_INDEX = "g_u_r_t_index";
    public const string GAME_UI_BUFFER_DOUBLE_SCORE = "g_u_b_d_s";
    public const string UI_LOADING_PROGRESS = "ui_l_progress";
    public const string UI_REFRESH_CURRENCY = "ui_refresh_currency";
    public const string UI_GAME_FLASH_WHITE = "u_g_f_white";
    public const string UI_GAME_CLEAR_TO_BLACK = "u_g_f_black";
    public const string UI_GAME_BLACK_TO_CLEAR = "u_g_f_clear";
    public const string GAME_UI_ADD_GOLD = "g_u_add_g";
    public const string HOME_UPGRADE_TYPE = "h_upg_type";
    public const string UI_ADD_BUFFER = "ui_add_buffer";
    public const string UI_REMOVE_BUFFER = "ui_remove_buffer";
    public const string AUDIO_UPDATE_OFF = "audio_update_off";
    //磁铁之子特效
    public const string GAME_PROP_MAGNET_CHILD_EFFECT = "g_p_m_c_e";
    ///游戏事件中添加对应货币
    public const string UI_GAME_ADD_EVENT_CURRENCY = "u_g_event_add_cur";
    public const string UI_GAME_TASKUPDATE = "u_g_t_update";
    public const string UI_REFRESH_TASK = "ui_refresh_task";
    public const string ANI_StartGameAnimationOver = "StartGameAnimationOver";
    public const string ANI_PlayCarDestroy = "PlayCarDestroy";
    public const string UI_TEACH_GAME = "u_teach_g";
    public const string GAME_TUNNEL_BACKGROUND_MOVE = "g_tunnle_b_m";
    public const string GAME_TUNNEL_BACKGROUND_SETPOSTION = "g_tunnel_b_m_set";
    public const string UI_HOME_REFRESHBTN = "u_home_refreshbtn";
    public const string DATA_BFU_WWWDATA = "bfu_wwwdata";
    //宝箱通知
    public const string onMotor = "onMotor";
    public const string onOpenEgg = "onOpenEgg";
    public const string onOpenup = "onOpenup";
    public const string immshow = "immshow";
    public const string baoXiangVisiable = "baoXiangVisiable";
    public const string PetBehaviour = "PetBehaviour";
    public const string change_sky_level = "change_sky_level";
}
