// Jobs: the tutorial (TutorialMN) of a new player, entered through the loading as the game enters it: the explanation pages,
// the list and the guided steps, their rewards, skip, the end and the hand-over to the real game, the back key.
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>
	/// Shared by all tests; Start reassigns both, and pd keeps pointing at the tutorial's data
	/// after End replaces it.
	/// </summary>
	static TutorialMN tm;
	static GameData.PlayerData pd;

	// A new device: the loading asks a nickname; registering it starts play and the tutorial's explanation pages.
	static void Start()
	{
		Run.Launch();
		Run.Register(Run.Unique("T"));
		tm = Run.Find<TutorialMN>("TutorialMN");
		pd = GameData.Instance._playerData;
	}

	// Runs a step's commands; "next N" taps the tutorial's Next N times.
	static void Play(string[] cmds)
	{
		foreach (string c in cmds)
		{
			if (c.StartsWith("next "))
			{
				// Substring(5) skips the five characters of "next ", so "next 3" taps three times.
				Next(int.Parse(c.Substring(5)));
			}
			else
			{
				Run.Cmd(c);
			}
		}
	}

	static void Next(int times)
	{
		for (int i = 0; i < times; i++) Run.Cmd("click TutorialMN/_nextBtn");
	}

	// From the list: choose step n and follow its pages.
	static void Step(int n, string[] cmds)
	{
		Run.Cmd("send TutorialMN TutorialStep_" + n);
		Play(cmds);
	}

	// The tutorial's exit (button or back key) and its confirm's yes.
	static void End()
	{
		Run.Cmd("send TutorialMN EndTutorial");
		Run.Cmd("click _popUpBtn[1]");
		// The second lets the hand-over to the real game finish before anything is checked.
		Run.Cmd("wait 1");
	}

	static void AssertInTheRealGame()
	{
		Assert.False(GameData.Instance._isNowTutorial);
		Assert.False(tm._tutorialState);
		Assert.False(tm._tutorialPopup.activeSelf);
		Assert.Equal(4, GameData.Instance._gameLoadingState);
		// The explanation pages run with time stopped, so the real game must have it running
		// again.
		Assert.Equal(1f, Time.timeScale);
	}

	// Step 0, the first sale: a customer comes; the oven (recipes), the red-bean fish, wait, flip, wait, serve (the oven itself once
	// the tutorial turns its hole off); the fame popup opens and closes.
	static readonly string[] Step0 =
	{
		"next 3", "wait 10", "next 4", "click TutorialMN/_tutorialBtn[2]", "wait 1", "next 2", "click TutorialMN/_tutorialBtn[3]",
		"wait 0.5", "next 2", "wait 4", "click KitchenMN/_selectOvenPosList[0]", "wait 0.5", "next 2", "wait 4", "next 1", "click KitchenMN/_selectOvenPosList[0]",
		"wait 14", "next 2", "send UIMN OpenFamousLevelTitlePopup", "wait 1", "next 4", "send UIMN/_tweenPos[9] Play false",
		"wait 1", "next 1", "wait 0.5"
	};

	// Step 1, staff and manager: the staff popup, an interview (draw, hire), the position popup, a sale, a second hire, the manager.
	static readonly string[] Step1 =
	{
		"next 4", "send UIMN OpenStaffInfoPopup", "wait 1", "next 3", "send GotChaMN GotChaGold", "wait 3", "next 14", "click StaffMN/_staffGotchaParent/_staffGotchaObj(Clone)",
		"send StaffMN HireStaffBtn", "send UIMN CloseInterViewPopup", "wait 1", "next 5", "send UIMN ShowSelectStaffPos",
		"wait 1", "send UIMN/_tweenPos[19] Play false", "wait 1", "next 1", "wait 10", "next 3",
		"click TutorialMN/_tutorialBtn[3]", "wait 30", "next 2", "send UIMN OpenStaffInfoPopup",
		"wait 1", "send GotChaMN GotChaGold", "wait 3", "click StaffMN/_staffGotchaParent/_staffGotchaObj(Clone)", "send StaffMN HireStaffBtn",
		"send UIMN CloseInterViewPopup", "wait 1", "next 1", "send StaffMN Manager_Hire", "wait 1", "next 8", "send UIMN/_tweenPos[3] Play false",
		"wait 1", "next 1", "wait 0.5", "next 1"
	};

	// Step 2, microdust: its popup opens and closes.
	static readonly string[] Step2 =
	{
		"next 3", "send UIMN OpenMicrodustInfoPopup", "wait 1", "next 7", "send UIMN/_tweenPos[12] Play false", "wait 1",
		"next 1"
	};

	// Step 3, second oven and new dish: the locked space 2 is bought (its ask's yes), space 1 gets the second oven kind
	// (shop, kind, buy, yes); a customer; the new oven grills (hole 3), flip, take on oven 1 (hole 36 is off by then); the air cleaner on
	// space 2; the purchase popup opens.
	static readonly string[] Step3 =
	{
		"next 4", "click TutorialMN/_tutorialBtn[34]", "click _popUpBtn[1]", "wait 0.5", "next 2", "click TutorialMN/_tutorialBtn[22]",
		"wait 1", "next 1", "send KitchenMN Select_2", "wait 0.5", "send KitchenMN PurchaseOven", "click _popUpBtn[1]", "wait 1",
		"next 1", "wait 10", "click TutorialMN/_tutorialBtn[3]", "wait 3.5",
		"click KitchenMN/_selectOvenPosList[1]", "wait 3.5", "click KitchenMN/_selectOvenPosList[1]", "wait 5", "next 6",
		"click TutorialMN/_tutorialBtn[25]", "wait 1", "send KitchenMN Select_4", "wait 0.5", "send KitchenMN PurchaseOven",
		"click _popUpBtn[1]", "wait 1", "next 1", "wait 5.5", "next 1", "send UIMN OpenPuhcasePopup", "wait 1", "next 4",
		"wait 0.5", "next 1"
	};

	// Step 4, the bank: its popup opens.
	static readonly string[] Step4 =
	{
		"next 2", "send UIMN OpenBankPopup", "wait 1", "next 3", "wait 0.5", "next 1"
	};

	// Step 5, bankruptcy: gold runs out (GM opens the choice), the bankruptcy popup opens and closes.
	static readonly string[] Step5 =
	{
		"next 8", "wait 10", "send UIMN OpenBankurupcyPopup", "wait 1", "next 3", "send UIMN/_tweenPos[14] Play false", "wait 1",
		"next 4", "wait 0.5", "next 2"
	};

	[Fact]
	public void NewPlayerGoesThroughThePagesAndTheStepsAndLandsInTheRealGame()
	{
		Start();
		Assert.True(tm._tutorialState && tm.tutorialExplainInit);
		// Time stays stopped while the explanation pages are up.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("STOTU_1", tm._mentLabel_Simple.text);
		// Each tap moves one page, so 20 taps lead from page 1 to page 21.
		Next(20);
		Assert.Equal("STOTU_21", tm._mentLabel_Simple.text);
		// A tap past the last page shows group 3 instead of another page.
		Next(1);
		Assert.True(tm._tutorialGroup[3].activeSelf);
		Run.Cmd("send TutorialMN StartDeepTutorial");
		Assert.True(tm._tutorialGroup[1].activeSelf);

		Step(0, Step0);
		Assert.Equal(1, pd._tutorialChk[0]);
		// A finished step is marked in _tutorialChk and the list comes back.
		Assert.True(tm._tutorialGroup[1].activeSelf);
		Step(1, Step1);
		Assert.Equal(1, pd._tutorialChk[1]);
		Assert.True(GameData.Instance._managerMN.isManagerHire);
		Step(2, Step2);
		Step(3, Step3);
		Assert.Equal(1, pd._tutorialChk[3]);
		Assert.True(pd._ovenSpaceDataDic[2].purchased);
		Assert.Equal(100, pd._ovenSpaceDataDic[2].type);
		Assert.Equal(2, pd._ovenSpaceDataDic[1].type);
		Step(4, Step4);
		Step(5, Step5);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, pd._tutorialChk.ToArray());
		Assert.True(tm._tutorialGroup[1].activeSelf);
		Assert.True(tm._listClearTutorial[5].activeSelf);
		// each step's start (a bankruptcy's reopening help) and its reward gave a diamond: 12, carried over as 6
		Assert.Equal(12, pd.diamond);

		End();
		AssertInTheRealGame();
		// no real save yet: a first game on a new PlayerData (its starting gold), the same player, the carried diamonds
		GameData.PlayerData real = GameData.Instance._playerData;
		// The tutorial's PlayerData is replaced by a new object, not reset in place.
		Assert.NotSame(pd, real);
		Assert.Equal(new GameData.PlayerData().gold, real.gold);
		Assert.Equal(6, real.diamond);
		Assert.Equal(pd._nickName, real._nickName);
		// Space 2, bought during the tutorial, is not carried into the real game.
		Assert.False(real._ovenSpaceDataDic[2].purchased);
	}

	[Fact]
	public void SkipDuringThePagesThenEndLandsInTheRealGameAtOnce()
	{
		Start();
		Next(1);
		Run.Cmd("send TutorialMN SkipTutorial");
		Assert.True(tm._tutorialGroup[3].activeSelf);
		Assert.False(tm.tutorialExplainInit);
		End();
		AssertInTheRealGame();
		Run.Cmd("send UIMN RewardTap");		// the welcome reward listed at sign-up is still in the mailbox
		Run.Cmd("wait 1");
		Assert.Contains(GameData.Instance._serverMN._rewardObjList, r => r.GetComponent<RewardObj>()._originIndex == -1);
	}

	// The tutorial entered again from the real game (on the blank tutorial save of the first end) and left: back in the saved game.
	[Fact]
	public void TutorialEnteredAgainAndLeftReturnsToTheSavedRealGame()
	{
		Start();
		Run.Cmd("send TutorialMN SkipTutorial");
		End();
		// The change must be saved before the tutorial is entered, so that leaving it shows the
		// saved game.
		GameData.Instance._gm.GoldGet(-100);
		GameData.Instance.SaveData();
		Run.Cmd("send TutorialMN TutorialStart");
		Run.Cmd("click _popUpBtn[1]");
		Run.Cmd("wait 1");
		Run.Cmd("send TutorialMN TutorialStep_2");
		// Inside the tutorial the gold is the tutorial's own, not the saved game's.
		Assert.Equal(10000, GameData.Instance._playerData.gold);
		End();
		AssertInTheRealGame();
		// This is the first game's starting gold less the 100 taken before saving; the tutorial's
		// gold does not reach it.
		Assert.Equal(19900, GameData.Instance._playerData.gold);
	}

	[Fact]
	public void ReenteringAStepFromTheListRewardsItOnce()
	{
		Start();
		Run.Cmd("send TutorialMN SkipTutorial");
		Run.Cmd("send TutorialMN StartDeepTutorial");
		Step(2, Step2);
		Assert.Equal(1, pd._tutorialChk[2]);
		// After finishing step 2, tutorialStep points at the following step.
		Assert.Equal(3, pd.tutorialStep);
		Assert.True(tm._listClearTutorial[2].activeSelf);
		Assert.False(tm._listTodoTutorial[2].activeSelf);
		long dia = pd.diamond;

		Run.Cmd("send TutorialMN TutorialStep_2");
		// Dropping the last "next 1" keeps the step on its final page, before it returns to the
		// list.
		Play(Step2[..^1]);
		Assert.Equal("UI_TITLE_327", tm._mentLabel.text);
		Assert.Equal(1, pd._tutorialChk[2]);
		Assert.Equal(dia + 1, pd.diamond);	// the step's start only (reopening help)
	}

	[Fact]
	public void BackKeyAsksToEndTheTutorialAndClosesTheAsk()
	{
		Start();
		Run.Cmd("back");
		Assert.True(GameData.Instance._uiMN._noticePopupState);
		Assert.Equal("TUTO_END_CHK", GameData.Instance._uiMN._labelList[0].text);
		Run.Cmd("back");
		Assert.False(GameData.Instance._uiMN._noticePopupState);
		Assert.True(tm._tutorialState);
	}

	// A guided page waits for the popup to come to rest at (0,0,0), not for the tap.
	[Fact]
	public void ActionPageAdvancesOnlyWhenThePopupIsAtRest()
	{
		Start();
		Run.Cmd("send TutorialMN SkipTutorial");
		Run.Cmd("send TutorialMN TutorialStep_2");
		Next(3);
		// Page 3 waits for an action, so the taps beyond it do nothing.
		Assert.Equal(3, tm._currentTutorialProgress);
		Run.Cmd("wait 1");
		Assert.Equal(3, tm._currentTutorialProgress);
		// A 2 s tween keeps the popup moving for a while after it opens, so the page cannot
		// advance yet.
		GameData.Instance._uiMN._tweenPos[12].duration = 2f;
		Run.Cmd("send UIMN OpenMicrodustInfoPopup");
		Assert.Equal(3, tm._currentTutorialProgress);
		Run.Cmd("wait 2");
		// The page moves only once the popup has come to rest.
		Assert.Equal(4, tm._currentTutorialProgress);
	}

	// Next is ignored inside the debounce time after a page change.
	[Fact]
	public void NextIsIgnoredRightAfterAPageChange()
	{
		Start();
		Run.Cmd("send TutorialMN NextTutorialProgress");
		Assert.Equal(1, tm._currentTutorialProgress);
		// From here the limit is 1 s. One call still advances, and the calls right after it are
		// ignored until a wait of that length.
		tm._btnDelayTimerLimit = 1f;
		Run.Cmd("send TutorialMN NextTutorialProgress");
		Run.Cmd("send TutorialMN NextTutorialProgress");
		Assert.Equal(2, tm._currentTutorialProgress);
		Run.Cmd("send TutorialMN NextTutorialProgress");
		Assert.Equal(2, tm._currentTutorialProgress);
		Run.Cmd("wait 1");
		Run.Cmd("send TutorialMN NextTutorialProgress");
		Assert.Equal(3, tm._currentTutorialProgress);
	}

	// The tutorial's diamonds are carried over capped: more than 6 becomes 6.
	[Theory]
	[InlineData(6, 6)]
	[InlineData(7, 6)]
	public void EndCarriesTheDiamondsOverCapped(long had, long carried)
	{
		Start();
		// Seven is one over the cap, so it checks that the carry is clamped to 6.
		pd.diamond = had;
		Run.Cmd("send TutorialMN EndTutorialDone");
		// _tutorialDia holds the capped amount before the hand-over, and the real data receives it
		// after the wait.
		Assert.Equal(carried, GameData.Instance._tutorialDia);
		Run.Cmd("wait 1");
		Assert.Equal(carried, GameData.Instance._playerData.diamond);
	}
}
