// Jobs of the core loop: customers, grilling, serving and pay, special guests / fever / day and night, ovens,
// collection, research, end of game; then the rules they rest on. Play is entered as the loading does, by messages.
using System.Linq;
using UnityEngine;
using Xunit;

public class CoreLoopTests
{
	/// <summary>
	/// Read afresh on each use, so a replaced _playerData or a rebuilt scene is seen at once; the
	/// tests change these fields directly to set up cases such as gold, fame or diamonds.
	/// </summary>
	static GameData Gd { get { return GameData.Instance; } }
	static GameData.PlayerData Pd { get { return GameData.Instance._playerData; } }

	// A registered player past the tutorial with 20000 gold, launched again: the loading ends in play (state 4);
	// the server's notices are read; the last one opens the season popup, whose close shows the staff-salary note; its OK resumes play.
	static void Play()
	{
		// The player starts with 20000 gold, and the gold assertions below count down from it,
		// e.g. 20000 - 100 for each fish bought.
		Run.Returning(Run.Unique("C"), 20000);
		Assert.Equal(4, Gd._gameLoadingState);
		// Notices are read until _noticeIndex is empty, so this copes with however many the server
		// sends.
		while (Gd._noticeIndex.Count > 0)
		{
			Run.Cmd("send NoticeMN ReadChk");
		}
		// The season popup is closed by message and then the salary note's OK is clicked; both
		// must go, or play stays paused.
		Run.Cmd("send InappPurchaseMN WhiteDayPackageDone");
		Run.Cmd("click _popUpBtn[0]");
		// Popups set Time.timeScale to 0, as the special guest test shows; 1 here means play runs,
		// so the waits that follow advance game time.
		Assert.Equal(1f, Time.timeScale);
	}

	static OvenItmeMN Oven(int i)
	{
		// Ovens are addressed by space index, the same index used in the _selectOvenPosList[i]
		// clicks, so Oven(0) is the item grilled by clicking space 0.
		return Gd._kitchenMN._ovenSpace[i].GetComponent<EmptyOvenMN>()._ovenItem;
	}

	// Taps the oven, picks the recipe, flips after front seconds and takes the fish after back seconds.
	static void Grill(int oven, int recipe, float front, float back)
	{
		// Three clicks on the same space: the first opens the recipe popup, the second flips the
		// fish and the third takes it. The two waits between them decide each side's doneness by
		// the Rare/Right/Over times.
		Run.Cmd("click KitchenMN/_selectOvenPosList[" + oven + "]");
		// Recipe indexes start at 0 and fish types at 1: recipe 0 grills fish type 1, as the
		// grilling test asserts.
		Run.Cmd("send CollectionMN/_recipeObj[" + recipe + "] PurchaseAndGrilled");
		Run.Cmd("wait " + front);
		Run.Cmd("click KitchenMN/_selectOvenPosList[" + oven + "]");
		Run.Cmd("wait " + back);
		Run.Cmd("click KitchenMN/_selectOvenPosList[" + oven + "]");
	}

	// A side is rare before rare+medium (4 s here), right until +well done (6 s), over after.
	const float Rare = 2.5f, Right = 4.5f, Over = 7f;

	static string Notice()
	{
		// Label 0 holds the key of the last notice popup, e.g. GOLD_LACK, which the tests compare
		// as text.
		return Gd._uiMN._labelList[0].text;
	}

	static OrderObj Customer(int i)
	{
		// Index 0 is the first customer in line.
		return Gd._orderMN._currentOrderList[i].GetComponent<OrderObj>();
	}

	// Makes every next customer a special guest asking for one red-bean fish (fame table row 0).
	static void OnlySpecialGuests()
	{
		// Row 0 is read, changed and stored back under its key. typeOrderRate 1 makes every order
		// special, and fishTypeRange 0 with maxTypeCount 1 holds it to a single fish, which the
		// guest test sees as one orderTypeCount of 1.
		GameData.FameData f = Gd._fameDataDic[0];
		f.typeOrderRate = 1f;
		f.fishTypeRange = 0;
		f.maxTypeCount = 1;
		f.maxCreadit = 1;
		Gd._fameDataDic[0] = f;
	}

