// Jobs: the Android back key (BackKeyMN) in its states, and the language change (UIMN.LanguageSelect).
using System;
using UnityEngine;
using Xunit;

public class BackKeyLanguageTests
{
	static UIMN ui { get { return GameData.Instance._uiMN; } }
	static BackKeyMN back { get { return GameData.Instance._backKeyMN; } }

	// A saved player launched again: the server's two notices show (notice state); back reads them, the home button leaves them.
	static void MainScreen()
	{
		// The prefix gives this file its own saved player, kept apart from the other files'
		// players.
		Run.Returning(Run.Unique("B"));
		Run.Cmd("back");
		Run.Cmd("back");
		// After the two backs the season popup is open (seasonA state). HomeScene leaves it, so
		// the next back meets the normal state's exit question.
		Run.Cmd("send UIMN HomeScene");
	}

	[Fact]
	public void BackOnMainScreenAsksToExitAndYesQuits()
	{
		MainScreen();
		Run.Cmd("back");
		Assert.True(ui._noticePopupState);
		Assert.Equal("GAME_END_CHK", ui._labelList[0].text);
		// The exit question pauses play until it is answered.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Engine.QuitRequested);
		// Button 1 is the yes, which requests the quit.
		Run.Cmd("click _popUpBtn[1]");
		Assert.True(Engine.QuitRequested);
	}

	// Notice state (the server's notices at start): each back reads one (NoticeMN.ReadChk), the last one closes the popup and
	// opens the season popup (seasonA state); back closes it, and the staff-salary note it shows keeps play paused until back.
	[Fact]
	public void BackReadsTheServerNoticesOneByOneThenClosesTheSeasonPopupAndItsNote()
	{
		Run.Returning(Run.Unique("B"));
		NoticeMN notice = GameData.Instance._noticeMN;
		Assert.Equal(BackKeyMN.BackKeyState.notice, back._backKeyState);
		// The back steps below rely on exactly two notices.
		Assert.Equal(2, GameData.Instance._noticeIndex.Count);
		Assert.True(notice._noticePopup.activeSelf);
		string first = notice._noticeText.text;
		Run.Cmd("back");
		Assert.Single(GameData.Instance._noticeIndex);
		Assert.NotEqual(first, notice._noticeText.text);
		Run.Cmd("back");
		Assert.Empty(GameData.Instance._noticeIndex);
		Assert.False(notice._noticePopup.activeSelf);
		Assert.Equal(BackKeyMN.BackKeyState.seasonA, back._backKeyState);
		Run.Cmd("back");
		Assert.False(ui._tweenPos[26].gameObject.activeSelf);
		Assert.Equal("UI_TITLE_241", ui._labelList[0].text);
		// The salary note keeps time stopped, so no customer arrives in these 10 seconds.
		Run.Cmd("wait 10");
		Assert.Empty(GameData.Instance._orderMN._currentOrderList);
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Assert.Equal(1f, Time.timeScale);
	}

	// With no season package on sale, reading the last notice closes it and play resumes (normal state).
	[Fact]
	public void WithNoSeasonOnSaleTheLastNoticeResumesPlay()
	{
		Run.Returning(Run.Unique("B"));
		// Set before the backs, because the last notice reads this flag as it closes.
		GameData.Instance._bankMN._seasonItemEnable = false;
		Run.Cmd("back");
		Run.Cmd("back");
		Assert.False(GameData.Instance._noticeMN._noticePopup.activeSelf);
		Assert.Equal(BackKeyMN.BackKeyState.normal, back._backKeyState);
		Assert.Equal(1f, Time.timeScale);
	}

	// Normal state: an open notice closes first (inside a popup or not); an open popup closes without the exit question.
	[Fact]
	public void BackClosesTheNoticeThenThePopupBeforeAskingToExit()
	{
		MainScreen();
		Run.Cmd("send UIMN OpenBankPopup");
		// A notice over a popup: the first back closes only the notice.
		ui.NoticePopupOpen(0, "notice");
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Assert.True(ui._popupState);
		Run.Cmd("back");
		Assert.False(ui._popupState);
		Assert.False(ui._noticePopupState);
		Assert.Equal(1f, Time.timeScale);
		// A notice with no popup beneath closes alone and resumes play.
		ui.NoticePopupOpen(0, "notice");
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Assert.Equal(1f, Time.timeScale);
	}

	// While loading (the nickname popup) the back key does nothing: none state, and normal state before play (state 4).
	[Fact]
	public void BackDoesNothingWhileLoading()
	{
		Run.Launch();
		Assert.Equal(BackKeyMN.BackKeyState.none, back._backKeyState);
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		// Normal state while loading still leaves back without effect.
		Run.Cmd("send BackKeyMN Normal");
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
	}

	// Exit state (no server): back closes the error notice, then asks to exit; time stays stopped.
	[Fact]
	public void BackWithoutServerClosesTheErrorThenAsksToExit()
	{
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		// Nothing listens on port 1, so loading fails and ends in the canExit state. The finally
		// block restores the variable even if Launch throws, so later launches reach the server.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:1/");
		try
		{
			Run.Launch();
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
		}
		Assert.Equal(BackKeyMN.BackKeyState.canExit, back._backKeyState);
		Assert.Equal("LOADING_ERR_0", ui._labelList[0].text);
		Run.Cmd("back");
		Assert.False(ui._noticePopupState);
		Run.Cmd("back");
		Assert.True(ui._noticePopupState);
		// The exit question's yes button calls EndGame.
		Assert.Equal("EndGame", ui._popUpBtn[1].functionName);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ChoosingALanguageStoresItAndTheNextLaunchUsesIt()
	{
		MainScreen();
		Run.Cmd("send UIMN OpenLangugeSet");
		// Index 2 is Japanese. It is stored on the player and applied to Localization at once.
		Run.Cmd("send UIMN LanguageSelect 2");
		Assert.Equal("Japanese", GameData.Instance._playerData._language);
		Assert.Equal("Japanese", Localization.language);
		Assert.Equal("RECOMMAND_COUNT", GameData.Instance._uiMN._labelList[64].text);
		Run.Cmd("send UIMN CloseLanguagePopup");
		Assert.Equal("Japanese", GameData.Instance._uiMN._labelList[73].text);
		Run.Cmd("send UIMN OpenLangugeSet");
		// On reopening, the popup marks the stored choice and no other.
		Assert.True(GameData.Instance._uiMN._languageSelectList[2].activeSelf);
		Assert.False(GameData.Instance._uiMN._languageSelectList[0].activeSelf);
		Run.Again();
		// After the relaunch the language is applied within 0.2 s of start.
		Run.Cmd("wait 0.2");
		Assert.Equal("Japanese", Localization.language);
		Run.Again(1);
		Run.Cmd("wait 2");
		Assert.Equal("Japanese", GameData.Instance._playerData._language);	// not saved since: loaded from the start's PlayerPrefs
	}
}
