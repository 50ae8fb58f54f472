using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The game master: gold and diamonds, fever, day and night, game timers, end of game.
public class GM : MonoBehaviour
{
	public bool _dailyChk;					// night time (customers come slower)
	public bool _feverStartChk;				// fever running
	public bool _feverTimeChk;				// fever requested
	public int _feverCostRate;				// sale multiplier during fever
	public float _challengeModeTimer;		// special guest challenge time
	public bool _specialGuestPopupChk;
	public float _specialGuestPopupTimer;
	public bool _bankurupcySelectTimerChk;	// bankruptcy choice countdown running
	public float _bankurupcySelectTimer;
	public float _fatigueTimer;				// staff fatigue tick
	public float _fatigueTimerLimit;
	public float _fatigueDCTimer;
	public float _microdustGoldTimer;		// the pollution grade's gold is taken each second
	public float _feverTime;				// fever running time and its length
	public float _feverTimeLimit;
	public float _feverClientRate;			// customer delay factor during fever
	public float _dailyTimer;				// time of the current day or night and its length
	public float _dailyTimerLimit;
	public List<GameObject> _morningNight = new List<GameObject>();	// 0 day, 1 night pictures
	public float _challengeModeTimerLimit;
	public float _specialGuestPopupTimerLimit;
	public bool _seasonPopupChk;			// season sale popup open
	public float _seasonPopupTimer;
	public float _seasonPopupTimerLimit;
	public float _bankurupcySelectTimerLimit;

	void Awake()
	{
		GameData.Instance._gm = this;
	}

	void Update()
	{
		GameData gd = GameData.Instance;
		gd._playerData._totalPlayTime += Time.deltaTime;	// play time: the newest save and cloud save have the most
		WeekTimer();
		if (_specialGuestPopupChk)
		{
			_specialGuestPopupTimer += Time.unscaledDeltaTime;
			if (_specialGuestPopupTimer > _specialGuestPopupTimerLimit)
			{
				gd._uiMN.SpecialGuestEnd();
			}
		}
		if (_seasonPopupChk)
		{
			_seasonPopupTimer += Time.unscaledDeltaTime;
			if (_seasonPopupTimer > _seasonPopupTimerLimit)
			{
				SeasonPopupTimerSet(false);
				gd._uiMN.CloseSeasonAPopup();
			}
		}
		if (gd._gameLoadingState != 4)
		{
			return;
		}
		if (_feverStartChk)
		{
			_feverTime += Time.deltaTime;
			if (_feverTime > _feverTimeLimit)
			{
				_feverTimeChk = false;
				FeverOnOff();
			}
		}
		_dailyTimer += Time.deltaTime;
		if (_dailyTimer > _dailyTimerLimit)
		{
			_dailyTimer = 0f;
			_dailyChk = !_dailyChk;
			MorningNightChange();
		}
		if (gd._orderMN._nowChallengeMode)
		{
			_challengeModeTimer += Time.deltaTime;
			if (_challengeModeTimer > _challengeModeTimerLimit)
			{
				ChallengeModeEnd();
			}
		}
		_fatigueTimer -= Time.deltaTime * gd._researchCenterMN.StaffFatigueUp();		// research: working staff tire slower
		if (_fatigueTimer <= 0f)
		{
			_fatigueTimer = _fatigueTimerLimit;
			gd._staffMN.WorkingStaffFatigue(false);
		}
		_fatigueDCTimer -= Time.deltaTime * gd._researchCenterMN.StaffFatigueDecrease();	// research: resting staff recover faster
		if (_fatigueDCTimer <= 0f)
		{
			_fatigueDCTimer = _fatigueTimerLimit;
			gd._staffMN.WorkingStaffFatigue(true);
		}
		_microdustGoldTimer += Time.deltaTime;
		if (_microdustGoldTimer >= 1f)
		{
			_microdustGoldTimer -= 1f;
			GoldGet(-gd._microdustMN._goldPerSec[gd._microdustMN.currnetGrade]);
		}
		// Out of gold: after a while the player chooses between the ad revival and bankruptcy, once until play has gold again
		// (the timer stays at its limit after the question).
		if (gd._playerData.gold > 0)
		{
			_bankurupcySelectTimerChk = false;
			_bankurupcySelectTimer = 0f;
		}
		else if (!_bankurupcySelectTimerChk)
		{
			if (!gd._taxMN._isBankruptcy && _bankurupcySelectTimer < _bankurupcySelectTimerLimit)
			{
				_bankurupcySelectTimerChk = true;
			}
		}
		else if (_bankurupcySelectTimer < _bankurupcySelectTimerLimit)
		{
			_bankurupcySelectTimer += Time.unscaledDeltaTime;
			if (_bankurupcySelectTimer >= _bankurupcySelectTimerLimit)
			{
				gd._uiMN.OpenBankurupcySelectPopup();
			}
		}
	}