	[Fact]
	public void CustomersArriveAtTheFameRateOrderWaitAndLeaveUnhappy()
	{
		Play();
		// Fame 50 leaves room to see a loss: the unhappy departure must bring it to 40 or below.
		Pd.totalFameExp = 50;
		GameData.FameData fame = Gd._fameDataDic[Pd.playerFameLevel];
		// The arrival delay falls between 75% and 100% of the level's clientCome; with a
		// clientCome of 5 that is 3.75 to 5 s.
		Assert.InRange(Gd._currentClientComeDelay, fame.clientCome * 0.75f, fame.clientCome);
		// Two such intervals plus slack bring exactly two customers into line.
		Run.Cmd("wait " + (Gd._currentClientComeDelay * 2 + 0.3f));
		Assert.Equal(2, Gd._orderMN._currentOrderList.Count);
		Run.Cmd("wait 4");
		OrderObj first = Customer(0);
		Assert.True(first._arrivedChk && first._dontBuy);
		// A plain customer orders one kind only, kind 0, in a count from 1 up to the level's
		// maxOrder.
		Assert.Equal(0, Assert.Single(first.orderTypeCount));
		Assert.InRange(first.orderCount[0], 1, fame.maxOrder);
		// The first arrival is selected by default, so a fish taken now would go to it.
		Assert.Same(first, Gd._orderMN._currentOrderObj);
		Assert.NotEmpty(Pd._clientDataList);

		// Waiting out remainTime plus 1.5 s makes the customer leave unserved and walk to the
		// exit.
		Run.Cmd("wait " + (first.remainTime + 1.5f));
		Assert.DoesNotContain(first.gameObject, Gd._orderMN._currentOrderList);
		Assert.True(first._leaveClient);
		Assert.Equal(OrderObj.ClientMoveState.exit, first._clientMoveState);
		Assert.True(Pd.totalFameExp <= 40);
	}

	// When the selected customer's wait ends, the first in line is selected (the customer the next fish goes to), not the
	// departed one, whose pooled object comes back at the end of the line.
	[Fact]
	public void TheSelectedCustomerLeavingHandsTheSelectionToTheFirstInLine()
	{
		Play();
		Run.Cmd("wait 45");									// four have left unserved, the first of them selected, while others wait
		// Selection goes to index 0 rather than staying on the index of the customer who left.
		Assert.Same(Customer(0), Gd._orderMN._currentOrderObj);
		Assert.Equal(0, Gd._currentSelectClientOrder);
	}

	[Fact]
	public void GrillingPaysPutsTheFishOnTheOvenThroughItsStatesOntoTheStack()
	{
		Play();
		// A 1000 s delay keeps customers away, so the taken fish stays on the stack instead of
		// being served.
		Gd._currentClientComeDelay = 1000f;
		OvenItmeMN oven = Oven(0);
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		// Tapping an empty oven opens the recipe popup.
		Assert.True(Gd._uiMN._popupState);
		Run.Cmd("send CollectionMN/_recipeObj[0] PurchaseAndGrilled");
		// One red-bean fish costs 100 gold (20000 → 19900), and the tax ledger counts it as fish
		// bought.
		Assert.Equal(19900, Pd.gold);
		Assert.Equal(100, Gd._taxMN._purchaseFishCount);
		Assert.Equal(OvenItmeMN.OvenState.fishOn, oven._ovenState);
		Assert.Equal(1, oven._fish._type);
		Run.Cmd("wait " + Rare);
		// After the front side's rare time the fish waits to be flipped (fishRotate).
		Assert.Equal(OvenItmeMN.OvenState.fishRotate, oven._ovenState);
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Assert.Equal(OvenItmeMN.OvenState.fishGrilledBack, oven._ovenState);
		Run.Cmd("wait " + Right);
		Assert.Equal(OvenItmeMN.OvenState.fishFin, oven._ovenState);
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Assert.Equal(OvenItmeMN.OvenState.empty, oven._ovenState);
		Fish fish = Assert.Single(Gd._kitchenMN._grilledFishStack);
		// The front, grilled 2.5 s, is rare (-1) and the back, grilled 4.5 s, is right (0); the
		// fish's state is their sum, -1.
		Assert.Equal(-1, fish._frontGrilledState);
		Assert.Equal(0, fish._backGrilledState);
		Assert.Equal(-1, fish._grilledState);
		// Label 1 shows how many fish are on the stack.
		Assert.Equal("1", Gd._uiMN._labelList[1].text);

		// With 50 gold the 100 price is refused: the toast in label 43 shows UI_TITLE_141, the
		// oven stays empty and no gold is taken.
		Pd.gold = 50;
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Run.Cmd("send CollectionMN/_recipeObj[0] PurchaseAndGrilled");
		Assert.Equal("UI_TITLE_141", Gd._uiMN._labelList[43].text);
		Assert.Equal(OvenItmeMN.OvenState.empty, oven._ovenState);
		Assert.Equal(50, Pd.gold);
	}

