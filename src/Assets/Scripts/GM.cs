using UnityEngine;
using System.Collections;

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

	void Awake()
	{
		GameData.Instance._gm = this;
	}

	void Update()
	{
		WeekTimer();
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
			tax.NextTaxData();
			WeekLabel();
		}
	}

	bool _weekLoaded;

	void WeekLabel()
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

	public void FeverOnOff()
	{
	}

	public void MorningNightChange()
	{
	}

	public void SpecialPopupTrigger()
	{
	}

	public void SeasonPopupTimerSet(bool on)
	{
	}

	public void ChallengeModeEnd()
	{
	}

	public void ResetAllEvent()
	{
	}

	// Loads the real game after the tutorial.
	public IEnumerator LoadData()
	{
		yield break;
	}

	// Popup target after a cloud save was found.
	public void LoadCloudSave()
	{
		StartCoroutine(GameData.Instance.LoadFromCloud());
	}

	public void LoadSceneAgain()
	{
	}

	public void EndGame()
	{
	}

	public void EndGameDone()
	{
	}
}
