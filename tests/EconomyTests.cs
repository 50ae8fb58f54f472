// Jobs of the economy: weekly ledger and bankruptcy, fame and titles, bank, pollution, store skins, god's blessing.
using UnityEngine;
using Xunit;

public class EconomyTests
{
	static GameData gd { get { return GameData.Instance; } }

	// A registered player past the tutorial, launched again: the loading screen loads the save and the tables, then play.
	static void Play(long gold = 10000, long dia = 100)
	{
		// Gold is part of the relaunched save. Diamonds are set afterwards.
		Run.Returning(Run.Unique("E"), gold);
		gd._playerData.diamond = dia;
		// At most five notices are read, so a count that fails to fall cannot hang the loop.
		for (int i = 0; i < 5 && gd._noticeIndex.Count > 0; i++)
		{
			Run.Cmd("send NoticeMN ReadChk");		// the server's notices, read
		}
		Run.Cmd("send InappPurchaseMN WhiteDayPackageDone");	// the season popup's close shows the staff-salary note
		Run.Cmd("click _popUpBtn[0]");							// its OK
		Assert.Equal(4, gd._gameLoadingState);
		Assert.Equal(1f, Time.timeScale);
	}

	static string Label(int i)
	{
		return gd._uiMN._labelList[i].text;
	}

	// Spends all gold near the end of the week and lets the week end: the bankruptcy popup opens.
	static void GoBankrupt()
	{
		// The week closes within the 2.5 s waited below.
		gd._taxMN._currentSpendTime = 178f;
		gd._gm.GoldGet(-gd._playerData.gold);
		Run.Cmd("wait 2.5");
		Assert.True(gd._taxMN._isBankruptcy);
		Assert.True(gd._uiMN._tweenPos[14].gameObject.activeSelf);
	}

	[Fact]
	public void WeekAdvancesAndLedgerRecords()
	{
		Play();
		// Type 8 records a sale and type 0 a fish purchase. Labels 29, 30 and 31 show sales, costs
		// and the net 700 − 200 = 500.
		gd._taxMN.ApplyTaxData(8, 700);		// a sale
		gd._taxMN.ApplyTaxData(0, 200);		// fish bought
		Assert.Equal("700", Label(29));
		Assert.Equal("200", Label(30));
		Assert.Equal("500", Label(31));
		// A full week resets the ledger. The week label shows currentWeek + 1.
		Run.Cmd("wait 181");
		Assert.False(gd._taxMN._isBankruptcy);
		Assert.Equal(1, gd._playerData.currentWeek);
		Assert.Equal("2", gd._taxMN._currentWeek.text);
		Assert.Equal("0", Label(29));
	}

	// The week closes with the working staff's salaries: recorded in the ledger and taken from the gold.
	[Fact]
	public void WeekClosePaysTheWorkingStaffsSalaries()
	{
		Play();
		// Staff 24 is hired onto oven 0, so a salary is due at the week close.
		Run.Cmd("send StaffMN GetStaff 24");
		Run.Cmd("send UIMN OpenStaffInfoPopup");
		Run.Cmd("send StaffMN SelectStaffListObjFromIndex 24");
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Run.Cmd("send StaffMN StepType_Hire");
		Run.Cmd("send UIMN CloseAllPopup");
		int salary = (int)gd._staffMN.CalculateStaffSalary();
		Assert.True(salary > 0);
		gd._taxMN._currentSpendTime = 179f;
		Run.Cmd("wait 1.5");
		Assert.Equal(salary, gd._taxData.humanSalary);
		Assert.Equal(10000L - salary, gd._playerData.gold);
	}

	[Fact]
	public void MonthAndYearRollOverAfterTheLastWeek()
	{
		Play();
		// Week 3 of month 11 is the last, so InitTax rolls to week 0, month 0 and the next year.
		gd._taxMN._countWeek = 3;
		gd._taxMN.month = 11;
		gd._taxMN.InitTax();
		Assert.Equal(0, gd._taxMN._countWeek);
		Assert.Equal(0, gd._taxMN.month);
		Assert.Equal(1, gd._playerData.currentYear);
		gd._taxMN.InitTax();
		Assert.Equal(1, gd._playerData.currentWeek);
		Assert.Equal(0, gd._playerData.currentMonth);
	}