	[Fact]
	public void ServingPaysThePriceRaisesFameRecordsTheSaleAndTheCustomerLeaves()
	{
		Play();
		Pd._specialGuestExplain = true;
		float delay = Gd._currentClientComeDelay;
		Gd._currentClientComeDelay = 1000f;
		Grill(0, 0, Right, Right);							// taken while nobody waits: it stays on the stack
		// Restoring the delay lets customers come again while the leftover fish waits on the
		// stack.
		Gd._currentClientComeDelay = delay;
		Run.Cmd("wait 9");
		OrderObj c = Customer(0);
		int n = c.orderCount[0];
		// Fame for each fish: the fish's tasteExp plus oven 0's taste bonus.
		int taste = (int)Pd._fishDataList[1].tasteExp + Gd._kitchenMN._taste[0];
		for (int i = 0; i < n; i++)
		{
			// Each fish taken goes to the selected customer c; the leftover from before is not
			// handed over.
			Grill(0, 0, Right, Right);
		}
		Run.Cmd("wait 1");
		// Price: n times the sell count per fish plus the skin's skill-3 bonus; with n=2 at 100
		// that is 200 plus the bonus.
		int price = n * Gd._currentSellCount + Gd._storeMN.StoreSkin_Skill3();
		// The first n-1 fish give plain taste; the last gives taste times the skin's skill-1
		// multiplier plus the manager buff.
		int fame = (n - 1) * taste + (int)(taste * Gd._storeMN.StoreSkin_Skill1() + Gd._staffBuffMN.ManagerResult(1));
		// n+1 fish were bought at 100 each, counting the leftover, and then the price was added.
		Assert.Equal(20000 - (n + 1) * 100 + price, Pd.gold);
		Assert.Equal(fame, (int)Pd.totalFameExp);
		Assert.Equal(price, Gd._taxData.sellFish);
		Assert.DoesNotContain(c.gameObject, Gd._orderMN._currentOrderList);
		Assert.Single(Gd._kitchenMN._grilledFishStack);					// one fish left over, kept and saved
		Assert.Single(Pd._grilledFishData);
		Assert.True(c._leaveClient);
		Assert.Equal(OrderObj.ClientMoveState.exit, c._clientMoveState);
	}

	[Fact]
	public void SpecialGuestServedRightRaisesTrustAndFameThenFeverRunsItsTimeAndNightFalls()
	{
		Play();
		Pd._specialGuestExplain = true;
		Pd.totalFameExp = 50;
		OnlySpecialGuests();
		Run.Cmd("wait 9");
		OrderObj guest = Customer(0);
		Assert.True(guest._specicalGuest);
		Assert.Equal(1, Assert.Single(guest.orderTypeCount));
		Assert.False(guest._anyFish.activeSelf);
		// Each side is grilled as the guest asks: 0 means right, anything else rare.
		Grill(0, 0, guest._grilledState_Front[0] == 0 ? Right : Rare, guest._grilledState_Back[0] == 0 ? Right : Rare);
		Run.Cmd("wait 0.5");
		// The guest's design type is mapped through two parallel lists to its id in
		// _specialGuestData.
		int id = Gd._orderMN._sClassIndex[Gd._orderMN._sClassDesigonIndex.IndexOf(guest.type)];
		Assert.Equal(1, Pd._specialGuestData[id].trustLevel);
		Assert.True(Gd._gm._specialGuestPopupChk);
		// The success popup pauses the game.
		Assert.Equal(0f, Time.timeScale);

		// Waiting past the popup's timer limit ends it and fever starts, and during fever the rare
		// timer drops from 2 to 1.
		Run.Cmd("wait " + (Gd._gm._specialGuestPopupTimerLimit + 0.5f));
		Assert.True(Gd._gm._feverStartChk);
		Assert.Equal(Gd._gm._feverClientRate, Gd._feverTimer);
		Assert.Equal(1f, Oven(0)._rareTimerLimit);
		Run.Cmd("wait " + (Gd._gm._feverTimeLimit + 0.5f));
		Assert.False(Gd._gm._feverStartChk);
		Assert.Equal(1f, Gd._feverTimer);
		Assert.Equal(2f, Oven(0)._rareTimerLimit);

		// After the day's timer limit night falls: _morningNight[1] is shown and [0] is hidden.
		Run.Cmd("wait " + Gd._gm._dailyTimerLimit);
		Assert.True(Gd._gm._dailyChk);
		Assert.True(Gd._gm._morningNight[1].activeSelf);
		Assert.False(Gd._gm._morningNight[0].activeSelf);
	}

