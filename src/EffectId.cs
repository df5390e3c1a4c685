/// <summary>
/// Effect ids; each value is the id of its EffectInfoPO row.
/// </summary>
public enum EffectId
{
    hero_cjb = 1,
    splash = 2,
    hero_Parachute = 3,
    hero_Football = 4,
    goal_destroy_effect = 5,
    chanqiu_effect = 6,
    scene_open = 7,
    hero_unlock_effect = 8,
    ui_spark = 9,
    UI_eag1 = 10,
    UI_chidaoju = 11,
    UI_surprise = 12,
    ui_build = 13,
    UI_gaofen = 14,
    UI_defen1_1 = 15,
    UI_defen1_2 = 16,
}
