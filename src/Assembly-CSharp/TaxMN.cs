/*
 * Tracks a weekly accounting period for the shop and resets the game state after bankruptcy. Other
 * code reports spending and income through ApplyTaxData, which adds to this component's per-period
 * totals (and, for several categories, to the shared GameData tax record) and then refreshes the
 * summary labels. Update watches the period timer. NextTaxData either starts the next week through
 * InitTax or flags bankruptcy. Bankurupcy and RestoreScene tear down ovens, clients and staff and
 * reset player data, while BankurupcyAdsRivival keeps the shop and restarts gold. Every manager is
 * reached through GameData.Instance, which Awake points at this component.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaxMN : MonoBehaviour
{
	public List<GameObject> _tenCount = new List<GameObject>();

	public List<GameObject> _oneCount = new List<GameObject>();

	public int year;

	public int month;

	/// <summary>
	/// Week within the month, kept in 0..3 by InitTax, so a month has four weeks.
	/// </summary>
	public int _countWeek;

	/// <summary>
	/// Length of the current period; Update ends the period once _currentSpendTime passes it, and
	/// InitTax resets it to 180.
	/// </summary>
	public int _monthToMinute;

	public int _purchaseFishCount;

	public int _purchaseOven;

	public int _purchaseStore;

	public int _purchaseDecoCost;

	public int _upgradeOvenCost;

	public int _humanSalaryCost;

	public float _microDustDecreaseValue;

	public float _currentDiscountMicrodust;

	public int _totalUsingGold;

	public int _totalIncome;

	public int _fishSellCount;

	public int _ovenResellCost;

	public int _companyHelpCost;

	public int _visitCount;

	public int _currentSellCost;

	public float _currentSpendTime;

	/// <summary>
	/// Set by InitTax and cleared by Update, so the end-of-period step in Update runs once per
	/// period.
	/// </summary>
	public bool _isCanCharggedTax;

	/// <summary>
	/// Lowered by ApplyTaxData order 4 in proportion to the amount sold.
	/// </summary>
	public int _sellLevel;

	public int _adsRivivalGold;

	public bool _isBankruptcy;

	/// <summary>
	/// Period length divided by 30, integer division; for 180 this gives 6.
	/// </summary>
	private int timerToDay;

	private int countDay;

	public UILabel _currentMonth;

	public UILabel _currentWeek;

	public UISprite _timerGaze;

	public bool BankurupcyChk;

	private void Awake()
	{
		// Registers this instance so other managers can call back through
		// GameData.Instance._taxMN; it must run before any of them reports tax data.
		GameData.Instance._taxMN = this;
		Mathf.Pow(4f, 5f);
		timerToDay = _monthToMinute / 30;
	}

	private void Update()
	{
		// The check only runs once loading state 4 is reached. Clearing the flag before saving
		// keeps this from repeating every frame until InitTax sets it again.
		if (GameData.Instance._gameLoadingState == 4 && _isCanCharggedTax && _monthToMinute < _currentSpendTime)
		{
			_isCanCharggedTax = false;
			SaveTaxData(false);
		}
	}

	/// <summary>
	/// Revives the shop after bankruptcy without wiping it: current orders leave without a penalty
	/// and gold restarts from the reward.
	/// </summary>
	public void BankurupcyAdsRivival()
	{
		for (int i = 0; i < GameData.Instance._orderMN._currentOrderList.Count; i++)
		{
			GameData.Instance._orderMN._currentOrderList[i].GetComponent<OrderObj>().ExitClientNotPenelty();
		}
		GameData.Instance._orderMN._currentOrderList.Clear();
		GameData.Instance._playerData._clientDataList.Clear();
		// Zeroing gold before the grant keeps a leftover or negative balance from being added to
		// the revival gold.
		GameData.Instance._playerData.gold = 0L;
		GameData.Instance._gm.GoldGet(_adsRivivalGold, true);
		// Stops the bankruptcy choice timer so it cannot fire after the player has been revived.
		GameData.Instance._gm._bankurupcySelectTimerChk = false;
		GameData.Instance._gm._bankurupcySelectTimer = 0f;
		_isBankruptcy = false;
		GameData.Instance._uiMN.CloseAllPopup();
		GameData.Instance._uiMN.CloseAllNoticePopup();
		GameData.Instance._backKeyMN.Normal();
	}

	public void BankurupcyPopup()
	{
		SaveTaxData(false);
		GameData.Instance._uiMN.ShowTaxPaper();
	}

	/// <summary>
	/// Period-end decision. Positive gold moves on to the next week. Zero or negative gold is
	/// clamped to 0 and opens the bankruptcy popup with _isBankruptcy set.
	/// </summary>
	public void NextTaxData()
	{
		if (GameData.Instance._playerData.gold > 0)
		{
			InitTax();
		}
		else
		{
			_isBankruptcy = true;
			GameData.Instance._playerData.gold = 0L;
			GameData.Instance._uiMN.OpenBankurupcyPopup();
		}
		// Both branches clear the temporary gold gain and loss totals for the new period.
		GameData.Instance._tempGetGold = 0f;
		GameData.Instance._tempLoseGold = 0f;
	}

	/// <summary>
	/// Advances the calendar and zeroes every per-period total. Example: week 3 of month 11 becomes
	/// week 0 of month 0 and increments the year; week 1 simply becomes week 2.
	/// </summary>
	public void InitTax()
	{
		if (_countWeek < 3)
		{
			_countWeek++;
		}
		else
		{
			_countWeek = 0;
			month++;
			if (month == 12)
			{
				month = 0;
				year++;
			}
		}
		// The period length is reset before timerToDay is derived from it, so timerToDay becomes
		// 180 / 30 = 6.
		_monthToMinute = 180;
		_purchaseFishCount = 0;
		_purchaseOven = 0;
		_upgradeOvenCost = 0;
		_purchaseDecoCost = 0;
		_humanSalaryCost = 0;
		_purchaseStore = 0;
		_microDustDecreaseValue = 0f;
		_currentDiscountMicrodust = 0f;
		_totalUsingGold = 0;
		_fishSellCount = 0;
		_ovenResellCost = 0;
		_companyHelpCost = 0;
		_totalIncome = 0;
		_visitCount = 0;
		_currentSpendTime = 0f;
		timerToDay = _monthToMinute / 30;
		_isCanCharggedTax = true;
		// Copies week, month and year into player data so they persist and WeekLabel can display
		// them.
		GameData.Instance._playerData.currentWeek = _countWeek;
		GameData.Instance._playerData.currentMonth = month;
		GameData.Instance._playerData.currentYear = year;
		GameData.Instance._gm.WeekLabel();
		GameData.Instance._uiMN._labelList[25].text = string.Format("{0:n0}", _microDustDecreaseValue);
		UIMN uiMN = GameData.Instance._uiMN;
		// Shows the bankruptcy count plus one followed by a fixed suffix, so a player with no
		// bankruptcies sees 1.
		uiMN._labelList[23].text = GameData.Instance._playerData._bankurupcyCount + 1 + "번째창업";
		uiMN._labelList[29].text = _totalIncome.ToString();
		uiMN._labelList[30].text = (_purchaseFishCount + _purchaseOven).ToString();
		uiMN._labelList[31].text = (_totalIncome - (_purchaseFishCount + _purchaseOven)).ToString();
		SaveTaxData();
	}

	/// <summary>
	/// Full restart after bankruptcy. Ovens, clients, collections and staff are reset, the loan is
	/// cleared, the calendar moves on through InitTax, and the player receives help gold and
	/// diamonds based on the fame level held before the reset. The whole state is then saved.
	/// </summary>
	public void Bankurupcy()
	{
		int ovenRefund = 0;
		for (int i = 0; i < GameData.Instance._kitchenMN._ovenSpace.Count; i++)
		{
			EmptyOvenMN oven = GameData.Instance._kitchenMN._ovenSpace[i].GetComponent<EmptyOvenMN>();
			// Only occupied ovens are reset. Those with an item on order also give back that
			// item's purchase price, which is later added to the help gold.
			if (oven._typeOven > 0)
			{
				if (oven._btnOrder > 0)
				{
					oven.DeleteItem();
					ovenRefund += oven.buyItemGold;
				}
				oven._ovenItem.ResetOvenItem(true);
			}
		}
		// Oven slots are read by index 0..Count-1, so the keys are expected to run from 0. Order 0
		// keeps type 1, order 1 stays purchased and empty, and every later slot is unpurchased.
		// All slots return to level 1.
		for (int j = 0; j < GameData.Instance._playerData._ovenSpaceDataDic.Count; j++)
		{
			GameData.OvenSpaceData ovenSpaceData = GameData.Instance._playerData._ovenSpaceDataDic[j];
			if (ovenSpaceData.order == 0)
			{
				ovenSpaceData.type = 1;
			}
			else if (ovenSpaceData.order == 1)
			{
				ovenSpaceData.purchased = true;
				ovenSpaceData.type = 0;
			}
			else
			{
				ovenSpaceData.purchased = false;
				ovenSpaceData.type = 0;
			}
			ovenSpaceData.level = 1;
			// Each entry is read, changed and written back under the same index.
			GameData.Instance._playerData._ovenSpaceDataDic[j] = ovenSpaceData;
		}
		for (int k = 0; k < GameData.Instance._orderMN._clientWaitingPool.Count; k++)
		{
			GameData.Instance._orderMN._clientWaitingPool[k].GetComponent<OrderObj>().ResetClient();
		}
		GameData.Instance._orderMN.TimerReset();
		GameData.Instance._orderMN._currentOrderList.Clear();
		GameData.Instance._playerData._clientDataList.Clear();
		for (int l = 0; l < GameData.Instance._collectionMN._recipeObj.Count; l++)
		{
			// Only recipes that already have a collection entry have their count zeroed; missing
			// indices are skipped.
			if (GameData.Instance._playerData._collectionDataList.ContainsKey(l))
			{
				GameData.CollectionData collectionData = GameData.Instance._playerData._collectionDataList[l];
				collectionData.count = 0;
				GameData.Instance._playerData._collectionDataList[l] = collectionData;
			}
		}
		StaffMN staffMN = GameData.Instance._staffMN;
		staffMN.FireManager();
		for (int m = 0; m < staffMN._staffList.Count; m++)
		{
			staffMN._staffList[m].GetComponent<StaffObjMN>().RemoveToOven(true);
		}
		for (int n = 0; n < staffMN._getStaffList.Count; n++)
		{
			Destroy(staffMN._getStaffList[n]);
		}
		staffMN._getStaffList.Clear();
		GameData.Instance._staffBuffMN.RemoveCount();
		// Staff entries are read with keys 1 through Count, so the keys are expected to run from 1
		// without gaps; a missing key throws.
		for (int i = 1; i < GameData.Instance._playerData._staffDataList.Count + 1; i++)
		{
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[i];
			staffSaveData.purchased = false;
			staffSaveData.workingType = 0;
			GameData.Instance._playerData._staffDataList[i] = staffSaveData;
		}
		GameData.Instance._managerMN.RemoveManager();
		for (int i = 0; i < GameData.Instance._staffMN._staffDictonary.Count; i++)
		{
			GameData.Instance._staffMN._staffDictonary[i].GetComponent<StaffListObj>().InitStaffInfo();
		}
		GameData.Instance._staffMN._staffScrollView.ResetPosition();
		GameData.Instance._kitchenMN.InitKitchenData();
		_isBankruptcy = false;
		GameData.Instance._uiMN.CloseAllNoticePopup();
		GameData.Instance._bankMN.ResetLoan();
		// Incremented before InitTax so the founding label it writes shows the new count.
		GameData.Instance._playerData._bankurupcyCount++;
		InitTax();
		GameData.Instance._nowGrilledCount = 0;
		GameData.Instance._currentSellCount = 0;
		// The fame row is read while playerFameLevel still holds the pre-bankruptcy level, because
		// the level is set to 0 a few lines later.
		GameData.FameData fameData = GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel];
		_ = (int)(Mathf.Pow(GameData.Instance._playerData.playerFameLevel, 3f) * 50f);
		int helpGold = fameData.reopenHelpGold;
		int helpDia = fameData.reopenHelpDia;
		GameData.Instance._playerData.gold = 0L;
		GameData.Instance._playerData.playerFameLevel = 0;
		GameData.Instance._playerData.totalFameExp = 0f;
		GameData.Instance._playerData.microDust = 0.0;
		GameData.Instance._playerData.totalFameExp *= 0.8f;
		GameData.Instance._gm.GoldGet(helpGold + ovenRefund, true);
		// Adds 20% of the diamonds spent so far, truncated. For example, 1000 spent diamonds add
		// 200 to the fame row's reopen diamonds. totalUsingDia is read here before being zeroed
		// below.
		GameData.Instance._gm.DiaGet(helpDia + (int)(GameData.Instance._playerData.totalUsingDia * 0.2f));
		GameData.Instance._gm._bankurupcySelectTimerChk = false;
		GameData.Instance._playerData.nowLoan = false;
		GameData.Instance._playerData.currentSelectLoan = 0;
		GameData.Instance._playerData.interestCount = 0;
		GameData.Instance._playerData.nowLoanTimer = 0f;
		GameData.Instance._playerData.creaditPoint = 1;
		GameData.Instance._playerData.totalUsingDia = 0L;
		// Staff whose keys appear in the reopen list are marked purchased again after the wipe
		// above.
		for (int i = 0; i < GameData.Instance._playerData._reOpenClienIndex.Count; i++)
		{
			int key = GameData.Instance._playerData._reOpenClienIndex[i];
			if (GameData.Instance._playerData._staffDataList.ContainsKey(key))
			{
				GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[key];
				staffSaveData.purchased = true;
				GameData.Instance._playerData._staffDataList[key] = staffSaveData;
			}
		}
		GameData.Instance._staffMN.StaffPopup();
		GameData.Instance._staffMN.InitStaffScroll();
		GameData.Instance._famouesMN.FameReset();
		UIMN uiMN = GameData.Instance._uiMN;
		GameData.Instance._totalNeedFishCount = 0;
		GameData.Instance._nowGrilledCount = 0;
		GameData.Instance._famouesMN.CalculatePlayerFameous(0);
		GameData.Instance._microdustMN.InitMicrodust();
		uiMN._labelList[6].text = GameData.Instance._playerData.microDust.ToString("N1");
		GameData.Instance.SaveData();
	}

	/// <summary>
	/// Performs the same teardown of ovens, clients, staff and player totals as Bankurupcy, using
	/// the tutorial variants of the staff calls. Unlike Bankurupcy, it also clears and rebuilds
	/// store data. It grants no gold or diamonds, leaves the bankruptcy count and calendar
	/// untouched, and does not save.
	/// </summary>
	public void RestoreScene()
	{
		int ovenRefund = 0;
		for (int i = 0; i < GameData.Instance._kitchenMN._ovenSpace.Count; i++)
		{
			EmptyOvenMN oven = GameData.Instance._kitchenMN._ovenSpace[i].GetComponent<EmptyOvenMN>();
			if (oven._typeOven > 0)
			{
				if (oven._btnOrder > 0)
				{
					oven.DeleteItem();
					ovenRefund += oven.buyItemGold;
				}
				oven._ovenItem.ResetOvenItem(true);
			}
		}
		for (int j = 0; j < GameData.Instance._playerData._ovenSpaceDataDic.Count; j++)
		{
			GameData.OvenSpaceData ovenSpaceData = GameData.Instance._playerData._ovenSpaceDataDic[j];
			if (ovenSpaceData.order == 0)
			{
				ovenSpaceData.type = 1;
			}
			else if (ovenSpaceData.order == 1)
			{
				ovenSpaceData.purchased = true;
				ovenSpaceData.type = 0;
			}
			else
			{
				ovenSpaceData.purchased = false;
				ovenSpaceData.type = 0;
			}
			ovenSpaceData.level = 1;
			GameData.Instance._playerData._ovenSpaceDataDic[j] = ovenSpaceData;
		}
		for (int k = 0; k < GameData.Instance._orderMN._clientWaitingPool.Count; k++)
		{
			GameData.Instance._orderMN._clientWaitingPool[k].GetComponent<OrderObj>().ResetClient();
		}
		GameData.Instance._orderMN.TimerReset();
		GameData.Instance._orderMN._currentOrderList.Clear();
		GameData.Instance._playerData._clientDataList.Clear();
		// Outside the tutorial, each fish's microdust, taste experience and level are restored
		// from the loaded defaults. Keys run from 1 to Count in both lists.
		if (!GameData.Instance._isNowTutorial)
		{
			for (int l = 1; l < GameData.Instance._playerData._fishDataList.Count + 1; l++)
			{
				GameData.FishSaveData fishSaveData = GameData.Instance._playerData._fishDataList[l];
				GameData.FishLoadData fishLoadData = GameData.Instance._fishLoadDataList[l];
				fishSaveData.microdust = fishLoadData.microdust;
				fishSaveData.tasteExp = fishLoadData.tasteExp;
				fishSaveData.level = fishLoadData.level;
				GameData.Instance._playerData._fishDataList[l] = fishSaveData;
			}
		}
		StaffMN staffMN = GameData.Instance._staffMN;
		staffMN.FireManagerForTotu();
		GameData.Instance._playerData._storeDataList.Clear();
		GameData.Instance._storeMN.InitStoreData();
		GameData.Instance._staffBuffMN.RemoveCount();
		for (int m = 0; m < staffMN._staffList.Count; m++)
		{
			staffMN._staffList[m].GetComponent<StaffObjMN>().RemoveToOvenTotu();
		}
		for (int n = 0; n < staffMN._getStaffList.Count; n++)
		{
			Destroy(staffMN._getStaffList[n]);
		}
		staffMN._getStaffList.Clear();
		GameData.Instance._managerMN.RemoveManager();
		for (int i = 0; i < GameData.Instance._staffMN._staffDictonary.Count; i++)
		{
			GameData.Instance._staffMN._staffDictonary[i].GetComponent<StaffListObj>().InitStaffInfo();
		}
		GameData.Instance._staffMN._staffScrollView.ResetPosition();
		GameData.Instance._kitchenMN.InitKitchenData();
		_isBankruptcy = false;
		GameData.Instance._uiMN.CloseAllNoticePopup();
		GameData.Instance._nowGrilledCount = 0;
		GameData.Instance._currentSellCount = 0;
		GameData.Instance._nowGrilledCount = 0;
		GameData.Instance._currentSellCount = 0;
		GameData.Instance._playerData.gold = 0L;
		GameData.Instance._playerData.playerFameLevel = 0;
		GameData.Instance._playerData.totalFameExp = 0f;
		GameData.Instance._playerData.microDust = 0.0;
		GameData.Instance._playerData.totalFameExp *= 0.8f;
		GameData.Instance._gm._bankurupcySelectTimerChk = false;
		GameData.Instance._playerData.nowLoan = false;
		GameData.Instance._playerData.currentSelectLoan = 0;
		GameData.Instance._playerData.interestCount = 0;
		GameData.Instance._playerData.nowLoanTimer = 0f;
		GameData.Instance._playerData.creaditPoint = 1;
		GameData.Instance._playerData.totalUsingDia = 0L;
		GameData.Instance._staffMN.StaffPopup();
		GameData.Instance._staffMN.InitStaffScroll();
		GameData.Instance._famouesMN.FameReset();
		UIMN uiMN = GameData.Instance._uiMN;
		GameData.Instance._totalNeedFishCount = 0;
		GameData.Instance._nowGrilledCount = 0;
		GameData.Instance._famouesMN.CalculatePlayerFameous(0);
		GameData.Instance._microdustMN.InitMicrodust();
		uiMN._labelList[6].text = GameData.Instance._playerData.microDust.ToString("N1");
	}

	/// <summary>
	/// Writes the summary labels from the current totals without changing them; InitTax and
	/// ApplyTaxData write the same labels.
	/// </summary>
	public void InitTaxData()
	{
		UIMN uiMN = GameData.Instance._uiMN;
		uiMN._labelList[25].text = string.Format("{0:n0}", _microDustDecreaseValue);
		uiMN._labelList[23].text = GameData.Instance._playerData._bankurupcyCount + 1 + "번째창업";
		uiMN._labelList[29].text = _totalIncome.ToString();
		uiMN._labelList[30].text = (_purchaseFishCount + _purchaseOven).ToString();
		uiMN._labelList[31].text = (_totalIncome - (_purchaseFishCount + _purchaseOven)).ToString();
	}

	public void SaveTaxData(bool addORApply = true)
	{
	}

	/// <summary>
	/// Adds an amount to the category selected by order. Orders 0 to 4 touch only local totals or
	/// player microdust. Orders 5 to 10 also add to GameData._taxData, and 8 to 10 count as income.
	/// Order 11 replaces the salary instead of adding to it. An unknown order changes nothing but
	/// still refreshes the labels.
	/// </summary>
	public void ApplyTaxData(int order, int intValue, float floatValue = 0f)
	{
		switch (order)
		{
		case 0:
			_purchaseFishCount += intValue;
			break;
		case 1:
			_purchaseOven += intValue;
			break;
		case 2:
			// Uses floatValue rather than intValue. Label 25 shows _microDustDecreaseValue, which
			// this case leaves unchanged.
			GameData.Instance._playerData.microDust += floatValue;
			GameData.Instance._uiMN._labelList[25].text = string.Format("{0:n0}", _microDustDecreaseValue);
			GameData.Instance._microdustMN.ApplyMicrodustState();
			break;
		case 3:
			_totalIncome += intValue;
			break;
		case 4:
			_currentSellCost += intValue;
			// The cast truncates: 1000 sold lowers the level by 5, while 199 gives 0.995 and
			// lowers it by 0.
			_sellLevel -= (int)(intValue * 0.005f);
			break;
		case 5:
			GameData.Instance._taxData.ovenUpgrade += intValue;
			_upgradeOvenCost += intValue;
			break;
		case 6:
			GameData.Instance._taxData.purchaseDeco += intValue;
			_purchaseDecoCost += intValue;
			break;
		case 7:
			GameData.Instance._taxData.purchaseStore += intValue;
			_purchaseStore += intValue;
			break;
		case 8:
			GameData.Instance._taxData.sellFish += intValue;
			_fishSellCount += intValue;
			GameData.Instance._taxData.totalIncome += intValue;
			_totalIncome += intValue;
			break;
		case 9:
			GameData.Instance._taxData.sellOven += intValue;
			_ovenResellCost += intValue;
			GameData.Instance._taxData.totalIncome += intValue;
			_totalIncome += intValue;
			break;
		case 10:
			GameData.Instance._taxData.companyHelp += intValue;
			_companyHelpCost += intValue;
			GameData.Instance._taxData.totalIncome += intValue;
			_totalIncome += intValue;
			break;
		case 11:
			GameData.Instance._taxData.humanSalary = intValue;
			_humanSalaryCost = intValue;
			break;
		}
		// Clamps microdust at zero after any order, such as a negative floatValue in order 2.
		if (GameData.Instance._playerData.microDust < 0.0)
		{
			GameData.Instance._playerData.microDust = 0.0;
		}
		UIMN uiMN = GameData.Instance._uiMN;
		uiMN._labelList[6].text = GameData.Instance._playerData.microDust.ToString("N1");
		uiMN._labelList[29].text = _totalIncome.ToString();
		// Label 30 shows fish plus oven spending, and label 31 shows income minus that sum. For
		// example, income 1200 with 300 and 200 spent gives 500 and 700.
		uiMN._labelList[30].text = (_purchaseFishCount + _purchaseOven).ToString();
		uiMN._labelList[31].text = (_totalIncome - (_purchaseFishCount + _purchaseOven)).ToString();
	}
}