	[Fact]
	public void OvensAreBoughtUpgradedSoldAndAirCleanerInstalledForGold()
	{
		Play();
		EmptyOvenMN slot = Gd._kitchenMN._ovenSpace[1].GetComponent<EmptyOvenMN>();
		Run.Cmd("click KitchenMN/_selectOvenPosList[1]");
		Run.Cmd("send KitchenMN Select_2");
		// Oven type 2 costs 3,000, shown with a thousands separator; _popUpBtn[1] confirms the
		// purchase.
		Assert.Equal("3,000", Gd._kitchenMN._ovenInfoLabel[0].text);
		Run.Cmd("send KitchenMN PurchaseOven");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(2, slot._typeOven);
		Assert.Equal(2, Pd._ovenSpaceDataDic[1].type);
		Assert.Equal(17000, Pd.gold);
		Assert.Equal(3000, Gd._taxMN._purchaseOven);

		// The upgrade to type 3 costs 6000 (17000 → 11000), and its rare timer comes from
		// _rareTimer[2], the type minus one.
		Run.Cmd("send KitchenMN UpgradeItem");
		Assert.Equal(3, slot._typeOven);
		Assert.Equal(11000, Pd.gold);
		Assert.Equal(Gd._kitchenMN._rareTimer[2], slot._ovenItem._rareTimerLimit);
		// Type 3 is the top, so a second upgrade is refused and takes no gold.
		Run.Cmd("send KitchenMN UpgradeItem");
		Assert.Equal("OVEN_UPGRADE_MAX", Notice());
		Assert.Equal(11000, Pd.gold);

		// Selling refunds all that was paid, 3000 + 6000, which brings gold back to 20000.
		Run.Cmd("send KitchenMN DeleteItem");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(0, slot._typeOven);
		Assert.Equal(20000, Pd.gold);

		Run.Cmd("click KitchenMN/_selectOvenPosList[1]");
		// Select_4 picks the air cleaner, which is stored as oven type 100 and costs 2000.
		Run.Cmd("send KitchenMN Select_4");
		Run.Cmd("send KitchenMN PurchaseOven");
		Run.Cmd("back");									// asked, not bought: no pollution discount yet
		Assert.Equal(0f, Pd.currentDiscountMicrodust);
		Run.Cmd("send KitchenMN PurchaseOven");
		Run.Cmd("click _popUpBtn[1]");
		// Only the confirmed purchase sets the 0.2 pollution discount.
		Assert.Equal(0.2f, Pd.currentDiscountMicrodust);
		Assert.Equal(100, slot._typeOven);
		Assert.Equal(OvenItmeMN.OvenState.airClear, slot._ovenItem._ovenState);
		Assert.Equal(18000, Pd.gold);
		Assert.Equal(Gd._kitchenMN._microDustDecreaseRate[0], slot.cleanerTotal);

		Run.Again(1);										// after a reload the item still sells for its price
		Run.Cmd("wait 2");
		Run.Cmd("click KitchenMN/_selectOvenPosList[1]");
		Run.Cmd("send KitchenMN DeleteItem");
		Run.Cmd("click _popUpBtn[1]");
		// After the reload the sale still refunds the 2000.
		Assert.Equal(20000, Pd.gold);
	}

