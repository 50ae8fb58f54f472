// Jobs: loading, sign-up and the server jobs (LoadingMN, ServerMN, RewardObj, CouponMN, NoticeMN, RankObj) on the game-server stand-in.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoadingServerTests
{
	static GameData GD { get { return GameData.Instance; } }

	static string Label(int i)
	{
		return GD._uiMN._labelList[i].text;
	}

	[Fact]
	public void NewPlayerNamesThemselvesAndTheTutorialBegins()
	{
		// A new device gets server state 1 and the name popup (_tweenPos[21]).
		Run.Launch();
		Assert.Equal(1, GD._serverLoadState);
		Assert.True(GD._uiMN._tweenPos[21].gameObject.activeSelf);
		// "A" is refused with UI_TITLE_162; a unique name is then accepted, starting the tutorial
		// in play.
		Run.Register("A");
		Assert.Equal("UI_TITLE_162", Label(61));
		string name = Run.Unique("N");
		Run.Register(name);
		Assert.Equal(name, Label(58));
		Assert.True(GD._isNowTutorial);
		Assert.Equal(4, GD._gameLoadingState);
		Assert.True(GD._tutorialMN._tutorialState);
		Assert.True(GD._index > 0);

		// Registering the same name from a fresh launch gives UI_TITLE_166, and play doesn't
		// begin.
		Run.Launch();
		Run.Register(name);
		Assert.Equal("UI_TITLE_166", Label(61));
		Assert.NotEqual(4, GD._gameLoadingState);
	}

	[Fact]
	public void ReturningPlayerPlaysWithSavedGoldAndName()
	{
		string name = Run.Unique("R");
		Run.Returning(name, 45678);
		// State 2 marks a known player: the saved gold and name are loaded and the loading
		// screen's falling fish are cleared.
		Assert.Equal(2, GD._serverLoadState);
		Assert.Equal(4, GD._gameLoadingState);
		Assert.False(GD._isNowTutorial);
		Assert.Equal(45678L, GD._playerData.gold);
		Assert.Equal(name, Label(58));
		Assert.Empty(GD._loadingMN._fallingFishList);
	}

	[Fact]
	public void GoldFishTappedOnTheLoadingScreenGivesTenGold()
	{
		Run.Launch();
		Run.Cmd("wait 2");
		FallingFish gold = null;
		foreach (GameObject f in GD._loadingMN._fallingFishList)
		{
			// Type 1 is a gold fish; tapping it adds 10 gold and removes it from the list.
			if (f.GetComponent<FallingFish>().type == 1) gold = f.GetComponent<FallingFish>();
		}
		long before = GD._playerData.gold;
		gold.ClickGoldFish();
		Assert.Equal(before + 10, GD._playerData.gold);
		Assert.DoesNotContain(gold.gameObject, GD._loadingMN._fallingFishList);
	}

	[Fact]
	public void ForcedUpdateAndBlackListBlockTheGame()
	{
		// A new device id for each run; with server version 1.0.46 loading stops at state 990 and
		// the popup button opens UpdateLink, and the finally sets 1.0.45 back.
		Environment.SetEnvironmentVariable("GAME_DEVICE_ID", "dev-" + Guid.NewGuid().ToString("N"));
		Run.Fresh(1);
		Host.Game.gameServer.SetVersion("1.0.46");
		try
		{
			Run.Cmd("wait 1");
			Assert.Equal(990, GD._serverLoadState);
			Assert.Equal("UpdateLink", GD._uiMN._popUpBtn[0].functionName);
			Assert.NotEqual(4, GD._gameLoadingState);
		}
		finally
		{
			Host.Game.gameServer.SetVersion("1.0.45");
		}

		// A black-listed device stops at state 999 with LOADING_ERR_3.
		Environment.SetEnvironmentVariable("GAME_DEVICE_ID", "black-listed-device");
		Run.Fresh(1);
		Run.Cmd("wait 1");
		Assert.Equal(999, GD._serverLoadState);
		Assert.Equal("LOADING_ERR_3", Label(0));
		Assert.NotEqual(4, GD._gameLoadingState);
	}

	[Fact]
	public void StatusLoopUploadsAndQuitsABlackListedDevice()
	{
		string device = Run.Returning(Run.Unique("S"));
		// The 31 s status round uploads maxGold 987654, and the ranking shows it in thousands,
		// 987.
		GD._playerData.maxGold = 987654;
		Run.Cmd("wait 31");
		Run.Cmd("send ServerMN ShowRankTop");
		Run.Cmd("wait 2");
		Assert.Contains(GD._serverMN._rankList, r => r.GetComponent<RankObj>().Gold == 987);

		Run.Cmd("send UIMN CloseAllPopup");
		// A device black-listed while playing gets LOADING_ERR_3 at the next status round, the
		// loading state drops to 0, and the OK quits.
		Host.Game.gameServer.BlackList(device);
		Run.Cmd("wait 31");
		Assert.Equal("LOADING_ERR_3", Label(0));
		Assert.Equal(0, GD._gameLoadingState);
		Run.Cmd("click _popUpBtn[0]");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void NoticesShowOnceEach()
	{
		Run.Returning(Run.Unique("T"));
		NoticeMN notice = GD._noticeMN;
		Assert.True(notice._noticePopup.activeSelf);
		string first = notice._noticeText.text;
		// Two notices: the first ReadChk shows the next, the second closes the popup, and once
		// saved a relaunch shows none.
		Run.Cmd("send NoticeMN ReadChk");
		Assert.NotEqual(first, notice._noticeText.text);
		Run.Cmd("send NoticeMN ReadChk");
		Assert.False(notice._noticePopup.activeSelf);
		GD.SaveData();

		Run.Again(1);
		Run.Cmd("wait 2");
		Assert.Equal(4, GD._gameLoadingState);
		Assert.False(GD._noticeMN._noticePopup.activeSelf);
	}

	[Fact]
	public void CouponsGrantOnConfirmAndRefuseBadCodes()
	{
		Run.Returning(Run.Unique("C"), 1000);
		// "type" fills the code input, ChkCoupon checks it and _popUpBtn[1] confirms; GOLD10000
		// takes 1000 to 11000.
		Run.Cmd("type _codeInput GOLD10000");
		Run.Cmd("send CouponMN ChkCoupon");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(11000L, GD._playerData.gold);
		long dia = GD._playerData.diamond;
		Run.Cmd("type _codeInput DIA50");
		Run.Cmd("send CouponMN ChkCoupon");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(dia + 50, GD._playerData.diamond);
		// SKIN1 grants store skin 1 and applies it, with gold unchanged.
		Run.Cmd("type _codeInput SKIN1");
		Run.Cmd("send CouponMN ChkCoupon");
		Run.Cmd("click _popUpBtn[1]");
		Assert.Equal(1, GD._playerData.currentStoreTheme);
		Assert.True(GD._playerData._storeDataList[1].purchased);
		Assert.Equal(11000L, GD._playerData.gold);

		// A used code gives RETURN_1, as does OLDGOLD; unknown codes and GOLD give RETURN_0, and
		// gold stays 11000.
		Run.Cmd("type _codeInput GOLD10000");
		Run.Cmd("send CouponMN ChkCoupon");
		Assert.Equal("COUPONE_RETURN_1", Label(0));
		Run.Cmd("type _codeInput NOSUCHCODE");
		Run.Cmd("send CouponMN ChkCoupon");
		Assert.Equal("COUPONE_RETURN_0", Label(0));
		Run.Cmd("type _codeInput OLDGOLD");
		Run.Cmd("send CouponMN ChkCoupon");
		Assert.Equal("COUPONE_RETURN_1", Label(0));
		Run.Cmd("type _codeInput GOLD");
		Run.Cmd("send CouponMN ChkCoupon");
		Assert.Equal("COUPONE_RETURN_0", Label(0));
		Assert.Equal(11000L, GD._playerData.gold);
	}

	[Fact]
	public void RankingListsUploadedPlayersAndCachesWithinTheCooldown()
	{
		// Ranks show maxGold divided by 1000, so 4000000 → 4000, and each row's index label shows
		// its rank.
		Run.Returning(Run.Unique("K"), 5000000);
		Run.Returning(Run.Unique("K"), 4000000);
		Run.Cmd("send ServerMN ShowRankTop");
		Run.Cmd("wait 2");
		ServerMN server = GD._serverMN;
		int rows = server._rankList.Count;
		Assert.True(rows >= 2);
		RankObj mine = server._rankList.Find(r => r.GetComponent<RankObj>().index == GD._index).GetComponent<RankObj>();
		Assert.Equal(4000L, mine.Gold);
		Assert.Equal(mine.Rank.ToString(), mine._index.text);

		// A third player with 9000000 takes rank 1; asked again after maxGold is set to 1, the
		// list still shows 9000 at the top.
		Run.Returning(Run.Unique("K"), 9000000);
		Run.Cmd("send ServerMN ShowRankTop");
		Run.Cmd("wait 2");
		Assert.Equal(1, GD._serverMN._rankList[0].GetComponent<RankObj>().Rank);
		Assert.Equal(9000L, GD._serverMN._rankList[0].GetComponent<RankObj>().Gold);
		GD._playerData.maxGold = 1;
		Run.Cmd("send ServerMN ShowRankTop");
		Run.Cmd("wait 2");
		Assert.Equal(9000L, GD._serverMN._rankList[0].GetComponent<RankObj>().Gold);
	}

	// The server gone after the status upload: the ranking's failure, and my rank's, is told (a toast) as the loading is lifted.
	[Fact]
	public void AFailedRankRequestIsTold()
	{
		Run.Returning(Run.Unique("K"));
		ServerMN server = GD._serverMN;
		Run.Cmd("send ServerMN ShowRankTop");
		Run.Cmd("wait 0.5");
		// Pointing _url at an address nothing answers makes the request fail, and the toast in
		// label 43 names the address.
		server._url = "http://127.0.0.1:9";
		Run.Cmd("wait 1");
		Assert.Contains("127.0.0.1:9", Label(43));

		Run.Cmd("send UIMN ResetToast");
		// Myrank run directly fails the same way and is told the same way.
		server.StartCoroutine(server.Myrank());
		Run.Cmd("wait 1");
		Assert.Contains("127.0.0.1:9", Label(43));
	}

	[Fact]
	public void MailboxRewardsAndWelcomeRewardAreClaimedOnce()
	{
		Run.Returning(Run.Unique("M"), 1000);
		// The mailbox holds a server gift (_originIndex not -1) and the welcome reward; confirming
		// the gift adds 5000 gold.
		Run.Cmd("send UIMN RewardTap");
		Run.Cmd("wait 1");
		ServerMN server = GD._serverMN;
		Assert.Equal(2, server._rewardObjList.Count);
		GameObject gift = server._rewardObjList.Find(r => r.GetComponent<RewardObj>()._originIndex != -1);
		gift.SendMessage("OnClick");
		Run.Cmd("click _popUpBtn[1]");
		Run.Cmd("wait 1");
		Assert.Equal(6000L, GD._playerData.gold);
		Assert.Single(server._rewardObjList);

		long dia = GD._playerData.diamond;
		// The welcome reward adds 10 diamonds at once and sets firstMessageReward to 2.
		server._rewardObjList[0].SendMessage("OnClick");
		Assert.Equal(dia + 10, GD._playerData.diamond);
		Assert.Empty(server._rewardObjList);
		Assert.Equal(2, GD._playerData.firstMessageReward);

		// After a forced refresh the mailbox stays empty: neither reward comes back.
		server.rewardUpdateChk = true;
		Run.Cmd("send UIMN RewardTap");
		Run.Cmd("wait 1");
		Assert.Empty(server._rewardObjList);
	}

	[Fact]
	public void ReferralGivesTenDiamondsOnceAndRefusesOwnAndUnknownCodes()
	{
		Run.Returning(Run.Unique("F"));
		string friend = GD._userNum;
		Run.Returning(Run.Unique("F"));
		string own = GD._userNum;
		long dia = GD._playerData.diamond;

		// The player's own code gives RESPONCE_2 and an unknown one RESPONCE_1; the first player's
		// code gives RESPONCE_0 and 10 diamonds, and using it again gives nothing.
		Run.Cmd("type _recommandCode " + own);
		Run.Cmd("send ServerMN RecommandInsert");
		Assert.Equal("RECOMMAND_RESPONCE_2", Label(0));
		Run.Cmd("type _recommandCode 999999");
		Run.Cmd("send ServerMN RecommandInsert");
		Assert.Equal("RECOMMAND_RESPONCE_1", Label(0));
		Assert.Equal(dia, GD._playerData.diamond);

		Run.Cmd("type _recommandCode " + friend);
		Run.Cmd("send ServerMN RecommandInsert");
		Assert.Equal("RECOMMAND_RESPONCE_0", Label(0));
		Assert.Equal(dia + 10, GD._playerData.diamond);
		Run.Cmd("type _recommandCode " + friend);
		Run.Cmd("send ServerMN RecommandInsert");
		Assert.Equal(dia + 10, GD._playerData.diamond);
	}

	[Fact]
	public void AFailedSaveIsSentToTheErrorLog()
	{
		string name = Run.Unique("E");
		Run.Returning(name);
		// A directory named like the save file makes the write fail, and the server's error log
		// gets an entry starting with the player's name.
		Directory.CreateDirectory(Path.Combine(Run.DataDir, "SaveFile" + GD._playerData._nowSaveNumber + ".dat"));
		GD.SaveData();
		Run.Cmd("wait 1");
		Assert.Contains(Host.Game.gameServer.ErrLog, e => e.StartsWith(name + "'s error : 0)Save to SaveData.dat"));
	}

	[Fact]
	public void DustMonitorSetsTheGradeOrTurnsItselfOff()
	{
		Run.Returning(Run.Unique("D"));
		// Region 3 gives a dust value of 160 and grade 4; region 2 gives grade 3 with a 0.02 buff.
		Run.Cmd("send MicrodustMN SetDustLocalChoose 3");
		Run.Cmd("wait 1");
		Assert.Equal(160.0, GD._nowDustValue);
		Assert.Equal(4, GD._nowDustGradeValue.grade);
		Run.Cmd("send MicrodustMN SetDustLocalChoose 2");
		Run.Cmd("wait 1");
		Assert.Equal(3, GD._nowDustGradeValue.grade);
		Assert.Equal(0.02f, GD._nowDustGradeValue.buff);

		string hosts = Environment.GetEnvironmentVariable("GAME_HOSTS");
		// GAME_HOSTS sends the monitor's host to an address nothing answers; the failure turns
		// dust use off at grade 0, and the finally restores the variable.
		Environment.SetEnvironmentVariable("GAME_HOSTS", "dust-monitor.example=127.0.0.1:9");
		try
		{
			Run.Cmd("send MicrodustMN SetDustLocalChoose 2");
			Run.Cmd("wait 1");
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_HOSTS", hosts);
		}
		Assert.False(GD._nowDustUse);
		Assert.Equal(0, GD._nowDustGradeValue.grade);
	}

	// At load, on a new day since _dailyChkTime (the device's date), the once-a-day marks reset; on the same day they stay.
	[Fact]
	public void ANewDayAtLoadResetsTheOnceADayMarks()
	{
		Run.Returning(Run.Unique("Y"));
		Run.Cmd("send MicrodustMN SetDustLocalChoose 3");
		// On the same day a reload keeps the region mark at 1; with _dailyChkTime set a day back,
		// the next reload resets it to 0, refills the ad count to 1 and stamps today.
		GD._playerData.dailyFreeAdsDiaCount = 0;
		GD.SaveData();
		Run.Again(1);
		Run.Cmd("wait 2");
		Assert.Equal(1, GD._playerData._oneDaySelectRegionMicrodust);
		GD._playerData._dailyChkTime = DateTime.Today.AddDays(-1).Ticks;
		GD.SaveData();
		Run.Again(1);
		Run.Cmd("wait 2");
		Assert.Equal(0, GD._playerData._oneDaySelectRegionMicrodust);
		Assert.Equal(1, GD._playerData.dailyFreeAdsDiaCount);
		Assert.Equal(DateTime.Today.Ticks, GD._playerData._dailyChkTime);
	}
}