	[Fact]
	public void BankruptcyReopeningPaysHelpAndResetsTheShop()
	{
		Play(dia: 100);
		// 500 fame reaches level 2, which sets the help gold paid at the reopening.
		Run.Cmd("send FamousMN CalculatePlayerFameous 500");	// fame level 2
		Run.Cmd("send UIMN CloseAllPopup");					// its level-change popup paused the game
		// The 50 diamonds spent here are counted toward the 20% help.
		gd._gm.DiaGet(-50);
		gd._playerData.microDust = 3000;
		Run.Cmd("send UIMN SwitchLoanTap");
		// A loan is taken, so the reopening's ending of it can be seen.
		Run.Cmd("send _loanObjList[0] SelectBankLoanObj");
		Run.Cmd("send BankMN TakeLoan");
		GoBankrupt();
		// In bankruptcy, back asks whether to reopen.
		Run.Cmd("back");										// asks to reopen
		Assert.Equal("BANKURUPCY_CONFIRM", Label(0));
		Run.Cmd("click _popUpBtn[1]");
		Assert.False(gd._taxMN._isBankruptcy);
		Assert.Equal(20000L, gd._playerData.gold);				// level 2's help gold
		Assert.Equal(61L, gd._playerData.diamond);				// 50 left + 1 help + 20% of the 50 used
		Assert.Equal(0, gd._playerData.playerFameLevel);
		Assert.Equal(0.0, gd._playerData.microDust);
		Assert.Equal(1, gd._playerData._bankurupcyCount);
		// Label 23 shows the bankruptcy count plus one.
		Assert.Equal("2번째창업", Label(23));
		Assert.False(gd._playerData.nowLoan);					// the loan ends with the shop
		Assert.Null(gd._bankLoanObjMN);
		Assert.Equal(1, gd._playerData.creaditPoint);
	}

	[Fact]
	public void AdRevivalRestoresGold()
	{
		Play();
		GoBankrupt();
		Run.Cmd("send TaxMN BankurupcyAdsRivival");
		Assert.False(gd._taxMN._isBankruptcy);
		// The ad revival restores 5000 gold and lifts the bankruptcy.
		Assert.Equal(5000L, gd._playerData.gold);
		Assert.Equal("5,000", Label(4));
	}

	[Fact]
	public void FameRaisesLevelAndTitleRewardIsClaimedOnce()
	{
		Play(dia: 0);
		Run.Cmd("send FamousMN CalculatePlayerFameous 500");
		Assert.Equal(2, gd._playerData.playerFameLevel);
		// Level 2 sells a fish at 200 and brings a customer every 5 s.
		Assert.Equal(200, gd._currentSellCount);
		Assert.Equal("200", Label(21));
		Assert.Equal(5f, gd._famouesMN.clientComTimer);
		Assert.True(gd._playerData._famousDataList[2].achieve);
		FamousObjMN title = Run.Find<FamousObjMN>("_famousObjList[2]");
		Assert.True(title._rewardBtn.activeSelf);
		Run.Cmd("send _famousObjList[2] GetDiaReward");
		// The title reward is 2 diamonds.
		Assert.Equal(2L, gd._playerData.diamond);
		Assert.True(gd._playerData._famousDataList[2].getReward);
		Assert.False(title._rewardBtn.activeSelf);			// the button is gone: no second claim
	}

	[Fact]
	public void BankExchangesLendsAndChargesInterest()
	{
		Play(gold: 0, dia: 20);
		Run.Cmd("send UIMN SwitchFinanceTap");
		Run.Cmd("send _financeObjList[0] PurchaseDiaOrGold");	// 10 diamonds for 10,000 gold
		Assert.Equal(10L, gd._playerData.diamond);
		Assert.Equal(10000L, gd._playerData.gold);
		Run.Cmd("send UIMN SwitchLoanTap");
		Assert.Equal("LOAN_TITLE_2", Run.Find<BankLoanObjMN>("_loanObjList[2]")._titleLabel.text);
		Run.Cmd("send _loanObjList[2] SelectBankLoanObj");		// needs 2 credit points, the player has 1
		Run.Cmd("send BankMN TakeLoan");
		Assert.Equal("CREADIT_LACK", Label(0));
		Assert.False(gd._playerData.nowLoan);
		Run.Cmd("click _popUpBtn[0]");							// closes the notice
		Run.Cmd("send _loanObjList[0] SelectBankLoanObj");
		Assert.True(Run.Find<BankLoanObjMN>("_loanObjList[0]")._select.activeSelf);
		Assert.False(Run.Find<BankLoanObjMN>("_loanObjList[2]")._select.activeSelf);
		Run.Cmd("send BankMN TakeLoan");
		Assert.True(gd._playerData.nowLoan);
		Assert.Equal(20000L, gd._playerData.gold);
		Run.Cmd("send BankMN TakeLoan");						// one loan at a time
		Assert.Equal("LOAN_NOW", Label(0));
		Assert.Equal(20000L, gd._playerData.gold);
		Run.Cmd("click _popUpBtn[0]");
		Run.Cmd("wait 61");
		Assert.Equal(1, gd._playerData.interestCount);
		// Interest is charged once per 60 s.
		Assert.Equal(19500L, gd._playerData.gold);				// 5% of 10,000
		Run.Cmd("send UIMN SwitchSponcerTap");
		Assert.Equal("1", gd._bankMN._freeDiaAdsLabel.text);
	}