	// A locked space asks its price and is bought for it: space 2 for gold, space 4 for diamonds; too little is refused.
	[Fact]
	public void LockedOvenSpaceIsBoughtForItsGoldOrDiamondPrice()
	{
		Play();
		EmptyOvenMN space = Gd._kitchenMN._ovenSpace[2].GetComponent<EmptyOvenMN>();
		Run.Cmd("click KitchenMN/_selectOvenPosList[2]");
		Assert.Equal("OVEN_SPACE_PURCHASE", Notice());
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal("GOLD_LACK", Notice());
		Assert.False(space._purchased);
		// Space 2 costs 30000 gold: 40000 - 30000 = 10000.
		Pd.gold = 40000;
		Run.Cmd("click KitchenMN/_selectOvenPosList[2]");
		Run.Cmd("click _popUpBtn[1]");
		Assert.True(space._purchased);
		Assert.True(Pd._ovenSpaceDataDic[2].purchased);
		Assert.Equal(10000, Pd.gold);
		Run.Cmd("click KitchenMN/_selectOvenPosList[2]");
		Assert.True(Gd._uiMN._tweenPos[0].gameObject.activeSelf);	// now the oven shop opens

		// Space 4 costs 30 diamonds, so 29 is refused and 30 leaves 0, with gold untouched.
		Pd.diamond = 29;
		Run.Cmd("click KitchenMN/_selectOvenPosList[4]");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal("DIA_LACK", Notice());
		Pd.diamond = 30;
		Run.Cmd("click KitchenMN/_selectOvenPosList[4]");
		Run.Cmd("click _popUpBtn[1]");
		Assert.True(Pd._ovenSpaceDataDic[4].purchased);
		Assert.Equal(0, Pd.diamond);
		Assert.Equal(10000, Pd.gold);
	}

	[Fact]
	public void OvenPurchaseIsRefusedWithoutGoldOrOnATakenSpace()
	{
		Play();
		// Space 0 already holds an oven, so PurchaseOven answers OVEN_INSTALL_ERR0.
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Run.Cmd("send KitchenMN PurchaseOven");
		Assert.Equal("OVEN_INSTALL_ERR0", Notice());

		// 2000 gold is short of type 3's price, so nothing is installed and no gold is taken.
		Pd.gold = 2000;
		EmptyOvenMN slot = Gd._kitchenMN._ovenSpace[1].GetComponent<EmptyOvenMN>();
		Run.Cmd("click KitchenMN/_selectOvenPosList[1]");
		Run.Cmd("send KitchenMN Select_3");
		Assert.True(Gd._kitchenMN._btnGroup[1].activeSelf);
		Run.Cmd("send KitchenMN PurchaseOven");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal("GOLD_LACK", Notice());
		Assert.Equal(0, slot._typeOven);
		Assert.Equal(2000, Pd.gold);
	}

	[Fact]
	public void CollectionSearchFindsAFishForGoldOrDiamondAndUnlocksWithDiamonds()
	{
		Play();
		// The sum of all fish levels; each search or unlock raises it by one.
		int Levels() { return Pd._fishDataList.Values.Sum(f => f.level); }
		int before = Levels();
		// The first gold search costs 1000 and raises the next one to 1100, 10% more.
		Run.Cmd("send CollectionMN SearchFish_Gold");
		Assert.Equal(19000, Pd.gold);
		Assert.Equal(1100, Pd.needForSearchFishGold);
		Assert.Equal(before + 1, Levels());
		Assert.Equal("1100", Gd._uiMN._labelList[51].text);

		// A diamond search costs 1 diamond and is refused while the player has fewer.
		Run.Cmd("send CollectionMN SearchFish_Dia");
		Assert.Equal("DIA_LACK", Notice());
		Assert.Equal(before + 1, Levels());
		Pd.diamond = 100;
		Run.Cmd("send CollectionMN SearchFish_Dia");
		Assert.Equal(99, Pd.diamond);
		Assert.Equal(before + 2, Levels());

		// The first fish still locked (level 0); its recipe index is the fish index minus 1, and
		// confirming unlocks it for its diaCost.
		int locked = Pd._fishDataList.Values.First(f => f.level == 0).index;
		int dia = Gd._fishLoadDataList[locked].diaCost;
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Run.Cmd("send CollectionMN/_recipeObj[" + (locked - 1) + "] PurchaseAndGrilled");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(1, Pd._fishDataList[locked].level);
		Assert.Equal(99 - dia, Pd.diamond);

		// With no diamonds the next locked fish stays at level 0.
		Pd.diamond = 0;
		int other = Pd._fishDataList.Values.First(f => f.level == 0).index;
		Run.Cmd("send CollectionMN/_recipeObj[" + (other - 1) + "] PurchaseAndGrilled");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal("DIA_LACK", Notice());
		Assert.Equal(0, Pd._fishDataList[other].level);
	}

