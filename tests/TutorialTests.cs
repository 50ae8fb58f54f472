// Jobs: the tutorial (TutorialMN): explanation pages, the step list, a guided step and its reward, skip, the end and hand-over, the back key.
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static TutorialMN tm;

	// The game scene with the tutorial started as the loading code starts it for a new player.
	static void Start()
	{
		Run.Fresh(1);
		Run.Cmd("wait 0.5");
		GameData.Instance._isNowTutorial = true;
		Run.Cmd("send TutorialMN InitTutorial");
		tm = Run.Find<TutorialMN>("TutorialMN");
	}

	static void Next(int times)
	{
		for (int i = 0; i < times; i++) Run.Cmd("click _nextBtn");
	}

	// The microdust step (2): three ments, open the dust popup, seven ments, close it (its close button plays the popup's
	// tween back), the reward page.
	static void PlayStep2()
	{
		Run.Cmd("send TutorialMN TutorialStep_2");
		Next(3);
		Run.Cmd("send UIMN OpenMicrodustInfoPopup");
		Run.Cmd("wait 1");
		Next(7);
		Run.Cmd("send _tweenPos[12] Play false");
		Run.Cmd("wait 1");
	}

	[Fact]
	public void ExplanationPagesLeadToTheListAndAStepRewardsOnce()
	{
		Start();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("STOTU_1", tm._mentLabel_Simple.text);
		Next(20);
		Assert.Equal("STOTU_21", tm._mentLabel_Simple.text);
		Next(1);
		Assert.True(tm._tutorialGroup[3].activeSelf);
		Run.Cmd("send TutorialMN StartDeepTutorial");
		Assert.True(tm._tutorialGroup[1].activeSelf);

		GameData.PlayerData pd = GameData.Instance._playerData;
		PlayStep2();
		Assert.Equal(12, tm._currentTutorialProgress);
		Assert.Equal(1, pd._tutorialChk[2]);
		Assert.Equal(3, pd.tutorialStep);
		Assert.Equal("TUTO_REWARD_MENT", tm._mentLabel.text);
		long dia = pd.diamond;
		Next(1);
		Assert.True(tm._tutorialGroup[1].activeSelf);
		Assert.True(tm._listClearTutorial[2].activeSelf);
		Assert.False(tm._listTodoTutorial[2].activeSelf);

		PlayStep2();
		Assert.Equal("UI_TITLE_327", tm._mentLabel.text);
		Assert.Equal(1, pd._tutorialChk[2]);
		Assert.Equal(dia, pd.diamond);
	}

	[Fact(Skip = "blocked: TaxMN.RestoreScene needs the store table that loading (issue 5) loads")]
	public void SkipThenEndLandsInTheRealGame()
	{
		Start();
		Next(1);
		Run.Cmd("send TutorialMN SkipTutorial");
		Assert.True(tm._tutorialGroup[3].activeSelf);
		Assert.False(tm.tutorialExplainInit);
		Run.Cmd("send TutorialMN EndTutorial");
		Assert.True(GameData.Instance._uiMN._noticePopupState);
		Run.Cmd("click _popUpBtn[1]");
		Run.Cmd("wait 1");
		Assert.False(GameData.Instance._isNowTutorial);
		Assert.False(tm._tutorialState);
		Assert.Equal(4, GameData.Instance._gameLoadingState);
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
		Assert.Equal(3, tm._currentTutorialProgress);
		Run.Cmd("wait 1");
		Assert.Equal(3, tm._currentTutorialProgress);
		GameData.Instance._uiMN._tweenPos[12].duration = 2f;
		Run.Cmd("send UIMN OpenMicrodustInfoPopup");
		Assert.Equal(3, tm._currentTutorialProgress);
		Run.Cmd("wait 2");
		Assert.Equal(4, tm._currentTutorialProgress);
	}

	// Next is ignored inside the debounce time after a page change.
	[Fact]
	public void NextIsIgnoredRightAfterAPageChange()
	{
		Start();
		Run.Cmd("send TutorialMN NextTutorialProgress");
		Assert.Equal(1, tm._currentTutorialProgress);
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

	// The tutorial's diamonds are carried over capped: more than 7 becomes 6.
	[Theory(Skip = "blocked: TaxMN.RestoreScene needs the store table that loading (issue 5) loads")]
	[InlineData(7, 7)]
	[InlineData(8, 6)]
	public void EndCarriesTheDiamondsOverCapped(long had, long carried)
	{
		Start();
		GameData.Instance._playerData.diamond = had;
		Run.Cmd("send TutorialMN EndTutorialDone");
		Assert.Equal(carried, GameData.Instance._tutorialDia);
		Run.Cmd("wait 1");
		Assert.Equal(carried, GameData.Instance._playerData.diamond);
	}
}