	[Fact]
	public void PollutionGradesCleaningAndBankruptcy()
	{
		Play(gold: 5000, dia: 5);
		gd._taxMN.ApplyTaxData(2, 0, 4500f);
		Assert.Equal("3", gd._microdustMN._currentMicrodustGradeNum.text);	// past 4000: grade 2, shown as 3
		// Gold cleaning takes 500 pollution for 1000 gold. Diamond cleaning takes 2000 pollution
		// for 1 diamond once confirmed.
		Run.Cmd("send MicrodustMN DecreaseMicrodust_Gold");
		Assert.Equal(4000.0, gd._playerData.microDust);
		Assert.Equal(4000L, gd._playerData.gold);
		Run.Cmd("send MicrodustMN DecreaseMicrodust_Dia");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(2000.0, gd._playerData.microDust);
		Assert.Equal(4L, gd._playerData.diamond);
		// Past the top threshold, all gold is taken and the shop goes bankrupt.
		gd._taxMN.ApplyTaxData(2, 0, 19000f);					// past the top threshold
		Assert.Equal(0L, gd._playerData.gold);
		Assert.True(gd._taxMN._isBankruptcy);
	}

	// In play each second takes the pollution grade's gold, and again after a relaunch on the saved pollution.
	[Fact]
	public void PollutionGradeTakesItsGoldEachSecondAlsoAfterARelaunch()
	{
		Play();
		gd._taxMN.ApplyTaxData(2, 0, 4500f);					// grade 2
		Run.Cmd("wait 10");
		// Ten seconds at grade 2's rate.
		long gold = 10000L - 10 * gd._microdustMN._goldPerSec[2];
		Assert.Equal(gold, gd._playerData.gold);
		// Saved before the reload, so the rebuilt scene reads the grade-2 pollution.
		gd.SaveData();
		Run.Cmd("send GM LoadSceneAgain");
		Run.Cmd("wait 6");
		Assert.Equal(4, gd._gameLoadingState);
		while (gd._noticeIndex.Count > 0)
		{
			Run.Cmd("back");
		}
		gold = gd._playerData.gold;								// the season popup was seen: play goes on
		Run.Cmd("wait 5.5");
		Assert.Equal(gold - 5 * gd._microdustMN._goldPerSec[2], gd._playerData.gold);
	}

	[Fact]
	public void StoreSkinBoughtAppliedAndItsBonusRead()
	{
		Play(gold: 10000, dia: 10);
		Run.Cmd("send _storeList[1] ClickStoreObj");
		Run.Cmd("send StoreMN PurchaseStore");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(7000L, gd._playerData.gold);
		Assert.Equal(1, gd._playerData.currentStoreTheme);
		Assert.True(gd._playerData._storeDataList[1].purchased);
		Assert.Equal(1.05f, gd._storeMN.StoreSkin_Skill1(), 3);		// the taste multiplier the orders read
		Run.Cmd("send _storeList[2] ClickStoreObj");				// 30 diamonds: too few
		Run.Cmd("send StoreMN PurchaseStore");
		Assert.Equal("DIA_LACK", Label(0));
		Assert.Equal(1, gd._playerData.currentStoreTheme);
		Assert.Equal(10L, gd._playerData.diamond);
		Run.Cmd("send _storeList[0] ClickStoreObj");				// owned skins apply without cost
		Run.Cmd("send StoreMN PurchaseStore");
		Run.Cmd("send _storeList[1] ClickStoreObj");
		Run.Cmd("send StoreMN PurchaseStore");
		Assert.Equal(1, gd._playerData.currentStoreTheme);
		Assert.Equal(7000L, gd._playerData.gold);
	}

	[Fact]
	public void GodsBlessingHalvesCustomerIntervalWhileItLasts()
	{
		Play();
		Run.Cmd("wait 119");
		// The blessing begins between 119 and 121 s of play.
		Assert.Equal(0, gd._playerData.nowGodBless);
		Run.Cmd("wait 2");
		Assert.Equal(1, gd._playerData.nowGodBless);
		Assert.Equal(0.5f, gd._famouesMN._godBlessBuff);
		Assert.True(gd._currentClientComeDelay <= 2.5f);			// at most half of the 5 s interval
		Run.Cmd("send FamousMN CalculatePlayerFameous -10");		// no fame lost while blessed
		Assert.Equal(0f, gd._playerData.totalFameExp);
		// The blessing ends within 61 s, and the buff returns to 1.
		Run.Cmd("wait 61");
		Assert.Equal(0, gd._playerData.nowGodBless);
		Assert.Equal(1f, gd._famouesMN._godBlessBuff);
		// 3.75 is 75% of 5 s, the shortest delay drawn without the blessing.
		Assert.True(gd._currentClientComeDelay >= 3.75f);
	}

	// The grade is the highest threshold passed (none below 2000); past the last one the shop goes bankrupt.
	[Theory]
	[InlineData(1999f, "1", false)]
	[InlineData(20001f, "7", true)]
	public void PollutionGradeFollowsTheThresholds(float dust, string shown, bool bankrupt)
	{
		Play();
		gd._taxMN.ApplyTaxData(2, 0, dust);
		Assert.Equal(shown, gd._microdustMN._currentMicrodustGradeNum.text);
		Assert.Equal(bankrupt, gd._taxMN._isBankruptcy);
		Assert.Equal(bankrupt ? 0L : 10000L, gd._playerData.gold);
	}
}