	[Fact]
	public void ResearchUpgradesCostTheirPriceRaiseTheLevelAndReachTheirReaders()
	{
		Play();
		Pd.diamond = 10;
		string[] buttons = { "AirCleanerUpLevelUp", "CoinCostDcreaseLevelUp", "AdsMicrodustDecreaseLevelUp", "DiaMicrodustDecreaseLevelUp",
			"AdsGodBlessUpLevelUp", "GrilledMicrodustDecreaseLevelUp", "StaffFatigueDecreaseLevelUp", "StaffFatigueUpLevelUp", "StaffListLimitLevelUp" };
		// Each button sends its level-up and is confirmed; all nine go from 0 to 1, costing 3000
		// gold and 6 diamonds in all.
		foreach (string b in buttons)
		{
			Run.Cmd("send ResearchCenterMN " + b);
			Run.Cmd("click _popUpBtn[1]");
		}
		Assert.All(Pd._reserachLevel, lv => Assert.Equal(1, lv));
		Assert.Equal(17000, Pd.gold);
		Assert.Equal(4, Pd.diamond);
		Assert.Equal(9, Pd.researchCount);

		// The coin-cost research cuts the search price by 1%: 1000 → 990.
		Run.Cmd("send CollectionMN SearchFish_Gold");
		Assert.Equal(17000 - 990, Pd.gold);
		double dust = Pd.microDust;
		Run.Cmd("click KitchenMN/_selectOvenPosList[0]");
		Run.Cmd("send CollectionMN/_recipeObj[0] PurchaseAndGrilled");
		// Grilling pollution is the fish's microdust × 10 × 0.01, cut 1% by the grilled-pollution
		// research.
		Assert.Equal(Pd._fishDataList[1].microdust * 10 * 0.01f * 0.99f, Pd.microDust - dust, 3);
		Run.Cmd("click KitchenMN/_selectOvenPosList[1]");
		Run.Cmd("send KitchenMN Select_4");
		Run.Cmd("send KitchenMN PurchaseOven");
		Run.Cmd("click _popUpBtn[1]");
		// The air-cleaner research adds 1 to the cleaner's total.
		Assert.Equal(Gd._kitchenMN._microDustDecreaseRate[0] + 1, Gd._kitchenMN._ovenSpace[1].GetComponent<EmptyOvenMN>().cleanerTotal);
	}

	[Fact]
	public void ResearchStopsAtTheTopLevelAndRefusesWithoutMoney()
	{
		Play();
		// With coin-cost research at its max the message does nothing, not even a notice.
		Pd._reserachLevel[1] = Gd._researchCenterMN._maxLevel[1];
		Run.Cmd("send ResearchCenterMN CoinCostDcreaseLevelUp");
		Assert.False(Gd._uiMN._noticePopupState);
		// With 10 gold the air cleaner's gold price is refused, and the staff list's diamond price
		// is refused too; neither level moves.
		Pd.gold = 10;
		Run.Cmd("send ResearchCenterMN AirCleanerUpLevelUp");
		Assert.Equal("GOLD_LACK", Notice());
		Run.Cmd("send ResearchCenterMN StaffListLimitLevelUp");
		Assert.Equal("DIA_LACK", Notice());
		Assert.Equal(0, Pd._reserachLevel[0]);
		Assert.Equal(0, Pd._reserachLevel[8]);
	}

