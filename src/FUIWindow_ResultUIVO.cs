/*
 * Runs the end-of-run result screen: it counts up the score and gold, banks the run's gold with a
 * hero and pet multiplier, and routes the player home, to a rewarded video, to a gift popup or
 * into a new run. SetWindow binds _fui and runs Init once at creation. Each ReStart then starts
 * the CreatePlay coroutine, runs Init again and sends analytics. CreatePlay builds the hero model
 * into controller and wrapper, and DisposeWindow releases them. On iOS a scrolling "more games"
 * strip is filled from downloaded icons, which are cached in the static moreGameList so later
 * screens reuse them; itemCount and totalCount track the downloads still pending.
 */
using DG.Tweening;
using FairyGUI;
using game;
using @global;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_ResultUIVO : FUIWindowBase
{
    /// <summary>
    /// Pairs a downloaded icon texture with the store link that tapping it opens; GetTexture
    /// creates these and InitializeGameBox rebuilds the strip from them.
    /// </summary>
    public class GameItem
    {
        public string appstoreUrl;
        public NTexture texture;

        public GameItem(NTexture texture, string appstoreUrl)
        {
            this.texture = texture;
            this.appstoreUrl = appstoreUrl;
        }
    }

    /// <summary>
    /// Static, so it outlives this window. ReStart downloads icons only while it is empty, and
    /// later result screens rebuild from the cached entries.
    /// </summary>
    public static List<GameItem> moreGameList = new List<GameItem>();

    /// <summary>
    /// Created in CreateUIPlayer and handed back to PlayerManager in DisposeWindow; null before the
    /// first CreatePlay and after disposal.
    /// </summary>
    private UIPlayerController controller;

    /// <summary>
    /// Hosts the controller's GameObject inside the m_role FairyGUI slot.
    /// </summary>
    private GoWrapper wrapper;

    public FUIWindow_ResultUIVO()
    {
    }

    /// <summary>
    /// Binds the buttons once. Both the close button and the free button lead to GotoHome, so they
    /// behave the same.
    /// </summary>
    public override void InitOnAwake()
    {
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_guanbi, new CustomEventDelegate(GotoHome), null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_baoxianxiang, new CustomEventDelegate(OpenBaoxiang), null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_qianghua, new CustomEventDelegate(OpenQianghua), null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_jiayou, new CustomEventDelegate(Jiayou), null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_free, new CustomEventDelegate(GotoHome), null);
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_video, new CustomEventDelegate(GetGoldByVideo), null);
    }

    public override void ReAwake()
    {
    }

    /// <summary>
    /// Called from SetWindow right after _fui is assigned, so Init can already read the widgets.
    /// </summary>
    private void OnInitWindow()
    {
        Init();
    }

    private void Init()
    {
        // Resets the score widget to zero with the user's multiplier, so CreatePlay's tween counts
        // up from a blank value.
        _fui.m_defen.ShowTophyIcon(false);
        int scoreMul = SingletonManagerBase<UserDataManager>.GetInstance().GetUser().scoreMultiple;
        long curScore = 0;
        _fui.m_defen.SetScoreMultiple(scoreMul);
        _fui.m_defen.SetScore(curScore);

        _fui.m_shuliang_icon.m_Text.text = "+0";
        _fui.m_shuliang_icon_donghua_1.m_Score.text = "+" + SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold);
        // The pet line previews a fifth of the gold, truncated: 7 gold gives 1.4, shown as "+1".
        // ResetInfo overwrites it with locked text when there is no pet.
        _fui.m_shuliang_icon_donghua_2.m_Score.text = "+" + (int)(SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold) * 0.2f);

        // Default free-button position, used when the video button is visible.
        _fui.m_Btn_free.SetXY(275, 1040);

        _fui.m_ani_video.visible = false;
        // With no gold to multiply, or during the tutorial, the video button hides and the free
        // button moves up from y 1040 to 913 to take its place.
        if (SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold) == 0 || TeachManager.IsTeach())
        {
            _fui.m_Btn_video.visible = false;
            _fui.m_Btn_free.SetXY(275, 913);
        }
        Debug.Log("gold Mul num:" + Constant.GoldMul);
        // The preview matches the amount CreatePlay banks. For 100 gold with the hero and pet,
        // CoinMul is 2.2, so showGold is 220, and with GoldMul 3 the button reads "+660".
        int showGold = (int)(SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold) * CoinMul());
        _fui.m_Btn_video.m_con.m_title.text = "+" + (showGold * Constant.GoldMul) + "";
        _fui.m_Btn_video.m_con.m_icon2.visible = true;
        // Picks the x2, x3 or x5 badge to match GoldMul; any other value leaves the badge icon as
        // it was.
        switch (Constant.GoldMul)
        {
            case 2:
                _fui.m_Btn_video.m_con.m_icon2.icon = UIPackage.GetItemURL("game", "Img_js_x2");
                break;
            case 3:
                _fui.m_Btn_video.m_con.m_icon2.icon = UIPackage.GetItemURL("game", "Img_js_x3");
                break;
            case 5:
                _fui.m_Btn_video.m_con.m_icon2.icon = UIPackage.GetItemURL("game", "Img_js_x5");
                break;
        }

        ResetInfo();
    }

    private void ResetInfo()
    {
        // Gifts from both PlayerGiftManager lists decide which of the four libao transitions
        // plays.
        List<PlayerGiftInfoPO> list = new List<PlayerGiftInfoPO>();
        list.AddRange(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts());
        list.AddRange(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift1s());

        // Hero and gifts play t_libao4, hero alone t_libao2, gifts alone t_libao3 and neither
        // t_libao1. A hero bonus line is drawn in one color with stroke 1, a locked line in
        // another color with stroke 0.
        if (IsCoinMulHero())
        {
            if (list.Count > 0)
            {
                _fui.t_libao4.Play();
            }
            else
            {
                _fui.t_libao2.Play();
            }
            _fui.m_shuliang_icon_donghua_1.m_Title.color = new Color(0.9725490f, 0.8313726f, 0.3490196f);
            _fui.m_shuliang_icon_donghua_1.m_Score.color = new Color(0.9725490f, 0.8313726f, 0.3490196f);
            _fui.m_shuliang_icon_donghua_1.m_Title.stroke = 1;
            _fui.m_shuliang_icon_donghua_1.m_Score.stroke = 1;
        }
        else
        {
            if (list.Count > 0)
            {
                _fui.t_libao3.Play();
            }
            else
            {
                _fui.t_libao1.Play();
            }
            _fui.m_shuliang_icon_donghua_1.m_Title.color = new Color(0.4117647f, 0.6196079f, 0.7490196f);
            _fui.m_shuliang_icon_donghua_1.m_Score.color = new Color(0.4117647f, 0.6196079f, 0.7490196f);
            _fui.m_shuliang_icon_donghua_1.m_Title.stroke = 0;
            _fui.m_shuliang_icon_donghua_1.m_Score.stroke = 0;
            // Replaces the base-gold value Init wrote, so a locked hero line shows the locked text
            // instead of a number.
            _fui.m_shuliang_icon_donghua_1.m_Score.text = "未解锁";
        }
        _fui.m_shuliang_icon_donghua_2.m_Title.text = "宠物附加";
        if (HasPet())
        {
            _fui.m_shuliang_icon_donghua_2.m_Title.color = new Color(0.9725490f, 0.8313726f, 0.3490196f);
            _fui.m_shuliang_icon_donghua_2.m_Score.color = new Color(0.9725490f, 0.8313726f, 0.3490196f);
            _fui.m_shuliang_icon_donghua_2.m_Title.stroke = 1;
            _fui.m_shuliang_icon_donghua_2.m_Score.stroke = 1;
        }
        else
        {
            _fui.m_shuliang_icon_donghua_2.m_Title.color = new Color(0.4117647f, 0.6196079f, 0.7490196f);
            _fui.m_shuliang_icon_donghua_2.m_Score.color = new Color(0.4117647f, 0.6196079f, 0.7490196f);
            _fui.m_shuliang_icon_donghua_2.m_Title.stroke = 0;
            _fui.m_shuliang_icon_donghua_2.m_Score.stroke = 0;
            _fui.m_shuliang_icon_donghua_2.m_Score.text = "未解锁";
        }

        // The gift-button icon follows the same gift priority that Jiayou uses, so the picture
        // matches the popup it opens.
        _fui.m_Btn_jiayou.m_icon.icon = UIPackage.GetItemURL("game", GetHeroImg());
    }

    public void CreateUIPlayer()
    {
        // Builds the model for the run's result hero and starts its "hero_win" animation before
        // wrapping it for the UI.
        controller = SingletonManagerBase<PlayerManager>.GetInstance().UICreateDefPlayer(Constant.curRunRoleResultPlayerId);
        controller.SetAniActionName("hero_win", false);
        wrapper = new GoWrapper(controller.gameObject);
        _fui.m_renwu.m_role.SetNativeObject(wrapper);
    }

    private IEnumerator CreatePlay()
    {
        // Yielding a plain int waits one frame. Because this is the first statement, the Init that
        // ReStart calls right after StartCoroutine finishes before any tween starts.
        yield return 3;

        CreateUIPlayer();
        if (controller != null)
        {
            controller.SetAniActionName("hero_win", false);
        }
        // Every count tween here lasts 0.6 s with InQuad easing. The score tween runs from 0 to
        // CurGameScore, and the gold tweens only run when the run earned gold.
        float time = 0.6f;
        // 得分增加
        DOTween.To(() =>
        {
            return 0;
        }, r =>
        {
            _fui.m_defen.SetScore(r);
        }, SingletonManagerBase<GameManager>.GetInstance().CurGameScore, time).SetEase(Ease.InQuad);
        // 金币文字
        if (SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold) > 0)
        {
            // 金币（基础）
            if (IsCoinMulHero())
            {
                // 得到的金币
                DOTween.To(() =>
                {
                    // On the hero path the base count goes from 0 to G, then the hero line flashes
                    // after a 1.3 s wait.
                    return 0;
                }, r =>
                {
                    _fui.m_shuliang_icon.m_Text.text = "+" + BXStringUtil.ForamtMoneyInt(r);
                }, SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold), time).SetEase(Ease.InQuad);
                // 额外金币（英雄）
                yield return new WaitForSeconds(time + 0.7f);
                _fui.m_shuliang_icon_donghua_1.t_flash.Play();
                yield return new WaitForSeconds(1.6f);
                // The second hero-path count goes from G to 2G, for example 100 to 200. It starts
                // 2.9 s after the base count began: a 1.3 s wait, the flash, then 1.6 s.
                DOTween.To(() =>
                {
                    return SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold);
                }, r =>
                {
                    _fui.m_shuliang_icon.m_Text.text = "+" + BXStringUtil.ForamtMoneyInt(r);
                }, SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold) * 2, time).SetEase(Ease.InQuad);
                if (HasPet())
                {
                    // 额外金币（宠物）
                    yield return new WaitForSeconds(time + 0.7f);
                    _fui.m_shuliang_icon_donghua_2.t_flash.Play();
                    yield return new WaitForSeconds(1.6f);
                    // Starts another 2.9 s later and counts from 2G to (long)(G * 2.2f); for 100
                    // gold, 200 to 220.
                    DOTween.To(() =>
                    {
                        return SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold) * 2;
                    }, r =>
                    {
                        _fui.m_shuliang_icon.m_Text.text = "+" + BXStringUtil.ForamtMoneyInt(r);
                    }, (long)(SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold) * 2.2f), time).SetEase(Ease.InQuad);
                }
            }
            // 金币（基础）
            else
            {
                // Without the hero only the base count from 0 to G is animated; no bonus lines
                // flash.
                DOTween.To(() =>
                {
                    return 0;
                }, r =>
                {
                    _fui.m_shuliang_icon.m_Text.text = "+" + BXStringUtil.ForamtMoneyInt(r);
                }, SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold), time).SetEase(Ease.InQuad);
            }
        }
        // Because of the waits above, on the hero path this call and the banking below run about
        // 2.9 s after the base count starts, or 5.8 s with the pet, just as the last tween begins.
        RefreshBtnHint();
        yield return 3;
        // The same multiplier as Init's video button. On the coin-multiplier hero path the bonus
        // tweens wait out several seconds, but this line runs on the next frame, so the reward is
        // saved long before the label finishes counting.
        SingletonManagerBase<GameManager>.GetInstance().CopyGameCurrencyToUser(CoinMul());
        // Saves only after the multiplied gold has been copied to the user, so the saved result
        // includes it.
        SingletonManagerBase<UserDataManager>.GetInstance().SaveGameResult();
    }

    /// <summary>
    /// The run's coin multiplier: 1, plus 1 for a coin-multiplier hero, plus 0.2 with the pet.
    /// </summary>
    private float CoinMul()
    {
        float coinMul = 1;
        if (IsCoinMulHero())
        {
            coinMul += 1;
        }
        if (HasPet())
        {
            coinMul += 0.2f;
        }
        return coinMul;
    }

    private bool IsCoinMulHero()
    {
        // Looks up the result hero's prototype; a specialEffect of 1 marks the hero that doubles
        // gold.
        PlayerInfoPO playerInfoPO = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<PlayerInfoPO>(Constant.curRunRoleResultPlayerId);
        return playerInfoPO.specialEffect == 1;
    }

    private bool HasPet()
    {
        // Checks runRolePlayerId, while IsCoinMulHero checks curRunRoleResultPlayerId.
        return Constant.runRolePlayerId == 2006;
    }

    public override void ReStart()
    {
        // Started before Init, but CreatePlay yields a frame first, so Init still resets the
        // labels before any tween.
        StartCoroutine(CreatePlay());
        Init();
        SingletonManagerBase<TeachManager>.GetInstance().ReStartResultUI(this);
        AudioManager.PlaySound(SoundId.good_grades2, 0);
        AudioManager.PlayBGM(SoundId.home_bgm);

        // Analytics payload of the finished run: difficulty, score, terrain index and the three
        // run currencies, all as strings.
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("difficulty", "" + SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty);
        dictionary.Add("score", SingletonManagerBase<GameManager>.GetInstance().CurGameScore + "");
        dictionary.Add("count", SingletonManagerBase<TerrainManagerV3>.GetInstance().TIndex + "");
        dictionary.Add("gold", "" + SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold));
        dictionary.Add("diamond", "" + SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Diamond));
        dictionary.Add("firecracker", "" + SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Firecracker));

        // Reports the finished level under the id of the terrain's original home.
        BXStatisticsManage.Instance.FinishLevel(string.Concat(SingletonManagerBase<TerrainManagerV3>.GetInstance().OriginalHomeInf().id), dictionary);

        Global.StatisticsGoldNum((int)SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold));
        Global.StatisticsDiffWhenOver(Constant.Select_HomeId, SingletonManagerBase<TerrainManagerV3>.GetInstance().CurDifficulty);
        // These buttons and the more-games strip start hidden on every restart. Clearing the list
        // drops icons from the previous showing before they are re-added.
        _fui.m_Btn_qianghua.visible = false;
        _fui.m_Btn_baoxianxiang.visible = false;
        _fui.m_MoreGameList.RemoveChildren();
        _fui.m_MoreGame.visible = false;

        //IOS更多
        if (Global.IsIOSPlatform())
        {
            SingletonManagerBase<ADManager>.GetInstance().HideBanner();

            if (!Global.IsTestModel())
            {
                // Each showing starts the auto-scroll moving in the positive direction.
                isMoveLeft = true;
                if (moreGameList.Count == 0)
                {
                    // Counts the icons that have finished downloading. It also serves as each
                    // icon's event index and decides when scrolling starts.
                    itemCount = 0;
                    TeldanexManager.Instance.GetTeldanexGameBox(result =>
                    {
                        // Only a result of 1 reads the list. On any other result, or an empty
                        // list, the strip stays hidden.
                        if (result == 1)
                        {
                            List<TeldanexBoxList.TeldanexBoxListData> list = TeldanexManager.Instance.GetMoreGameList();
                            totalCount = list.Count;
                            if (totalCount > 0)
                            {
                                _fui.m_MoreGame.visible = true;
                                for (int i = 0; i < totalCount; i++)
                                {
                                    // Downloads run in parallel, so icons are added in completion
                                    // order rather than list order.
                                    StartCoroutine(GetTexture(list[i].iconUrl, list[i].jumpUrl));
                                }
                            }
                        }
                    });
                }
                else
                {
                    InitializeGameBox();
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the strip from cached textures without downloading. Each icon's event carries its
    /// store link as data, and the handler reads it back with ToString.
    /// </summary>
    private void InitializeGameBox()
    {
        _fui.m_MoreGame.visible = true;
        for (int i = 0; i < moreGameList.Count; i++)
        {
            UI_Game_icon gameItem = UI_Game_icon.CreateInstance();
            gameItem.m_icon.texture = moreGameList[i].texture;

            _fui.m_MoreGameList.AddChild(gameItem);
            SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(gameItem.m_icon, i, new CustomEventDelegate((FUIEventCallBack callback) =>
              {
                  string appstoreUrl = callback.data.ToString();
                  BXSDKManager.NotifySdkUnified("Review", "OpenAppStore", appstoreUrl);
                  TeldanexManager.Instance.OnJumpAppstore(appstoreUrl);
              }), moreGameList[i].appstoreUrl);
        }
        // Scrolling starts at once here, since every texture is already in hand.
        StartCoroutine(UpdateMoreGameListMove());
    }

    /// <summary>
    /// Downloads one icon, adds it to the strip and appends it to the static cache so the next
    /// result screen can skip the download.
    /// </summary>
    private IEnumerator GetTexture(string url, string appstoreUrl)
    {
        WWW www = new WWW(url);
        yield return www;
        NTexture texture = new NTexture(www.texture);
        UI_Game_icon gameItem = UI_Game_icon.CreateInstance();
        gameItem.m_icon.texture = texture;
        _fui.m_MoreGameList.AddChild(gameItem);
        moreGameList.Add(new GameItem(texture, appstoreUrl));
        // itemCount is read before the increment below, so icons get event indices 0, 1, 2 in the
        // order they finish.
        SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEventArray(gameItem.m_icon, itemCount, new CustomEventDelegate((FUIEventCallBack callback) =>
        {
            string temp = callback.data.ToString();
            BXSDKManager.NotifySdkUnified("Review", "OpenAppStore", temp);
            TeldanexManager.Instance.OnJumpAppstore(temp);
        }), appstoreUrl);
        itemCount++;
        // Only the last download to finish starts the scroll. With 4 icons it starts when
        // itemCount reaches 4.
        if (itemCount == totalCount)
        {
            StartCoroutine(UpdateMoreGameListMove());
        }
    }

    /// <summary>
    /// True moves the scroll position up by 0.32 each frame and false moves it down; the loop flips
    /// it at either end.
    /// </summary>
    private bool isMoveLeft = true;

    /// <summary>
    /// Loops every frame with no exit, shifting the strip by 0.32 so it bounces between the two
    /// ends.
    /// </summary>
    private IEnumerator UpdateMoreGameListMove()
    {
        while (true)
        {
            float posx = _fui.m_MoreGameList.scrollPane.posX;
            int dir = isMoveLeft ? 1 : -1;
            posx += 0.32f * dir;
            // Reverses once the position reaches content width minus view width, the farthest the
            // view can travel.
            if (posx >= _fui.m_MoreGameList.scrollPane.contentWidth - _fui.m_MoreGameList.width)
            {
                posx = _fui.m_MoreGameList.scrollPane.contentWidth;
                isMoveLeft = false;
            }
            else if (posx < 0)
            {
                posx = 0;
                isMoveLeft = true;
            }
            float targetx = posx;
            _fui.m_MoreGameList.scrollPane.SetPosX(targetx, false);
            yield return null;
        }
    }

    public override void DisposeWindow()
    {
        // Detaches the hero object from the wrapper before the controller is released, so the UI
        // no longer holds it.
        if (wrapper != null && wrapper.wrapTarget != null)
        {
            wrapper.wrapTarget = null;
        }
        if (controller != null)
        {
            // Hands the model back to PlayerManager and clears the field, so a second dispose
            // skips the release.
            SingletonManagerBase<PlayerManager>.GetInstance().UIPlayerRelease(controller);
            controller = null;
        }
        _fui.m_Btn_qianghua.HideSelect();
        _fui.m_Btn_baoxianxiang.HideSelect();
        base.DisposeWindow();
    }

    /// <summary>
    /// Sets hint dots from the synchronous Global checks first. Only a dot still off asks the ad
    /// manager, whose callback can turn it on later.
    /// </summary>
    private void RefreshBtnHint()
    {
        _fui.m_Btn_qianghua.m_hint.visible = Global.IsHomeUpgradeHint();
        _fui.m_Btn_baoxianxiang.m_hint.visible = Global.IsTreasureChestHint();

        if (!_fui.m_Btn_qianghua.m_hint.visible && !Global.IsHomeUpgradeMax())
        {
            // Skipped when home upgrades are maxed, so no ad-based upgrade hint appears then.
            SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.home_upgrade, delegate (bool isOpen)
            {
                _fui.m_Btn_qianghua.m_hint.visible = isOpen;
            });
        }
        if (!_fui.m_Btn_baoxianxiang.m_hint.visible)
        {
            List<Currency> list = SingletonManagerBase<UserDataManager>.GetInstance().GetEggList();
            if (list.Count > 0)
            {
                // Asks for the free-egg ad only when the user has at least one egg to open.
                SingletonManagerBase<ADManager>.GetInstance().IsAwardADReady(ADManager.ADID.free_open_egg, delegate (bool result)
                {
                    _fui.m_Btn_baoxianxiang.m_hint.visible = result;
                });
            }
        }
        // Called after the visibility changes; the two ad callbacks may still change the dots
        // afterwards.
        _fui.m_Btn_qianghua.SetHitAction();
        _fui.m_Btn_baoxianxiang.SetHitAction();
    }

    /// <summary>
    /// Counts the gold label from G to 2G over 0.6 s and adds G straight to the user's gold. For
    /// 100 gold the label goes from 100 to 200 and the user gains 100, with no hero or pet
    /// multiplier.
    /// </summary>
    private void DoubleGold()
    {
        if (controller != null)
        {
            controller.SetAniActionName("hero_win", false);
        }
        float time = 0.6f;
        long curGold = SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold);
        long resultGold = curGold * 2;

        DOTween.To(() => curGold, r => { _fui.m_shuliang_icon.m_Text.text = "+" + BXStringUtil.ForamtMoneyInt(r); }, resultGold, time).SetEase(Ease.InQuad);

        // Saves currency only, not the full game result, and hides the button so the doubling
        // can't be claimed twice.
        SingletonManagerBase<UserDataManager>.GetInstance().AddCurrency(Currency.Gold, curGold, false);
        SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveCurrency();
        _fui.m_Btn_jiayou.visible = false;
    }

    /// <summary>
    /// Plays the gold-collect animation, placed by the video-reward slot or the free slot, then
    /// after one second either banks the video reward or cycles GoldMul and goes home.
    /// </summary>
    private IEnumerator PlayGetGoldAni(bool isVideo)
    {
        _fui.m_ani_video.visible = true;
        if (isVideo)
        {
            _fui.m_ani_video.SetXY(182, 751);
        }
        else
        {
            _fui.m_ani_video.SetXY(182, 460);
        }
        long curGold = SingletonManagerBase<GameManager>.GetInstance().GetGameCurrency(Currency.Gold);
        // The fly animation plays only when the run earned gold, but the one-second wait always
        // happens.
        if (curGold > 0)
        {
            _fui.m_ani_video.t_ani.Play();
        }

        yield return new WaitForSeconds(1);
        // Clears the input mask that GetGoldByVideo set when the ad closed.
        _fui.m_mask.visible = false;

        if (isVideo)
        {
            // CreatePlay has already credited the run gold once with the hero and pet multiplier,
            // so only GoldMul - 1 extra multiplied copies are added here to reach GoldMul times in total.
            SingletonManagerBase<GameManager>.GetInstance().CopyGameCurrencyToUser((Constant.GoldMul - 1) * CoinMul());
            SingletonManagerBase<UserDataManager>.GetInstance().SaveGameResult();
            // Leaves through GotoHome. On non-iOS platforms that starts this coroutine again with
            // false, which cycles GoldMul before going home.
            GotoHome(null);

            Global.trialherosumovie();
        }
        else
        {
            // Cycles the next offer 2 → 3 → 5 → 2, so the next result screen shows a different
            // multiplier; any other value stays as it is.
            switch (Constant.GoldMul)
            {
                case 2:
                    Constant.GoldMul = 3;
                    break;
                case 3:
                    Constant.GoldMul = 5;
                    break;
                case 5:
                    Constant.GoldMul = 2;
                    break;
            }
            Global.SelectTryPlayer();
            GameManager.ResultToHome();
        }
    }

    /// <summary>
    /// Plays the rewarded ad; its callback masks input before acting on the result.
    /// </summary>
    private void GetGoldByVideo(FUIEventCallBack callBack)
    {
        SingletonManagerBase<ADManager>.GetInstance().PlayAwardVideo(ADManager.ADID.getGold_Result_video, delegate (int type, string desc)
        {
            _fui.m_mask.visible = true;
            Global.doublegoldclickmovie1();
            // Type 1 starts the reward coroutine on CoroutineManger instead of on this component.
            // Type 0 clears the mask and shows a popup whose retry calls this method again.
            if (type == 1)
            {
                SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(PlayGetGoldAni(true));
            }
            else if (type == 0)
            {
                _fui.m_mask.visible = false;
                Global.GoOnVideoPopupBox(desc, delegate
                {
                    GetGoldByVideo(null);
                });
                Global.doublegolddemovie1();
            }
        });
    }

    private void GetGoldFree(FUIEventCallBack callBack)
    {
    }

    /// <summary>
    /// Refills a hero's trials once its stamp has passed: the count becomes 9 and the stamp moves
    /// one day (86400000 ms) past now.
    /// </summary>
    private void CheckResetTryCount(int playerId)
    {
        SPlayer splayer = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerId);
        if (splayer.tryStemp - BXDateUtil.CurrentUnixMs() < 0)
        {
            splayer.tryCount = 9;
            splayer.tryStemp = BXDateUtil.CurrentUnixMs() + 86400000L;
            SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();
        }
    }

    /// <summary>
    /// Picks a random hero that can be offered as a trial, or returns -1 when none qualifies. As a
    /// side effect it refreshes every hero's trial count first.
    /// </summary>
    public int GetRunGiftAndNoTryRoleId()
    {
        List<PlayerInfoPO> list = new List<PlayerInfoPO>();
        for (int i = 0; i < SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf.Count; i++)
        {
            PlayerInfoPO playerInfo = SingletonManagerBase<PlayerManager>.GetInstance().AllPlayerInf[i];
            // Runs for every hero, even those filtered out below, so their expired trial stamps
            // get reset and saved.
            CheckResetTryCount(playerInfo.id);
            if (playerInfo.giftId != 0 && playerInfo.enable == 1 && playerInfo.id != 2006)
            {
                SPlayer playerSaveDate = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(playerInfo.id);
                long tickTime = Global.getPlayerDemoTimeSecondInfo(playerInfo.id);
                // The hero must still be locked, have trials left, have no running demo timer and
                // pass Global.CanTryPlayer.
                if (playerSaveDate.isLock && playerSaveDate.tryCount > 0 && tickTime == 0 && Global.CanTryPlayer(playerSaveDate.id))
                {
                    list.Add(playerInfo);
                }
            }
        }
        if (list.Count == 0)
        {
            return -1;
        }
        // Each candidate is equally likely; for 3 candidates, Range(0, 3) returns 0, 1 or 2.
        int index = UnityEngine.Random.Range(0, list.Count);
        return list[index].id;
    }

    /// <summary>
    /// The back key goes only to the global handler, which asks whether to quit (Global.CallCustomEvent):
    /// the result has no screen before it to go back to.
    /// </summary>
    protected override void PressBLogic()
    {
        if (_globalPressB != null)
        {
            _globalPressB();
        }
    }

    /// <summary>
    /// Does nothing unless isReleaseShowTerrains is set. On iOS it may offer a trial hero before
    /// going home; elsewhere it runs PlayGetGoldAni(false).
    /// </summary>
    private void GotoHome(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            Constant.isResultBackHome = true;
            if (Global.IsIOSPlatform())
            {
                SPlayer playerData = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(Constant.Select_HeroId);
                // A still-locked selected hero is swapped back to the default hero and saved
                // before going home, with no trial offer.
                if (!playerData.isLock)
                {
                    if (!TeachManager.IsTeach())
                    {
                        // Outside the tutorial, a qualifying hero opens the gift popup in trial
                        // mode; with none, the player goes straight home.
                        int lockId = GetRunGiftAndNoTryRoleId();
                        if (lockId != -1)
                        {
                            FUIWindow_haohualibaoVO fUIWindow_haohualibaoVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                            fUIWindow_haohualibaoVO.InitWithOneAndTry(lockId);
                            // Declining records that the gift was shown in the result UI and goes
                            // home without a trial.
                            fUIWindow_haohualibaoVO.FailHandler = delegate
                            {
                                Constant.IsTryPlayerInResultUI = false;
                                Constant.IsShwoHeroGiftInResultUI = true;
                                GameManager.ResultToHome();
                            };
                            // Accepting makes the trial hero the selected, result and saved hero,
                            // spends one trial and saves, then starts a new run after 0.5 s
                            // through delayRun.
                            fUIWindow_haohualibaoVO.SuccessHandler = delegate
                            {
                                Constant.IsTryPlayerInResultUI = true;
                                Constant.Select_HeroId = lockId;
                                Constant.ResultUITryHeroId = lockId;

                                SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId = Constant.resultPlayerId = Constant.Select_HeroId;
                                SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();

                                SingletonManagerBase<HomeManager>.GetInstance().ChangeRole(Constant.Select_HeroId);

                                playerData = SingletonManagerBase<UserDataManager>.GetInstance().GetPlayer(Constant.Select_HeroId);
                                --playerData.tryCount;

                                Global.SetPlayerTryState(Constant.Select_HeroId, 3, 3);
                                SingletonManagerBase<UserDataManager>.GetInstance().SoleSavePlayer();
                                SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(delayRun());
                            };
                        }
                        else
                        {
                            GameManager.ResultToHome();
                        }
                    }
                    else
                    {
                        GameManager.ResultToHome();
                    }
                }
                else
                {
                    SingletonManagerBase<HomeManager>.GetInstance().ChangeRole(Constant.DefaultSelectHeroId);
                    SingletonManagerBase<UserDataManager>.GetInstance().GetUser().selectHeroId = Constant.DefaultSelectHeroId;
                    SingletonManagerBase<UserDataManager>.GetInstance().SoleSaveUser();
                    GameManager.ResultToHome();
                }
            }
            else if (Global.IsAndroidPlatform())// android
            {
                // Android and any other platform take the same path: the free-collect animation,
                // then home.
                SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(PlayGetGoldAni(false));
            }
            else
            {
                SingletonManagerBase<CoroutineManger>.GetInstance().StartCoroutine(PlayGetGoldAni(false));
            }
        }
    }

    /// <summary>
    /// Waits 0.5 s on CoroutineManger before restarting the run.
    /// </summary>
    private IEnumerator delayRun()
    {
        yield return new WaitForSeconds(0.5f);
        ResetRunGame(null);
    }

    /// <summary>
    /// Closes the Result interface before starting a game on the user's default home.
    /// </summary>
    private void ResetRunGame(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            FUIManager.Instance.DisposeInterface(FUIInterfaceId.Result);
            int defHomeId = SingletonManagerBase<UserDataManager>.GetInstance().DefHomeId;
            GameManager.MenuToGame(defHomeId);
        }
    }

    /// <summary>
    /// Both navigation buttons act only when isReleaseShowTerrains is set.
    /// </summary>
    private void OpenBaoxiang(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            GameManager.ResultToTreasureChest();
        }
    }

    private void OpenQianghua(FUIEventCallBack callBack)
    {
        if (Constant.isReleaseShowTerrains)
        {
            GameManager.ResultToHomeUpgrade();
        }
    }

    /// <summary>
    /// With showGiftCount 0 regular gifts come first, otherwise the gift1 offer does. A regular
    /// gift shows image 3 for player 2012 and image 2 for any other player; when no gift shows,
    /// image 3 is returned.
    /// </summary>
    private string GetHeroImg()
    {
        if (FUIWindow_HomeUIVO.showGiftCount == 0)// 显示礼包
        {
            if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift())
            {
                List<PlayerGiftInfoPO> _giftInfos = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts();
                int playerId = -1;
                // An out-of-range showGiftIndex falls back to 0; with 3 gifts, index 3 reads gift
                // 0.
                int index = FUIWindow_HomeUIVO.showGiftIndex >= _giftInfos.Count ? 0 : FUIWindow_HomeUIVO.showGiftIndex;
                playerId = _giftInfos[index].playerId;
                if (playerId == 2012)
                {
                    return "Img_juesej_3";
                }
                else
                {
                    return "Img_juesej_2";
                }
            }
            else if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift1())
            {
                return "Img_juesej_1";
            }
        }
        else// 显示限时
        {
            if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift1())
            {
                return "Img_juesej_1";
            }
            else if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift())
            {
                List<PlayerGiftInfoPO> _giftInfos = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts();
                int playerId = -1;
                int index = FUIWindow_HomeUIVO.showGiftIndex >= _giftInfos.Count ? 0 : FUIWindow_HomeUIVO.showGiftIndex;
                playerId = _giftInfos[index].playerId;
                if (playerId == 2012)
                {
                    return "Img_juesej_3";
                }
                else
                {
                    return "Img_juesej_2";
                }
            }
        }
        return "Img_juesej_3";
    }

    /// <summary>
    /// Opens the gift popup chosen by the same priority as GetHeroImg. Each success handler
    /// advances the rotation and calls ResetInfo to refresh the icon and animations.
    /// </summary>
    private void Jiayou(FUIEventCallBack callBack)
    {
        Global.settlementuisum();
        if (FUIWindow_HomeUIVO.showGiftCount == 0)// 显示礼包
        {
            if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift())
            {
                List<PlayerGiftInfoPO> _giftInfos = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts();
                FUIWindow_haohualibaoVO fUIWindow_haohualibaoVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                int playerId = -1;
                int index = FUIWindow_HomeUIVO.showGiftIndex >= _giftInfos.Count ? 0 : FUIWindow_HomeUIVO.showGiftIndex;
                playerId = _giftInfos[index].playerId;
                fUIWindow_haohualibaoVO.Initialize2(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts(), playerId);
                // Buying moves to the next regular gift. Past the last one, the index wraps to 0
                // and showGiftCount becomes 1, so gift1 is offered first next time.
                fUIWindow_haohualibaoVO.SuccessHandler = delegate
                {
                    FUIWindow_HomeUIVO.showGiftIndex++;
                    if (FUIWindow_HomeUIVO.showGiftIndex >= _giftInfos.Count)
                    {
                        FUIWindow_HomeUIVO.showGiftIndex = 0;
                        FUIWindow_HomeUIVO.showGiftCount = 1;
                    }
                    ResetInfo();
                };
            }
            else if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift1())
            {
                List<PlayerGiftInfoPO> gift1Info = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift1s();

                FUIWindow_haohualibaoVO fUIWindow_haohualibaoVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                fUIWindow_haohualibaoVO.Initialize(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift1s(), -1);
                // Buying the gift1 offer sets showGiftCount back to 0, so regular gifts lead
                // again.
                fUIWindow_haohualibaoVO.SuccessHandler = delegate
                {
                    FUIWindow_HomeUIVO.showGiftCount = 0;
                    ResetInfo();
                };
            }
        }
        else// 显示限时
        {
            if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift1())
            {
                List<PlayerGiftInfoPO> gift1Info = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift1s();
                FUIWindow_haohualibaoVO fUIWindow_haohualibaoVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                fUIWindow_haohualibaoVO.Initialize(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGift1s(), -1);
                fUIWindow_haohualibaoVO.SuccessHandler = delegate
                {
                    FUIWindow_HomeUIVO.showGiftCount = 0;
                    ResetInfo();
                };
            }
            else if (SingletonManagerBase<PlayerGiftManager>.GetInstance().IsShowBuyGift())
            {
                List<PlayerGiftInfoPO> _giftInfos = SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts();
                FUIWindow_haohualibaoVO fUIWindow_haohualibaoVO = SingletonManagerBase<FUIPopupManager>.GetInstance().ShowPopup(FUIWindowId.haohualibao) as FUIWindow_haohualibaoVO;
                int playerId = -1;
                int index = FUIWindow_HomeUIVO.showGiftIndex >= _giftInfos.Count ? 0 : FUIWindow_HomeUIVO.showGiftIndex;
                playerId = _giftInfos[index].playerId;
                fUIWindow_haohualibaoVO.Initialize2(SingletonManagerBase<PlayerGiftManager>.GetInstance().GetGifts(), playerId);
                fUIWindow_haohualibaoVO.SuccessHandler = delegate
                {
                    FUIWindow_HomeUIVO.showGiftIndex++;
                    if (FUIWindow_HomeUIVO.showGiftIndex >= _giftInfos.Count)
                    {
                        FUIWindow_HomeUIVO.showGiftIndex = 0;
                        FUIWindow_HomeUIVO.showGiftCount = 1;
                    }
                    ResetInfo();
                };
            }
        }
        // Resets after the popup opens, whichever branch ran or none.
        GameManager.inGameCount = 0;
    }

    /// <summary>
    /// Adds the "UI/game" package, puts a new result component under GRoot and attaches this
    /// behaviour to its GameObject. SetWindow then binds it and runs Init once.
    /// </summary>
    public static FUIWindowBase CreateWindow()
    {
        UIPackage.AddPackage("UI/game");
        UI_ResultUI window = UI_ResultUI.CreateInstance();
        GRoot.inst.AddChild(window);
        FUIWindow_ResultUIVO fUIWindow_ResultUIVO = window.displayObject.gameObject.AddComponent<FUIWindow_ResultUIVO>();
        fUIWindow_ResultUIVO.SetWindow(window);
        return fUIWindow_ResultUIVO;
    }

    /// <summary>
    /// The cast to UI_ResultUI has to come before OnInitWindow, because Init reads the widgets
    /// through _fui.
    /// </summary>
    public override void SetWindow(GComponent window)
    {
        base.SetWindow(window);
        _fui = (UI_ResultUI)window;
        OnInitWindow();
    }

    /// <summary>
    /// Typed view of the window that every method uses; set only in SetWindow.
    /// </summary>
    protected UI_ResultUI _fui;
    /// <summary>
    /// Downloads finished during the current fetch; reset to 0 each time ReStart starts a new
    /// download batch.
    /// </summary>
    private int itemCount;
    /// <summary>
    /// Number of icons the server listed; GetTexture starts scrolling when itemCount reaches it.
    /// </summary>
    private int totalCount;

    private static CustomEventDelegate eventDelegate;
    private static System.Action action;
}
