/*
 * Opens an egg by showing its model and rolling a list of awards from weighted tables in the
 * current egg's config. Each continue click reveals one award, which is granted and saved as it is
 * shown. InitOnAwake loads the config for FUIWindow_EggUIVO.CurrEggId if none is held yet and
 * builds the model. ReStart replays the drop animation and rerolls the list, which must happen
 * before PlayCoroutine because ShowIcon indexes the list. After the last award the popup closes
 * and posts egg_open_completed.
 */
using FairyGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FUIWindow_EggUI_OpenVO : FUIWindowBase
{
	private ParticleSystem[] _particles;
	private List<AwardInfoPO> AwardIdList;
	private EggAwardInfoPO po;
	private Animator animator;
	private GameObject controller;
	private GoWrapper wrapper;
	private int aIndex;

	protected game.UI_EggUI_Open _fui;

	public FUIWindow_EggUI_OpenVO()
	{
	}

	public override void InitOnAwake()
	{
		SingletonManagerBase<FUIEventManager>.GetInstance().AddCustomEvent(_fui.m_Btn_continue, new CustomEventDelegate(BackInterface), null);
		if (AwardIdList == null)
		{
			AwardIdList = new List<AwardInfoPO>();
		}
		if (po == null)
		{
			po = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<EggAwardInfoPO>(FUIWindow_EggUIVO.CurrEggId);
		}
		CreateEgg();
	}

	public override void ReAwake()
	{
	}

	/// <summary>
	/// Detaches the wrapper before handing the egg object back to ResPrefabManager.
	/// </summary>
	public override void DisposeWindow()
	{
		if (wrapper != null && wrapper.wrapTarget != null)
		{
			wrapper.wrapTarget = null;
		}
		SingletonManagerBase<ResPrefabManager>.GetInstance().Dispose(controller.gameObject);
		base.DisposeWindow();
	}

	public override void ReStart()
	{
		// Restarts the drop clip from time 0 on the default layer.
		animator.Play("down", -1, 0f);
		_fui.t_Ani_Entry.Play();
		AddNormalRandom();
	}

	public void CreateEgg()
	{
		// The particle systems are collected only on the first build and are reused afterward.
		controller = SingletonManagerBase<ResPrefabManager>.GetInstance().GetPrefab(po.eggModelResId).obj;
		controller.transform.position = new Vector3(0f, 0f, 50f);
		controller.transform.rotation = Quaternion.Euler(20f, 180f, 0f);
		animator = controller.GetComponentInChildren<Animator>();
		wrapper = new GoWrapper(controller.gameObject);
		_fui.m_baoxianxiang.SetNativeObject(wrapper);
		_fui.m_mask.visible = true;
		if (_particles == null)
		{
			_particles = controller.GetComponentsInChildren<ParticleSystem>();
		}
		_fui.t_Ani_Entry.Play();
	}

	private IEnumerator Play()
	{
		yield return new WaitForSeconds(1f);
		PlayNow();
	}

	/// <summary>
	/// Increments before comparing. With 3 awards, clicks one and two show the awards at index 1
	/// and 2, and click three reaches 3 and closes.
	/// </summary>
	private void BackInterface(FUIEventCallBack callBack)
	{
		aIndex++;
		if (aIndex == AwardIdList.Count)
		{
			SingletonManagerBase<FUIPopupManager>.GetInstance().ClosePopup(this);
			NotificationCenter.DefaultCenter().PostNotification("egg_open_completed");
		}
		else
		{
			PlayNow();
		}
	}

	public void PlayCoroutine()
	{
		aIndex = 0;
		// Scale zero keeps the award panel collapsed until the open transition plays.
		_fui.m_xiaotanchuang.scale = Vector2.zero;
		StartCoroutine(Play());
	}

	/// <summary>
	/// Plays every cached particle system and re-enables any emission module that is off.
	/// </summary>
	public void ConstomStartParticles()
	{
		if (_particles != null)
		{
			for (int i = 0; i < _particles.Length; i++)
			{
				ParticleSystem particleSystem = _particles[i];
				particleSystem.Play();
				ParticleSystem.EmissionModule emission = particleSystem.emission;
				if (!emission.enabled)
				{
					emission.enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// The mask shows while t_Open plays and is hidden in its completion callback.
	/// </summary>
	private void PlayNow()
	{
		_fui.m_mask.visible = true;
		animator.Play("gain", 0, 0f);
		ConstomStartParticles();
		_fui.t_Open.Play(delegate
		{
			_fui.m_mask.visible = false;
		});
		ShowIcon();
	}

	private IEnumerator PlayDelay()
	{
		yield return new WaitForSeconds(0.5f);
		_fui.m_mask.visible = false;
	}

	/// <summary>
	/// The upgrade badge and its icon show only when IsPlayerUpgrade is true. Award types 4 to 7
	/// get the second title, and the award is granted as soon as it is displayed.
	/// </summary>
	private void ShowIcon()
	{
		AwardInfoPO awardInfoPO = AwardIdList[aIndex];
		int value = awardInfoPO.value1;
		bool flag = SingletonManagerBase<PlayerManager>.GetInstance().IsPlayerUpgrade((Currency)awardInfoPO.value1);
		List<string> upgradeIconName = SingletonManagerBase<PlayerManager>.GetInstance().GetUpgradeIconName((Currency)awardInfoPO.value1);
		_fui.m_xiaotanchuang.m_levelUpdate.visible = flag;
		if (flag)
		{
			_fui.m_xiaotanchuang.m_com_icon.m_icon.icon = UIPackage.GetItemURL(upgradeIconName[0], upgradeIconName[1]);
		}
		CurrencyInfoPO currencyInfo = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<CurrencyInfoPO>(value);
		_fui.m_xiaotanchuang.m_icon_tubiao.icon = UIPackage.GetItemURL(currencyInfo.btnIconName[0], currencyInfo.btnIconName[1]);
		_fui.m_xiaotanchuang.m_Text_shuliang.text = awardInfoPO.value2.ToString();
		if (value != 4 && value != 5 && value != 6 && value != 7)
		{
			_fui.m_xiaotanchuang.m_title.text = "恭喜获得！";
		}
		else
		{
			_fui.m_xiaotanchuang.m_title.text = "现可升级！";
		}
		Gain();
		UnityEngine.Debug.Log($"type:{AwardIdList[aIndex].value1},num:{AwardIdList[aIndex].value2}");
	}

	private void Gain()
	{
		SingletonManagerBase<AwardManager>.GetInstance().Award(AwardIdList[aIndex]);
		SingletonManagerBase<UserDataManager>.GetInstance().SaveEgg();
	}

	/// <summary>
	/// One award is rolled from the diamond table, then prize awards are rolled until the stop rule
	/// in AddRandomItem holds.
	/// </summary>
	private void AddNormalRandom()
	{
		List<int> normalboxPrizeList = po.normalboxPrizeList;
		List<float> normalboxPrizeListProb = po.normalboxPrizeListProb;
		List<int> normalboxDiamondList = po.normalboxDiamondList;
		List<float> normalboxDiamondListProb = po.normalboxDiamondListProb;
		AwardIdList.Clear();
		AddRandomDiamond(RandomItem(normalboxDiamondList, normalboxDiamondListProb));
		AddRandomItem(RandomItem(normalboxPrizeList, normalboxPrizeListProb), normalboxPrizeList, normalboxPrizeListProb);
	}

	private int RandomItem(List<int> list, List<float> listp)
	{
		return list[Inder(listp)];
	}

	private void AddRandomDiamond(int awardId)
	{
		UnityEngine.Debug.Log("AddDiamond=>awardId:" + awardId);
		AwardInfoPO inf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
		// The list was just cleared, so this first award is always added.
		if (!AwardIdList.Exists((AwardInfoPO o) => o.value1 == inf.value1))
		{
			AwardIdList.Add(inf);
		}
	}

	private void AddRandomItem(int awardId, List<int> list, List<float> listp)
	{
		UnityEngine.Debug.Log("AddRandom=>awardId:" + awardId);
		// Stops at three entries, or when every type the list can roll is already held; the loop only logs them.
		if (AwardIdList.Count >= 3 || AllTypesHeld(list, listp))
		{
			for (int i = 0; i < AwardIdList.Count; i++)
			{
				UnityEngine.Debug.Log("result:" + AwardIdList[i].id);
			}
		}
		else
		{
			AwardInfoPO inf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(awardId);
			if (inf == null)
			{
				UnityEngine.Debug.Log("awardId:" + awardId + " is null");
				return;
			}
			if (!AwardIdList.Exists((AwardInfoPO o) => o.value1 == inf.value1))
			{
				AwardIdList.Add(inf);
			}
			// Recurses until three distinct types are collected or no new type can be rolled.
			AddRandomItem(RandomItem(list, listp), list, listp);
		}
	}

	private bool AllTypesHeld(List<int> list, List<float> listp)
	{
		for (int i = 0; i < list.Count; i++)
		{
			// Entries with zero weight are skipped because Inder can never pick them, and ids
			// without a prototype are ignored.
			if (i < listp.Count && listp[i] <= 0f)
			{
				continue;
			}
			AwardInfoPO inf = SingletonManagerBase<PropertyManager>.GetInstance().GetPrototypeValue<AwardInfoPO>(list[i]);
			if (inf != null && !AwardIdList.Exists((AwardInfoPO o) => o.value1 == inf.value1))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Picks an index with chance proportional to its weight. For weights [1, 3] the total is 4; a
	/// point of 2.5 is not below 1, so it drops to 1.5, which is below 3 and picks index 1. The
	/// final return covers a point equal to the total, which Random.Range can return.
	/// </summary>
	private int Inder(List<float> ProbabilityValue)
	{
		float total = 0f;
		for (int i = 0; i < ProbabilityValue.Count; i++)
		{
			total += ProbabilityValue[i];
		}
		float point = UnityEngine.Random.Range(0f, total);
		for (int j = 0; j < ProbabilityValue.Count; j++)
		{
			if (point < ProbabilityValue[j])
			{
				return j;
			}
			point -= ProbabilityValue[j];
		}
		return ProbabilityValue.Count - 1;
	}

	public static FUIWindowBase CreateWindow()
	{
		UIPackage.AddPackage("UI/game");
		game.UI_EggUI_Open uI_EggUI_Open = game.UI_EggUI_Open.CreateInstance();
		GRoot.inst.AddChild(uI_EggUI_Open);
		FUIWindow_EggUI_OpenVO fUIWindow_EggUI_OpenVO = uI_EggUI_Open.displayObject.gameObject.AddComponent<FUIWindow_EggUI_OpenVO>();
		fUIWindow_EggUI_OpenVO.SetWindow(uI_EggUI_Open);
		return fUIWindow_EggUI_OpenVO;
	}

	public override void SetWindow(GComponent window)
	{
		base.SetWindow(window);
		_fui = (game.UI_EggUI_Open)window;
	}
}