	[Fact]
	public void LoadSceneAgainRebuildsTheSceneIntoPlayAndEndGameSavesAndQuits()
	{
		Play();
		GM gm = Gd._gm;
		// LoadSceneAgain builds a new GM, and 2 s later the game is in play again (state 4).
		Run.Cmd("send GM LoadSceneAgain");
		Run.Cmd("wait 2");
		Assert.NotSame(gm, Gd._gm);
		Assert.Equal(4, Gd._gameLoadingState);

		Play();
		Pd.gold = 4321;
		Assert.False(Engine.QuitRequested);
		// EndGame saves before asking to quit, so a load into a fresh PlayerData reads 4321 back.
		Run.Cmd("send GM EndGame");
		Assert.True(Engine.QuitRequested);
		Gd._playerData = new GameData.PlayerData();
		var load = Gd.LoadData();
		// LoadData is an enumerator, run here to its end.
		while (load.MoveNext()) { }
		Assert.Equal(4321, Gd._playerData.gold);
	}

	// Doneness: each side rare, right or over by its time on the oven; the sum prices the fish.
	[Fact]
	public void DonenessOfBothSidesSetsTheGrilledStateAndItsPrice()
	{
		Play();
		Gd._currentClientComeDelay = 1000f;
		// A pooled customer's CalculateSellCost prices a state, since no customer comes.
		OrderObj any = Gd._orderMN._clientWaitingPool[0].GetComponent<OrderObj>();
		float[][] times = { new[] { Right, Right }, new[] { Rare, Rare }, new[] { Over, Rare }, new[] { Over, Over } };
		// The state is the sum of the sides, with right 0, rare -1 and over -2; e.g. over plus
		// rare gives -3.
		int[] states = { 0, -2, -3, -4 };
		// A state of 0 sells for 100, -2 for 50, -3 for 25 and -4 for nothing.
		int[] prices = { 100, 50, 25, 0 };
		for (int i = 0; i < times.Length; i++)
		{
			Grill(0, 0, times[i][0], times[i][1]);
			// Last() is the fish just taken; earlier ones stay on the stack.
			Fish fish = Gd._kitchenMN._grilledFishStack.Last();
			Assert.Equal(states[i], fish._grilledState);
			Assert.Equal(prices[i], any.CalculateSellCost(fish._grilledState));
		}
	}

	// Fever: sales pay _feverCostRate times; special guests are not allowed meanwhile; GoldGet/DiaGet keep the books.
	[Fact]
	public void FeverMultipliesTheSaleAndKeepsSpecialGuestsAway()
	{
		Play();
		Pd._specialGuestExplain = true;
		// With _feverTimeChk set, FeverOnOff switches fever on, and the 100 s limit outlasts the
		// test.
		Gd._gm._feverTimeLimit = 100f;
		Gd._gm._feverTimeChk = true;
		Run.Cmd("send GM FeverOnOff");
		// During fever SpecialGuestChk holds and orders come plain, even though the fame row asks
		// for special guests only.
		Assert.True(Gd._orderMN.SpecialGuestChk());
		OnlySpecialGuests();
		Run.Cmd("wait 5");
		OrderObj c = Customer(0);
		Assert.False(c._specicalGuest);
		int n = c.orderCount[0];
		for (int i = 0; i < n; i++)
		{
			Grill(0, 0, 3.5f, 3.5f);
		}
		Run.Cmd("wait 1");
		// The sale, price plus skin bonus, is multiplied by _feverCostRate in the ledger.
		Assert.Equal((n * Gd._currentSellCount + Gd._storeMN.StoreSkin_Skill3()) * Gd._gm._feverCostRate, Gd._taxData.sellFish);

		// DiaGet adds or takes: +5 - 3 = 2, and only the 3 taken counts in totalUsingDia; label 5
		// shows the diamonds.
		Run.Cmd("send GM DiaGet 5");
		Run.Cmd("send GM DiaGet -3");
		Assert.Equal(2, Pd.diamond);
		Assert.Equal(3, Pd.totalUsingDia);
		Assert.Equal("2", Gd._uiMN._labelList[5].text);
	}
}
