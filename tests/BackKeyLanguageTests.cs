// Jobs: the Android back key (BackKeyMN) in its states, and the language change (UIMN.LanguageSelect).
using UnityEngine;
using Xunit;

public class BackKeyLanguageTests
{
	static UIMN ui;
	static BackKeyMN back;

	// The game scene with the loading state given (4: playing) and the back key in its normal state, as the loading leaves them.
	// (The loading, LoadingMN, is not in yet: until it is, this sets what it would leave.)
	static void MainScreen(int loadingState = 4)
	{
		Run.Fresh(1);
		Run.Cmd("wait 0.2");
		GameData.Instance._orderMN.enabled = false;	// no customers: they need the loading's tables
		GameData.Instance._gameLoadingState = loadingState;
		Run.Cmd("send BackKeyMN Normal");
		ui = GameData.Instance._uiMN;
		back = GameData.Instance._backKeyMN;
	}

	[Fact]
	public void BackOnMainScreenAsksToExitAndYesQuits()
	{
		MainScreen();
		Run.Cmd("back");
		Assert.True(ui._noticePopupState);
		Assert.Equal("GAME_END_CHK", ui._labelList[0].text);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Engine.QuitRequested);
		Run.Cmd("click UIMN/_popUpBtn[1]");
		Assert.True(Engine.QuitRequested);
	}

	// Normal state: an open notice closes first (inside a popup or not); an open popup closes without the exit question.
	[Fact]
	public void BackClosesTheNoticeThenThePopupBeforeAskingToExit()
	{
		MainScreen();
		Run.Cmd("send UIMN OpenBankPopup");
		ui.NoticePopupOpen(0, "notice");
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Assert.True(ui._popupState);
		Run.Cmd("back");
		Assert.False(ui._popupState);
		Assert.False(ui._noticePopupState);
		Assert.Equal(1f, Time.timeScale);
		ui.NoticePopupOpen(0, "notice");
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Assert.Equal(1f, Time.timeScale);
	}

	// The back key does nothing while loading (normal state before state 4) and in the intro and none states.
	[Fact]
	public void BackDoesNothingBeforePlayingOrWhenOff()
	{
		MainScreen(3);
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		GameData.Instance._gameLoadingState = 4;
		back._backKeyState = BackKeyMN.BackKeyState.intro;
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Run.Cmd("send BackKeyMN None");
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
	}

	// Tutorial state: back asks to end the tutorial (EndTutorialDone on TutorialMN); a second back closes that question.
	[Fact]
	public void BackInTutorialAsksToEndItThenClosesTheQuestion()
	{
		MainScreen(5);
		Run.Cmd("send BackKeyMN Tutorial");
		Run.Cmd("back");
		Assert.True(ui._noticePopupState);
		Assert.Equal("TUTO_END_CHK", ui._labelList[0].text);
		Assert.Equal("EndTutorialDone", ui._popUpBtn[1].functionName);
		Assert.Same(GameData.Instance._tutorialMN.gameObject, ui._popUpBtn[1].target);
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
	}

	// Exit state (canExit, set by the server's error paths): asks to exit even while not playing, and always stops time.
	[Fact]
	public void BackInExitStateAsksToExitAndStopsTime()
	{
		MainScreen(0);
		Run.Cmd("send BackKeyMN CanExit");
		Run.Cmd("back");
		Assert.Equal("EndGame", ui._popUpBtn[1].functionName);
		Assert.True(ui._noticePopupState);
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ChoosingALanguageStoresItAndTheNextLaunchUsesIt()
	{
		Run.Fresh(1);
		Run.Cmd("send UIMN OpenLangugeSet");
		Run.Cmd("send UIMN LanguageSelect 2");
		Assert.Equal("Japanese", GameData.Instance._playerData._language);
		Assert.Equal("Japanese", Localization.language);
		Assert.Equal("RECOMMAND_COUNT", GameData.Instance._uiMN._labelList[64].text);
		Run.Cmd("send UIMN CloseLanguagePopup");
		Assert.Equal("Japanese", GameData.Instance._uiMN._labelList[73].text);
		Run.Cmd("send UIMN OpenLangugeSet");
		Assert.True(GameData.Instance._uiMN._languageSelectList[2].activeSelf);
		Assert.False(GameData.Instance._uiMN._languageSelectList[0].activeSelf);
		Run.Again();
		Run.Cmd("wait 0.2");
		Assert.Equal("Japanese", Localization.language);
	}
}
