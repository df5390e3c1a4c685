using FairyGUI;
using UnityEngine;
using game;

namespace game
{
    /// <summary>
    /// Holds no state and only groups the static registration calls, so BindAll can be called
    /// without creating an instance.
    /// </summary>
    public class gameBinder
    {
        public gameBinder()
        {
        }
        
        /// <summary>
        /// Each call writes one URL-to-type entry into UIObjectFactory's extension table, and
        /// nothing is created here; an entry takes effect the next time a matching item is built.
        /// Calling BindAll again just writes the same pairs again.
        /// </summary>
        public static void BindAll()
        {
            // The factory is handed only a Type, so it builds the class without arguments; that is
            // why each generated class keeps an empty public constructor, and a class without one
            // could not be built for its item.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjf6i88", typeof(UI_juesekubao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps82jun9", typeof(UI_Bulidguanggao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkppulve8", typeof(UI_jspfItem));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjtsa5m", typeof(UI_goumaitanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpk4t1i3", typeof(UI_ahulibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpera36s", typeof(UI_Juesegoumai));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpbvqq3c", typeof(UI_shuliang_tubiao));
            // The URL has to be the item's exact address in the published package. If it is
            // mistyped, the item still loads, but as a plain component, and the typed casts
            // written against this class then throw at the first CreateInstance or parent build.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dgulk", typeof(UI_Com_plane_3));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpk4t1ic", typeof(UI_Com_shuxing_2));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjtsa5k", typeof(UI_GouMai));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpscvo9y", typeof(UI_goumai1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpphjo89", typeof(UI_EggUI_Open));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeegr7l", typeof(UI_ShiJian1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpscvo9z", typeof(UI_RewardTips));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpm3mvf5", typeof(UI_Jianzhushengji));
            // UI_zanting.CreateInstance depends on this entry. The string is identical to
            // UI_zanting.URL, so UIPackage.CreateObject("game", "zanting") returns a UI_zanting;
            // if only one of the two copies is changed, that cast throws InvalidCastException.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpo98v69", typeof(UI_zanting));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qo", typeof(UI_ResultUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps82jumm", typeof(UI_AnimButtonGift));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp8mzpa0", typeof(UI_AnimButtonCache));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpera36r", typeof(UI_goumaijuese));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq939", typeof(UI_BJ_xuanxiang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp7qc1ga", typeof(UI_Com_help));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpocfr5h", typeof(UI_ShiJian));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpubfd8a", typeof(UI_haohualibaoCom));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpw5nnii", typeof(UI_AhuGift));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpvzdsf8", typeof(UI_NotUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkppu0pa0", typeof(UI_WaitUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkqlt68", typeof(UI_tanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpyw87cp", typeof(UI_Lock_jianzhu));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qm", typeof(UI_GamePauseUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq935", typeof(UI_jueSeShengjiu));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkqlt66", typeof(UI_Bangzhuxinxi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeq7o5g", typeof(UI_meirirenwu_tian));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dgulu", typeof(UI_Button_dianjitiaoguo));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjtsa5o", typeof(UI_goumaitanchuang_shiyong));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoqdia2", typeof(UI_IPhoneXBlackBar));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps82junb", typeof(UI_Mianfeijianzao));
            // Related variants such as the plane and jianzhujiesuo classes each get their own URL.
            // A class is used only for the item it is paired with here, never for a sibling item
            // with a similar name.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpd9yc65", typeof(UI_Player3DCom));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpty2xbe", typeof(UI_mianfeitujian));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpv22wa1", typeof(UI_Egg_Down_Panel));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpig23fd", typeof(UI_qianghuashengji_zhanshi1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoqdia3", typeof(UI_GameRefocusUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpls6xim", typeof(UI_Com_jianzhujiesuo_small_2));
            // Bindings also reach nested items. A parent's ConstructFromXML cast such as
            // UI_zanting's (UI_Btn_HS_DAN_2)GetChildAt(2) succeeds only if the child's item is
            // bound to that class too, so removing a line here can break a different class's
            // construction.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprll40", typeof(UI_GameUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp7qc1gg", typeof(UI_Com_help_time));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpfbzi31", typeof(UI_Btn_zuoyuu));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpyw87dp", typeof(UI_Jiesuojianzhu));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi73", typeof(UI_Lock_building));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq933", typeof(UI_JueSeShengJi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpyw87dq", typeof(UI_XiaolibaoUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeq7o5e", typeof(UI_MeiRiRenWu));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpqynp6l", typeof(UI_GameExitUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dgulz", typeof(UI_AirplaneUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoqdia5", typeof(UI_refocus_dialog));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkplolba6", typeof(UI_IPhoneXMask));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp7qc1gh", typeof(UI_mianfeilibaoCom_));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpig23ff", typeof(UI_qianghuashengji_zhanshi12));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpfphzdr", typeof(UI_buyHomeUpgradeMax));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dguly", typeof(UI_airplane));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeju962", typeof(UI_shuxing1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp5bfw64", typeof(UI_xiaotanchuang));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeq7o5c", typeof(UI_JiangLi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjdy6dr", typeof(UI_motorItem));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpturz6k", typeof(UI_GameUICreateBaoxianxiang_icon));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpls6xip", typeof(UI_Com_jianzhujiesuo_2));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwhg7v", typeof(UI_shuoming));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpq9x2unf", typeof(UI_mianfeilibaoCom));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxau1ds", typeof(UI_NewitemsUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dgulv", typeof(UI_Btn_chioce));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwhg7v", typeof(UI_shuoming));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpvjvpan", typeof(UI_UIUnLockRoleEffect));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi70", typeof(UI_Lock_build));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpfm5c6j", typeof(UI_daoju1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpyw87cz", typeof(UI_ProgressBar2));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpo82nap", typeof(UI_FootballReward));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpw9mh5a", typeof(UI_Btn_xiaohao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxau1du", typeof(UI_xinwupin));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpfm5c6i", typeof(UI_daoju));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpeju961", typeof(UI_ProgressBar1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpsyhafv", typeof(UI_shuliang_tubiao_1));
            // Every entry binds an item of this one package. Classes in the global namespace, such
            // as the button types cast to in UI_zanting, are not registered in this list.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps6d92", typeof(UI_HomeUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65w", typeof(UI_RenWu_3));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi6z", typeof(UI_Gamechengzhanglibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjf6i7x", typeof(UI_jueselibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65v", typeof(UI_RenWu_2));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkppulvdv", typeof(UI_jianzhumanji));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkppulvdx", typeof(UI_Gamejuesejiesuo));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkptwvi6x", typeof(UI_chengzhangli));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qq", typeof(UI_GameSettingUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65u", typeof(UI_RenWu_1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx59", typeof(UI_anniu_WZ_TB));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkppulvdy", typeof(UI_EggUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpyw87cw", typeof(UI_Com_jianzhujiesuo_1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpyw87d4", typeof(UI_Com_jianzhujiesuo_small_1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65t", typeof(UI_KanShiPin));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx3j", typeof(UI_TreasureChest));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpmbzvumc", typeof(UI_Kanguanggao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprhtouk5", typeof(UI_Com_jianzhujiesuo_small_3));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprhtouk6", typeof(UI_Com_jianzhujiesuo_3));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpnz43ai", typeof(UI_duimianma));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qh", typeof(UI_CoverUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65s", typeof(UI_jiujiuwo));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9ql", typeof(UI_TreasureChest_dakai));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qk", typeof(UI_HomeUpgrade));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpmbzvumd", typeof(UI_Jixuguankan_1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qp", typeof(UI_HelpMeUI));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpty2xbp", typeof(UI_Mianfeituijian));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpxzq937", typeof(UI_jindutiao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpmbzvumb", typeof(UI_Jixuguankan));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkphhsubq", typeof(UI_mianfeimotuo));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpnz43ak", typeof(UI_CodeUI));
            // Registration does not check the type against the item. A class whose
            // ConstructFromXML expects a different child layout than the item it is paired with
            // fails only when that item is first built, not here.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpw1o82r", typeof(UI_Btn_zanting));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dgulf", typeof(UI_Com_plane));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkps0l65r", typeof(UI_SheZhi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpl78l6e", typeof(UI_SelectPlayer3DCom));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp9d9qi", typeof(UI_Loading));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkczr9u", typeof(UI_Tishiwenzi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkplcjwg0", typeof(UI_Com_shuxing));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpyw87d8", typeof(UI_xiaolibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp95y66d", typeof(UI_anniu_BUY_JG_WZ_TB));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkph1uo5p", typeof(UI_Baoxianxiang_icon));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dgulh", typeof(UI_Com_plane_1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpoke7ad", typeof(UI_RoleLiBao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkphhsubs", typeof(UI_Gamemoto));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpkczr9t", typeof(UI_tishi));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpjf6i87", typeof(UI_haohualibao));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpk4t1ib", typeof(UI_Com_shuxing_1));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkp95y66c", typeof(UI_Btn_buyJinGui));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx57", typeof(UI_Btn_dakai));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpsu9hujm", typeof(UI_homeUpgradeList));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpn4dgulj", typeof(UI_Com_plane_2));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkpnzgu6t", typeof(UI_Gamestart_list));
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx3e", typeof(UI_qianghuashengji));
            // Adding a new generated class means adding its URL-to-type pair here and calling
            // BindAll before that item is first created; items created before the pair exists stay
            // plain GComponent objects.
            UIObjectFactory.SetPackageItemExtension("ui://8y1sjbkprylx3d", typeof(UI_gaofen));
        }
    }
}
