// Jobs of the staff (StaffMN and its parts): hiring, the list and dictionary, work on ovens and as manager, fatigue and
// salary, reopen slots, buffs; then the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class StaffTests
{
	/// <summary>
	/// Both shorthands are read on each access, so they follow the new GameData instance after
	/// Run.Again.
	/// </summary>
	static GameData Gd { get { return GameData.Instance; } }
	static StaffMN Staff { get { return Gd._staffMN; } }

	// A saved player launched again: the loading reads the tables, the staff tables and the save, and opens play.
	static void Start()
	{
		// The gold amounts checked below all count from this starting 20000.
		Run.Returning(Run.Unique("S"), 20000);
	}

	static GameData.StaffSaveData Save(int index)
	{
		// This returns the record stored at that index. Tests that change a record write it back
		// into the list with the indexer afterwards.
		return Gd._playerData._staffDataList[index];
	}

	static string Notice()
	{
		// Label 0 holds the notice popup's text key, compared below with keys such as DIA_LACK.
		return Gd._uiMN._labelList[0].text;
	}

	// Opens the staff popup and taps the owned staff's entry.
	static void Select(int index)
	{
		Run.Cmd("send UIMN OpenStaffInfoPopup");
		// First picks the list entry whose StaffListObj.index matches and throws if that staff is
		// not in the list.
		Staff._getStaffList.First(o => o.GetComponent<StaffListObj>().index == index).SendMessage("OnClick");
	}

	[Fact]
	public void HiringADrawnCandidateAddsTheStaffAndPaysTheDraw()
	{
		Start();
		// A gold draw costs 1000 (20000 to 19000) and lays out three candidates.
		Run.Cmd("send GotChaMN GotChaGold");
		Assert.Equal(19000L, Gd._playerData.gold);
		Assert.Equal(3, Staff._listInterviewer.Count);
		Run.Cmd("click StaffMN/_staffGotchaParent/_staffGotchaObj(Clone)");
		// Clicking the candidate's clone stores it in Gd._staffGotChaObj; its index says which
		// save record hiring should mark.
		int index = Gd._staffGotChaObj.index;
		Assert.True(Staff._hireBtn.activeSelf);
		Run.Cmd("send StaffMN HireStaffBtn");
		Assert.True(Save(index).purchased);
		Assert.Equal(1, Gd._playerData.gotchaCount);
		// Hiring marks the staff as purchased, counts the draw, clears the candidates and adds 1
		// to the achievement count.
		Assert.Empty(Staff._listInterviewer);
		Assert.Equal("STAFF_HIRE_COMPLETE", Gd._uiMN._labelList[8].text);
		Assert.Equal(1, Gd._achievementMN._staffCount);
	}

	[Fact]
	public void StaffListShowsOwnedStaffAndSelectingOneShowsItsDetails()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 3");
		Run.Cmd("send StaffMN GetStaff 10");
		Run.Cmd("send UIMN OpenStaffInfoPopup");
		// OrderBy makes the check ignore the order of _getStaffList; only staff 3 and 10 are
		// owned.
		Assert.Equal(new[] { 3, 10 }, Staff._getStaffList.Select(o => o.GetComponent<StaffListObj>().index).OrderBy(i => i));
		// The dictionary lists 24 entries while only two staff are owned.
		Assert.Equal(24, Staff._staffDictonary.Count);
		int[] grades = Staff._staffDictonary.Select(o => o.GetComponent<StaffListObj>().grade).ToArray();
		// Matching the grades to a sorted copy checks that the dictionary runs in ascending grade
		// order.
		Assert.Equal(grades.OrderBy(g => g), grades);
		StaffListObj entry = Staff._getStaffList.First(o => o.GetComponent<StaffListObj>().index == 3).GetComponent<StaffListObj>();
		Assert.Equal(0, entry._gradeIcon.FindIndex(g => g.activeSelf));
		entry.gameObject.SendMessage("OnClick");
		// Tapping an entry makes it Gd._staffListObj, and its name key goes into info label 1.
		Assert.Same(entry, Gd._staffListObj);
		Assert.Equal("STAFF_NAME_3", Staff._staffInfo[1].text);
		Assert.Equal("-", Staff._staffInfo[0].text);
	}

	[Fact]
	public void StaffOnOvenGrillsFasterAndFreeingAndFiringAskFirst()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 5");
		EmptyOvenMN oven = Gd._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>();
		// StepType_Hire places the selected staff on Gd._emptyOvenMN; the busy-staff test shows
		// that pointing it at another oven changes where placement is tried.
		Gd._emptyOvenMN = oven;
		Select(5);
		Run.Cmd("send StaffMN StepType_Hire");
		StaffObjMN worker = oven._ovenItem._staffObjMN;
		Assert.Equal(5, worker.type);
		// workingType 1 means the staff is on an oven (a manager is 2, a free staff 0), and
		// currentOrder is 0 while placed and -1 once freed.
		Assert.Equal(1, Save(5).workingType);
		Assert.Equal(0, Save(5).currentOrder);

		// skill 0 (speed, 2 points of 1%) and the staff's own speed from its status, on the idle oven and on each fish
		float total = Staff.CalculateTotalStatus(Save(5).sense, Save(5).exp, Save(5).crush, 0);
		float bare = Gd._kitchenMN._rareTimer[oven._ovenItem.itemType];
		// With a status total T, the limit is bare × (1 − 0.004·T) × 0.98. For example, bare 10
		// and T 10 give 10 × 0.96 × 0.98 = 9.408.
		Assert.Equal(bare * (1f - 0.004f * total) * 0.98f, oven._ovenItem._rareTimerLimit, 3);
		oven._ovenItem._rareTimerLimit = 10f;
		// CalculateResult applies the same factor to a fresh limit, so 10 becomes 9.408 when T is
		// 10.
		worker.CalculateResult();
		Assert.Equal(10f * (1f - 0.004f * total) * 0.98f, oven._ovenItem._rareTimerLimit, 3);

		Run.Cmd("send StaffMN FireStep");
		// FireStep only asks: the worker keeps type 5 until confirm button 1 is clicked.
		Assert.Equal(5, worker.type);
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(0, worker.type);
		Assert.Equal(0, Save(5).workingType);
		Assert.Equal(-1, Save(5).currentOrder);
		// Once the staff is freed, the oven's limit goes back to exactly the unbuffed timer.
		Assert.Equal(bare, oven._ovenItem._rareTimerLimit);

		Run.Cmd("send StaffMN TotalFireStaff");
		Assert.True(Save(5).purchased);
		// Firing outright also needs the confirm button; after it the staff is unowned and the
		// list is empty.
		Run.Cmd("click _popUpBtn[1]");
		Assert.False(Save(5).purchased);
		Assert.Empty(Staff._getStaffList);
	}

	[Fact]
	public void ManagerSpeedsTheOvensAndGrillsForTheOrders()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 21");
		Select(21);
		Run.Cmd("send StaffMN Manager_Hire");
		ManagerMN manager = Gd._managerMN;
		Assert.True(manager.isManagerHire);
		Assert.Equal(2, Save(21).workingType);
		// Hiring as manager sets delayTime to 0.04 and lowers _rareTimer below _tempRareTimer,
		// which keeps the unbuffed value.
		Assert.Equal(0.04f, manager.delayTime);
		Assert.True(Gd._kitchenMN._rareTimer[0] < Gd._kitchenMN._tempRareTimer[0]);

		// customers come; with no tap the manager buys fish onto the empty oven, flips and takes each side when it is
		// done right, and the customers are served at the full price
		Gd._playerData._specialGuestExplain = true;
		Run.Cmd("wait 20");
		// Each fish bought adds 100 to _purchaseFishCount, so 300 means 3 fish.
		int bought = Gd._taxMN._purchaseFishCount / 100;
		Assert.True(bought >= 2);
		Assert.True(Gd._taxData.sellFish >= 100);
		Assert.All(Gd._kitchenMN._fishObjectPool.Take(bought - 1), f => Assert.Equal(0, f._grilledState));
		// Gold is 20000 minus 100 per fish plus sales. For example, 3 fish and 300 in sales leave
		// 20000.
		Assert.Equal(20000L - bought * 100 + Gd._taxData.sellFish, Gd._playerData.gold);
		// The fish still needed equals the sum of the purchase counts left on the current orders.
		Assert.Equal(Gd._orderMN._currentOrderList.Sum(o => o.GetComponent<OrderObj>().purhcaseCount), Gd._totalNeedFishCount);

		// launched again: the manager waits for play; nothing is grilled on the loading screen
		double dust = Gd._playerData.microDust;
		Run.Again(1);
		Run.Cmd("wait 1");
		Assert.NotEqual(4, Gd._gameLoadingState);
		Assert.True(Gd._managerMN.isManagerHire);
		Assert.Equal(dust, Gd._playerData.microDust);
		Run.Cmd("wait 1");

		Run.Cmd("send StaffMN FireManager");
		Assert.False(Gd._managerMN.isManagerHire);
		Assert.Equal(0, Save(21).workingType);
		// Firing the manager puts the timer back to its unbuffed value.
		Assert.Equal(Gd._kitchenMN._tempRareTimer[0], Gd._kitchenMN._rareTimer[0]);
	}

	[Fact]
	public void WorkRaisesFatigueRestLowersItAPaidClearEndsItAndSalariesCountWorkers()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 1");
		Run.Cmd("send StaffMN GetStaff 2");
		Select(1);
		Run.Cmd("send StaffMN Manager_Hire");
		// Each round with False adds 1 fatigue and 0.1 exp to the working staff, so two rounds
		// give fatigue 2 and exp 0.2. Idle staff 2 stays at 0.
		Run.Cmd("send StaffMN WorkingStaffFatigue False");
		Run.Cmd("send StaffMN WorkingStaffFatigue False");
		Assert.Equal(2f, Save(1).fatigue);
		Assert.Equal(0.2f, Save(1).exp, 3);
		Assert.Equal(0f, Save(2).fatigue);

		GameData.StaffSaveData idle = Save(2);
		idle.fatigue = 5f;
		Gd._playerData._staffDataList[2] = idle;
		// A round with True lowers the idle staff's fatigue by 2 (5 to 3) and leaves the working
		// staff at 2.
		Run.Cmd("send StaffMN WorkingStaffFatigue True");
		Assert.Equal(3f, Save(2).fatigue);
		Assert.Equal(2f, Save(1).fatigue);

		// Only staff 1 works, so the salary total equals that one staff's salary at exp 0.2.
		Assert.Equal(Staff.CaluculateStaffSalary(Save(1).sense, 0.2f, Save(1).crush, 2), Staff.CalculateStaffSalary(), 4);

		Select(1);
		Run.Cmd("send StaffMN FatigueClear_Dia");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(0f, Save(1).fatigue);
		// After confirmation, the paid clear sets fatigue to 0 and takes 110 gold (20000 to
		// 19890).
		Assert.Equal(20000L - 110, Gd._playerData.gold);
	}

	[Fact]
	public void ASlotBoughtWithDiamondsOpensAndTakesTheChosenStaff()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 4");
		Gd._playerData.diamond = 25;
		Run.Cmd("send StaffMN/_reOpenStaffSlot[2] ClickStaffSlot");
		Assert.Equal("STAFF_SLOT_DIA", Notice());
		Run.Cmd("click _popUpBtn[1]");
		Assert.True(Gd._playerData._canGetClientSlot[2]);
		// Opening slot 2 costs 20 diamonds (25 to 5).
		Assert.Equal(5L, Gd._playerData.diamond);

		Run.Cmd("send StaffMN/_reOpenStaffSlot[2] ClickStaffSlot");
		Select(4);
		Run.Cmd("send StaffMN ChoiceReOpenStaffGet");
		Assert.Equal(4, Gd._playerData._reOpenClienIndex[2]);
		// A second choice for the same slot is refused with the STAFF_REOPEN_CHOICE notice.
		Run.Cmd("send StaffMN ChoiceReOpenStaffGet");
		Assert.Equal("STAFF_REOPEN_CHOICE", Notice());
	}

	[Fact]
	public void ABankruptcyKeepsOnlyTheStaffChosenForTheOpenSlot()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 4");
		Run.Cmd("send StaffMN GetStaff 5");
		Gd._emptyOvenMN = Gd._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>();
		Select(5);
		Run.Cmd("send StaffMN StepType_Hire");
		Run.Cmd("send UIMN CloseAllPopup");
		Gd._playerData.gold = 0;
		// With gold at 0, moving to the next tax period offers both owned staff in the temporary
		// list so one can be kept for a reopened slot.
		Run.Cmd("send TaxMN NextTaxData");
		Assert.Equal(2, Staff._getStaffList_Temp.Count);
		Run.Cmd("send StaffMN/_reOpenStaffSlot[0] ClickStaffSlot");
		Staff._getStaffList_Temp.First(o => o.GetComponent<StaffListObj>().index == 5).SendMessage("OnClick");
		Run.Cmd("send StaffMN ChoiceReOpenStaffGet");
		Assert.Equal(5, Gd._playerData._reOpenClienIndex[0]);
		Run.Cmd("send StaffMN/_reOpenStaffSlot[0] ClickStaffSlot");
		// When the slot is opened again, the kept staff's entry shows its selection mark.
		Assert.True(Staff._getStaffList_Temp.First(o => o.GetComponent<StaffListObj>().index == 5).GetComponent<StaffListObj>()._reopenStaffSelect.activeSelf);

		Run.Cmd("send BackKeyMN BankurupcyConfirm");
		Assert.True(Save(5).purchased);
		Assert.Equal(0, Save(5).workingType);
		Assert.False(Save(4).purchased);
		Assert.Equal(0, Gd._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>()._ovenItem._staffObjMN.type);
		// After the bankruptcy only staff 5 stays owned and listed, freed from its oven. Staff 4
		// is lost.
		Assert.Equal(new[] { 5 }, Staff._getStaffList.Select(o => o.GetComponent<StaffListObj>().index));
	}

	[Fact]
	public void TheManagersSkillReachesPricesAndArrivals()
	{
		Start();
		Assert.Equal(0f, Gd._staffBuffMN.ManagerResult(2));
		Run.Cmd("send StaffMN GetStaff 7");
		Select(7);
		Run.Cmd("send StaffMN Manager_Hire");
		// Staff 7 as manager gives 2 for buff kind 2 and 0 for kind 3, and firing brings kind 2
		// back to 0. Staff 8 gives 2 for kind 3.
		Assert.Equal(2f, Gd._staffBuffMN.ManagerResult(2), 3);
		Assert.Equal(0f, Gd._staffBuffMN.ManagerResult(3));
		Run.Cmd("send StaffMN FireManager");
		Assert.Equal(0f, Gd._staffBuffMN.ManagerResult(2));
		Run.Cmd("send StaffMN GetStaff 8");
		Select(8);
		Run.Cmd("send StaffMN Manager_Hire");
		Assert.Equal(2f, Gd._staffBuffMN.ManagerResult(3));

		// the gold skill of a staff member at an oven stays on the fish taken to the stack (a sale adds its _price)
		Gd._currentClientComeDelay = 1000f;
		Run.Cmd("send StaffMN FireManager");
		Run.Cmd("send StaffMN GetStaff 12");
		Gd._emptyOvenMN = Gd._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>();
		Select(12);
		Run.Cmd("send StaffMN StepType_Hire");
		Run.Cmd("send UIMN CloseAllPopup");
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Run.Cmd("send CollectionMN/_recipeObj[0] PurchaseAndGrilled");
		Run.Cmd("wait 4.5");
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Run.Cmd("wait 4.5");
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		// The oven is tapped three times: to buy and grill recipe 0, to flip after 4.5 seconds,
		// and to take the fish after 4.5 more. Exactly one fish lands on the stack, priced 3.
		Assert.Equal(3, Assert.Single(Gd._kitchenMN._grilledFishStack)._price);
	}

	[Fact]
	public void StaffCouponsGiveTheNamedStaffOrOneOfTheGrade()
	{
		Start();
		Coupon("STAFF2");
		Assert.Equal("COUPONE_SUCCES_1", Notice());
		Run.Cmd("click _popUpBtn[1]");
		Assert.True(Save(2).purchased);
		Assert.Equal("STAFF_HIRE_COMPLETE", Gd._uiMN._labelList[8].text);
		Run.Cmd("send UIMN CloseAllPopup");
		// Closing the popups after the coupon grant leaves the game running at normal speed.
		Assert.Equal(1f, Time.timeScale);

		Coupon("DRAW3");
		Assert.Equal("COUPONE_SUCCES_2", Notice());
		Run.Cmd("click _popUpBtn[1]");
		// Single requires exactly one owned staff besides staff 2: the one the DRAW3 coupon drew,
		// which must be grade 3.
		GameData.StaffSaveData drawn = Gd._playerData._staffDataList.Values.Single(d => d.purchased && d.index != 2);
		Assert.Equal(3, Gd._staffLoadDataDic[drawn.index].grade);
		Assert.Equal(2, Gd._achievementMN._staffCount);
		// A used coupon clears the code input.
		Assert.Equal(string.Empty, Gd._couponMN._codeInput.value);
	}

	// Types a coupon code into the coupon popup and checks it with the game server.
	static void Coupon(string code)
	{
		Run.Cmd("send UIMN OnOffCouponPopup");
		Run.Cmd("type CouponMN/_codeInput " + code);
		Run.Cmd("send CouponMN ChkCoupon");
		// The half-second wait gives the game server's answer time to arrive.
		Run.Cmd("wait 0.5");
	}

	// Rules and error paths

	[Fact]
	public void DrawsAreRefusedWithoutMoneyOrWithAFullList()
	{
		Start();
		Run.Cmd("send GotChaMN GotChaDia");
		Assert.Equal("DIA_LACK", Notice());
		Assert.Empty(Staff._listInterviewer);
		Gd._playerData.gold = 999;
		Run.Cmd("send GotChaMN GotChaGold");
		// 999 gold is one short of the 1000 draw price, so the draw is refused and nothing is
		// charged.
		Assert.Equal("GOLD_LACK", Notice());
		Assert.Equal(999L, Gd._playerData.gold);
		Gd._playerData.gold = 20000;
		for (int i = 1; i <= 20; i++)
		{
			GameData.StaffSaveData s = Save(i);
			s.purchased = true;
			Gd._playerData._staffDataList[i] = s;
		}
		Run.Cmd("send GotChaMN GotChaGold");
		// With staff 1 to 20 marked owned, the draw is refused as a full list, charging no gold
		// and showing no candidates.
		Assert.Equal("STAFF_LIST_FULL", Notice());
		Assert.Equal(20000L, Gd._playerData.gold);
		Assert.Empty(Staff._listInterviewer);
	}

	[Fact]
	public void ADuplicateGivesExperienceInsteadOfASecondStaff()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 6");
		Run.Cmd("send GotChaMN GotChaGold");
		Run.Cmd("click StaffMN/_staffGotchaParent/_staffGotchaObj(Clone)");
		// Forcing the candidate to staff 6, who is already owned, makes hiring add 10 exp to staff
		// 6 instead of listing a second copy.
		Gd._staffGotChaObj.index = 6;
		Run.Cmd("send StaffMN HireStaffBtn");
		Assert.Equal(10f, Save(6).exp);
		Assert.Equal("STAFF_HIRE_ALREADY", Notice());
		Assert.Single(Staff._getStaffList);
	}

	[Fact]
	public void BusyStaffCannotBePlacedHiredAsManagerOrFired()
	{
		Start();
		Run.Cmd("send StaffMN GetStaff 1");
		Gd._emptyOvenMN = Gd._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>();
		Select(1);
		Run.Cmd("send StaffMN StepType_Hire");
		Run.Cmd("send StaffMN Manager_Hire");
		// Staff placed on an oven can't become manager, can't be fired, and can't be placed on a
		// second oven; each attempt shows its own notice.
		Assert.Equal("STAFF_WORK_NOW", Notice());
		Assert.False(Gd._managerMN.isManagerHire);
		Run.Cmd("send StaffMN TotalFireStaff");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal("STAFF_FIRE_ERR0", Notice());
		Assert.True(Save(1).purchased);
		Gd._emptyOvenMN = Gd._kitchenMN._ovenSpace[1].GetComponent<EmptyOvenMN>();
		Run.Cmd("send StaffMN StepType_Hire");
		Assert.Equal("STAFF_POSITION_ERR0", Notice());
	}

	[Fact]
	public void ExhaustedStaffGrillSlowerAndFailMore()
	{
		Start();
		Assert.Equal("0%", Staff.CurrentRateString(20f, 1));
		Assert.Equal("5%", Staff.CurrentRateString(21f, 1));
		// Examples of the fatigue rate shown: 20 gives 0%, 21 gives 5% and 71 gives 25%.
		Assert.Equal("25%", Staff.CurrentRateString(71f, 1));
		Run.Cmd("send StaffMN GetStaff 17");
		Gd._emptyOvenMN = Gd._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>();
		Select(17);
		Run.Cmd("send StaffMN StepType_Hire");
		GameData.StaffSaveData s = Save(17);
		s.fatigue = 60f;
		Gd._playerData._staffDataList[17] = s;
		OvenItmeMN item = Gd._emptyOvenMN._ovenItem;
		item._rareTimerLimit = 10f;
		item._staffObjMN.CalculateResult();
		// At fatigue 60 a 10-second limit becomes 10 × 1.2 × 0.95 = 11.4, and CurrentRate gives
		// 0.03 for this staff.
		Assert.Equal(10f * 1.2f * 0.95f, item._rareTimerLimit, 3);
		Assert.Equal(0.03f, Staff.CurrentRate(17));
	}
}