	// The week clock: play time fills TaxMN's week; at its end the ledger closes (bankrupt when gold ran out).
	// The first tick in play takes the saved week, month and year.
	void WeekTimer()
	{
		TaxMN tax = GameData.Instance._taxMN;
		GameData.PlayerData pd = GameData.Instance._playerData;
		if (GameData.Instance._gameLoadingState != 4 || GameData.Instance._isNowTutorial || tax._isBankruptcy)
		{
			return;
		}
		if (!_weekLoaded)
		{
			_weekLoaded = true;
			tax._countWeek = pd.currentWeek;
			tax.month = pd.currentMonth;
			tax.year = pd.currentYear;
			WeekLabel();
		}
		tax._currentSpendTime += Time.deltaTime;
		tax._timerGaze.fillAmount = tax._currentSpendTime / tax._monthToMinute;
		if (tax._currentSpendTime > tax._monthToMinute)
		{
			int salary = (int)GameData.Instance._staffMN.CalculateStaffSalary();	// the working staff's salaries close the week
			tax.ApplyTaxData(11, salary);
			GoldGet(-salary);
			tax.NextTaxData();
		}
	}

	bool _weekLoaded;

	// The week and month labels (TaxMN.InitTax shows each new week).
	public void WeekLabel()
	{
		TaxMN tax = GameData.Instance._taxMN;
		tax._currentMonth.text = (tax.month + 1).ToString();
		tax._currentWeek.text = (tax._countWeek + 1).ToString();
	}

	// Adds gold (negative spends; gold may go below zero, bankruptcy follows) and refreshes the gold label.
	public void GoldGet(long value, bool effect = false)
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd.gold += value;
		if (pd.gold > pd.maxGold)
		{
			pd.maxGold = pd.gold;
		}
		GameData.Instance._uiMN._labelList[4].text = GameData.Instance._unitChangeMN.ChangeUnit(pd.gold);
	}

	// Adds diamonds (negative spends and counts in totalUsingDia) and refreshes the diamond label.
	public void DiaGet(long value)
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd.diamond += value;
		if (value < 0)
		{
			pd.totalUsingDia -= value;
		}
		GameData.Instance._uiMN._labelList[5].text = pd.diamond.ToString();
	}

	// Starts fever when it is asked for (_feverTimeChk), ends it when not: customers come faster, ovens grill
	// faster, sales pay _feverCostRate times.
	public void FeverOnOff()
	{
		GameData gd = GameData.Instance;
		if (_feverTimeChk && !_feverStartChk)
		{
			_feverStartChk = true;
			_feverTime = 0f;
			gd._feverTimer = _feverClientRate;
			gd._kitchenMN.AllOvenGrilledSpeedChange(true);
		}
		else if (!_feverTimeChk && _feverStartChk)
		{
			_feverStartChk = false;
			gd._feverTimer = 1f;
			gd._kitchenMN.AllOvenGrilledSpeedChange(false);
		}
		else
		{
			return;
		}
		for (int i = 0; i < gd._kitchenMN._ovenSpace.Count; i++)
		{
			EmptyOvenMN oven = gd._kitchenMN._ovenSpace[i].GetComponent<EmptyOvenMN>();
			if (oven._typeOven > 0 && oven._typeOven < 100)
			{
				oven._ovenItem.OvenTimerInit();
			}
		}
		gd._uiMN.FeverPopupOnOff(_feverStartChk);
	}

	// Shows the day or the night picture.
	public void MorningNightChange()
	{
		GameData.Instance._uiMN.ListOrder(_morningNight, _dailyChk ? 1 : 0);
	}

	// After a fame level change: the special package offer.
	public void SpecialPopupTrigger()
	{
		GameData.Instance._uiMN.OpenSpecialPackage();
	}

	// The season sale popup closes by itself after a while.
	public void SeasonPopupTimerSet(bool on)
	{
		_seasonPopupChk = on;
		_seasonPopupTimer = 0f;
	}

	// A customer left: a running special guest challenge ends, normal customers come again.
	public void ChallengeModeEnd()
	{
		if (GameData.Instance._orderMN._nowChallengeMode)
		{
			_challengeModeTimer = 0f;
			GameData.Instance._orderMN.EndChallengeMode();
		}
	}

	// Ends every running event: fever, challenge, the timed popups, night.
	public void ResetAllEvent()
	{
		_feverTimeChk = false;
		FeverOnOff();
		ChallengeModeEnd();
		_specialGuestPopupChk = false;
		_specialGuestPopupTimer = 0f;
		SeasonPopupTimerSet(false);
		_bankurupcySelectTimerChk = false;
		_bankurupcySelectTimer = 0f;
		_dailyChk = false;
		_dailyTimer = 0f;
		MorningNightChange();
	}

	// Loads the other data after the tutorial (the real save) or before it (the tutorial save), then play goes on.
	public IEnumerator LoadData()
	{
		GameData gd = GameData.Instance;
		bool blank;	// a new PlayerData: the tables fill its fish, staff and store parts
		if (gd._isNowTutorial)
		{
			yield return StartCoroutine(gd.LoadTutoData());
			blank = gd._playerData._staffDataList.Count == 0;	// the blank tutorial save of the first tutorial's end
		}
		else
		{
			gd._loadChkInit = true;	// stays true when no save is found (the tutorial's load set it false)
			yield return StartCoroutine(gd.LoadData());
			blank = gd._loadChkInit;
			if (blank)
			{
				// no real save yet: the first game, on a new PlayerData that keeps who the player is
				GameData.PlayerData tutorial = gd._playerData;
				gd._playerData = new GameData.PlayerData();
				gd._playerData._nickName = tutorial._nickName;
				gd._playerData._uuid = tutorial._uuid;
				gd._playerData._titleName = tutorial._titleName;
				gd._playerData.firstMessageReward = tutorial.firstMessageReward;	// the welcome reward, listed at sign-up
			}
		}
		if (blank)
		{
			gd._collectionMN.totalGetRate = 0f;
			yield return StartCoroutine(gd._collectionMN.LoadFishData());
			yield return StartCoroutine(gd._staffMN.LoadStaffData());
			gd._storeMN.InitStoreData();
		}
		gd._playerData._language = PlayerPrefs.GetString("LanguageChange");	// the start's language (IntroMN, LanguageSelect)
		if (System.DateTime.Today.Ticks > gd._playerData._dailyChkTime)
		{
			// a new day (the device's date): the once-a-day marks start again (PlayerData's start values)
			gd._playerData._oneDaySelectRegionMicrodust = 0;
			gd._playerData.dailyFreeAdsDiaCount = 1;
			gd._playerData.dailyFreeAdsCount = 10;
			gd._playerData._dailyChkTime = System.DateTime.Today.Ticks;
		}
		if (gd._fishLoadDataList.Count == 0)
		{
			yield return StartCoroutine(gd._collectionMN.LoadFishData());
		}
		gd._researchCenterMN.InitResearchCenterMN();
		gd._kitchenMN.InitKitchenData();
		yield return StartCoroutine(gd._kitchenMN.InitGrilledFish());
		yield return StartCoroutine(gd._orderMN.InitClient());
		if (!gd._isNowTutorial && gd._tutorialDia > 0)
		{
			DiaGet(gd._tutorialDia);
			gd._tutorialDia = 0;
		}
		gd._famouesMN.CalculatePlayerFameous(0);
		gd._famouesMN.InitFamouse();
		GoldGet(0);
		DiaGet(0);
		gd._uiMN.UIApply();
		gd._microdustMN.ApplyMicrodustState();	// the saved pollution's grade
		if (gd._isNowTutorial)
		{
			gd._tutorialMN.InitTutorial();
		}
		else
		{
			gd._tutorialMN._tutorialState = false;
			gd._tutorialMN._tutorialPopup.SetActive(false);
			gd._backKeyMN.Normal();
			gd._gameLoadingState = 4;
		}
		Time.timeScale = 1f;
	}

	// Popup target after a cloud save was found.
	public void LoadCloudSave()
	{
		StartCoroutine(GameData.Instance.LoadFromCloud());
	}

	// Builds the game scene again (after a cloud load).
	public void LoadSceneAgain()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(1);
	}

	// The exit confirm's yes (back key) and the crack-fail popup: ends the game.
	public void EndGame()
	{
		EndGameDone();
	}

	// Saves and quits.
	public void EndGameDone()
	{
		GameData.Instance.SaveData();
		Application.Quit();
	}
}
