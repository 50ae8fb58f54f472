// Jobs: store purchases (unpaid and paid), shop items for gold, house ads, rewarded ads, offerwalls, Facebook, cloud save.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PurchaseAdsSocialTests
{
	/// <summary>
	/// Read through GameData.Instance on every access, so after a relaunch, which clears the
	/// GameData instance in Run.Again, it gives the new launch's player data and not the old
	/// object.
	/// </summary>
	static GameData.PlayerData Pd { get { return GameData.Instance._playerData; } }

	// A saved player relaunched into play, through the real loading; the server's notices read and closed.
	static void Game(long gold = 30000)
	{
		// Run.Unique("p") gives a seven-character name: "p" plus six hex characters of a new GUID.
		// Returning registers that name on a new device, sets gold and maxGold to the given
		// amount, saves, relaunches scene 1 and waits 2 seconds.
		Run.Returning(Run.Unique("p"), gold);
		// The loop ends only when ReadChk has taken every entry off _noticeIndex. Without it, a
		// server notice could still be on screen when a test reads a popup.
		while (GameData.Instance._noticeIndex.Count > 0)
		{
			Run.Cmd("send NoticeMN ReadChk");
		}
		// Closes any popup still open so each test begins on the plain play screen.
		Run.Cmd("send UIMN CloseAllPopup");
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing()
	{
		Game();
		long dia = Pd.diamond;
		// The billing server's issued-receipt count is kept so the test can show at the end that
		// none of the three taps below produced a receipt.
		int issued = Servers.Billing.Issued.Count;
		// These are three purchase paths (diamonds, staff slot, package 0), none of them paid for
		// first with PayForTest.
		Run.Cmd("send DiaBuy PurchaseDiaOrGold");
		Run.Cmd("send SlotBuy ClickStaffSlot");
		Run.Cmd("send InappPurchaseMN BuyPackage 0");
		Run.Cmd("wait 1");
		Assert.Equal(dia, Pd.diamond);
		// Slot 1 stays locked and package 0 stays on offer; the paid test shows _specialPackage[0]
		// turning false once the package is bought.
		Assert.False(Pd._canGetClientSlot[1]);
		Assert.True(Pd._specialPackage[0]);
		Assert.Equal(issued, Servers.Billing.Issued.Count);
	}

	[Fact]
	public void PaidDiamondsAreCheckedByTheServerAndGrantedOnce()
	{
		Game();
		long dia = Pd.diamond;
		// The same DiaBuy tap as in the unpaid test, but paid this time, is expected to add 100
		// diamonds and leave dia_0 as the product name.
		Servers.Billing.PayForTest();
		Run.Cmd("send DiaBuy PurchaseDiaOrGold");
		Run.Cmd("wait 1");
		Assert.Equal(dia + 100, Pd.diamond);
		Assert.Equal("dia_0", GameData.Instance._inappPurchaseMN.productName);
		// Calling the buy-done callback a second time for the same purchase must not add a second
		// 100.
		Run.Cmd("send InappPurchaseMN CallBackBuyDone");
		Assert.Equal(dia + 100, Pd.diamond);
	}

	[Fact]
	public void PaidSlotAndPackageAreGranted()
	{
		Game();
		Servers.Billing.PayForTest();
		Run.Cmd("send SlotBuy ClickStaffSlot");
		Run.Cmd("wait 1");
		Assert.True(Pd._canGetClientSlot[1]);
		long dia = Pd.diamond;
		// Each paid purchase here gets its own PayForTest call just before it.
		Servers.Billing.PayForTest();
		Run.Cmd("send InappPurchaseMN BuyPackage 0");
		Run.Cmd("wait 1");
		// Package 0 leaves the offer, and its grant adds 300 diamonds.
		Assert.False(Pd._specialPackage[0]);
		Assert.Equal(dia + 300, Pd.diamond);
	}

	[Fact]
	public void AReceiptTheBillingNeverIssuedFailsTheServerCheck()
	{
		Game();
		long dia = Pd.diamond;
		// BuyDia(0, 0, false) sets up a pending diamond purchase with no payment. A receipt whose
		// orderId the billing server never issued is then posted straight to the server coroutine.
		GameData.Instance._inappPurchaseMN.BuyDia(0, 0, false);
		GameData.Instance._serverMN.StartCoroutine(GameData.Instance._serverMN.PostRecipt(new PurchaseReceipt { Payload = "{\"orderId\":\"forged\"}" }));
		Run.Cmd("wait 1");
		Assert.Equal(dia, Pd.diamond);
	}

	[Fact]
	public void MarketFishIsBoughtForGoldAndTooLittleGoldIsRefused()
	{
		Game(20000);
		Run.Cmd("send UIMN OpenPuhcasePopup");
		Run.Cmd("send PurchaseMN PurchaseSelectFish");
		// The selected market fish costs 1000 gold: 20000 becomes 19000, 10 of fish 0 are added,
		// and the tax manager's _purchaseFishCount rises by the same 1000.
		Assert.Equal(19000, Pd.gold);
		Assert.Equal(10, Pd._collectionDataList[0].count);
		Assert.Equal(1000, GameData.Instance._taxMN._purchaseFishCount);
		Run.Cmd("send PurchaseMN/_currentPurchaseObjList[1] SelectPurchaseItem");
		Assert.True(GameData.Instance._purchaseMN._buyBtn[1].activeSelf);
		// With item 1 selected and its buy button shown, the purchase is refused: gold stays 19000
		// and no entry for fish 1 appears.
		Run.Cmd("send PurchaseMN PurchaseSelectFish");
		Assert.Equal(19000, Pd.gold);
		Assert.False(Pd._collectionDataList.ContainsKey(1));
	}

	[Fact]
	public void RewardedAdCutsMicrodust()
	{
		Game();
		// Starting microDust at 1000 makes any cut from the rewarded ad show as a value below it.
		Pd.microDust = 1000;
		Run.Cmd("send AdsManager PopupDecreaseMicrodust");
		Assert.True(Pd.microDust < 1000);
	}

	// The game's start sets up the ad library (AdsManager) and asks for the front ad (LoadingMN.StartGame);
	// the icon and end ads have no caller in the code (a scene button's static calls), so the test makes them.
	[Fact]
	public void HouseAdsWithNoAdListedLetTheGameGoOn()
	{
		Game();
		// The two-second wait lets the front ad, requested when the game starts, finish before the
		// checks.
		Run.Cmd("wait 2");
		BC21ADLib ads = Run.Find<BC21ADLib>("BC21ADLib");
		Assert.Equal("KO", Singleton<PelraRaPlugin>.Instance.language);
		Assert.True(BC21ADLib.IsClosedADFront);
		// Loading state 4 is the play state; the staff tests treat any other value as still
		// loading.
		Assert.Equal(4, GameData.Instance._gameLoadingState);
		// With no ad listed, the mid ad request from FamousMN's _adsDaySeven leaves the mid panel
		// hidden.
		Run.Cmd("send FamousMN/_adsDaySeven Mid");
		Assert.False(ads.mid.activeSelf);
		BC21ADLib.ReqADIcon();
		BC21ADLib.ReqADIngameIcon(new Vector2(0, 0));
		Run.Cmd("wait 1");
		// After the icon and in-game icon requests, icon slot 0 is shown and slot 1 stays hidden.
		Assert.True(ads.icon[0].activeSelf);
		Assert.False(ads.icon[1].activeSelf);
		BC21ADLib.ReqADEnd();
		Run.Cmd("wait 1");
		Assert.True(ads.end[0].activeSelf);
		// A second end-ad request hides the end panel that the first one showed, and neither
		// request quits the game. With ad-free set, the next test shows the same call quitting.
		BC21ADLib.ReqADEnd();
		Assert.False(ads.end[0].activeSelf);
		// Asking for CPM data and hiding the banner with no ads listed must not stop the game.
		Run.Cmd("gui getCPMData");
		Run.Cmd("gui hideBanner");
		Assert.False(Engine.QuitRequested);
	}

	// The ad library still starting at its first status polls: the plugin keeps polling and uses it only once it is ready.
	[Fact]
	public void TheAdLibraryIsUsedOnlyOnceReady()
	{
		// The fake Android object is set to report "starting" for 1000 status polls, so the plugin
		// cannot see the library as ready within the first 1.5 seconds.
		AndroidJavaObject.StartingPolls = 1000;
		try
		{
			Game();
			Run.Cmd("wait 1.5");
			Assert.False(Singleton<PelraRaPlugin>.Instance.isUsePelraRa());
			// With no polls left in the starting state, the next poll finds the library ready.
			AndroidJavaObject.StartingPolls = 0;
			Run.Cmd("wait 1.5");
			Assert.True(Singleton<PelraRaPlugin>.Instance.isUsePelraRa());
		}
		finally
		{
			// The static is reset in finally because tests share one process and run one at a time
			// (Run.cs disables parallel runs), so a failure here would otherwise stall the ads in
			// later tests.
			AndroidJavaObject.StartingPolls = 0;
		}
	}

	[Fact]
	public void AdFreeStopsTheAdsAndTheBackKeyAdQuits()
	{
		Game();
		BC21ADLib ads = Run.Find<BC21ADLib>("BC21ADLib");
		// After setAdFree, the icon request shows nothing, and the end-ad request, which only
		// toggled a panel in the previous test, asks the engine to quit.
		Singleton<PelraRaPlugin>.Instance.setAdFree();
		BC21ADLib.ReqADIcon();
		Run.Cmd("wait 1");
		Assert.False(ads.icon[0].activeSelf);
		BC21ADLib.ReqADEnd();
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void OfferwallsWithZeroBalanceGrantNothing()
	{
		Game();
		long dia = Pd.diamond;
		// With a zero balance, opening both offerwalls and fetching TNK points leaves diamonds
		// unchanged.
		Run.Cmd("send TapJoyMN ShowTapJoyAds");
		Run.Cmd("send TNKMN ShowAds");
		Run.Cmd("send TNKMN GetPoint");
		Assert.Equal(dia, Pd.diamond);
	}

	// The SDK's answer when the player closes the friend invite dialog: no recipients.
	class ClosedInvite : Facebook.Unity.IAppRequestResult
	{
		public string Error { get { return null; } }
		public bool Cancelled { get { return true; } }
		public string RawResult { get { return "{\"cancelled\":true}"; } }
		/// <summary>
		/// A new dictionary is built on each read, so a caller that changes it cannot alter the
		/// next result.
		/// </summary>
		public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object> { { "cancelled", true } }; } }
	}

	[Fact]
	public void FacebookLoginUploadShareInvite()
	{
		Game();
		Run.Cmd("send FaceBookMN FaceBookLogin");
		Assert.True(Pd.facebookLogin);
		Run.Cmd("send FaceBookMN FBSShotAndUpload");
		Run.Cmd("wait 2");
		Run.Cmd("send FaceBookMN UploadScreenShot");
		Run.Cmd("wait 2");
		// After the screenshot is taken and uploaded, the famous manager's facebookUpload flag is
		// expected to be cleared.
		Assert.False(GameData.Instance._famouesMN.facebookUpload);
		Run.Cmd("send FaceBookMN ShareLink");
		Assert.True(Pd.shareFacebookLink);
		Run.Cmd("send FaceBookMN FriendList");
		Run.Cmd("send FaceBookMN FriendList");
		Assert.Equal(2, Pd._faceBookFriendList.Count);
		// AppReqestCallback is private, so reflection calls it with the cancelled result; the
		// friend list must keep its two entries.
		typeof(FaceBookMN).GetMethod("AppReqestCallback", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GameData.Instance._faceBookMN, new object[] { new ClosedInvite() });
		Assert.Equal(2, Pd._faceBookFriendList.Count);
		long dia = Pd.diamond;
		Run.Cmd("send FaceBookMN LikeSend");
		// LikeSend opens a popup; its first button grants 10 diamonds.
		Run.Cmd("click _popUpBtn[0]");
		Assert.Equal(dia + 10, Pd.diamond);
	}

	[Fact]
	public void NewerCloudSaveIsWrittenAndAsksToRestart()
	{
		Game(777);
		Run.Cmd("wait 10");	// played longer than the next device
		Run.Cmd("send SocialMN GoogleCloudSave");
		Assert.True(Pd._cloudSaveUse);
		// The save turns on _cloudSaveUse and shows the stored save message on the info label.
		Assert.Equal(Pd._cloudSaveMsg, GameData.Instance._socialMN._cloudSaveInfoLabel.text);

		// A new Game call means a new device and a new registered player, here with 1234 gold.
		Game(1234);	// another device, less played
		Run.Cmd("send SocialMN CloudLoad");
		UIMN ui = GameData.Instance._uiMN;
		// The load popup shows the cloud save's gold, 777, and its second button is set to call
		// LoadCloudSave.
		Assert.Contains("777", ui._labelList[0].text);
		Assert.Equal("LoadCloudSave", ui._popUpBtn[1].functionName);
		Run.Cmd("click _popUpBtn[1]");
		Run.Cmd("wait 1.5");
		Assert.True(GameData.Instance._loadSuccess);
		// After a successful load, the first popup button is set to restart the scene.
		Assert.Equal("LoadSceneAgain", ui._popUpBtn[0].functionName);
		Run.Cmd("back");	// as its OK: the game starts again on the loaded save
		Run.Cmd("wait 2");
		// After the restart, gold is the cloud save's 777, replacing this device's 1234.
		Assert.Equal(777, Pd.gold);
	}

	[Fact]
	public void OlderCloudSaveIsRefused()
	{
		Game();
		Run.Cmd("send SocialMN GoogleCloudSave");
		Run.Cmd("wait 1");
		// The cloud save was written a second before this load, so the running game has played
		// longer than the save. The load is refused, and the only button closes the notice.
		Run.Cmd("send SocialMN CloudLoad");
		Run.Cmd("click _popUpBtn[1]");
		Run.Cmd("wait 1.5");
		Assert.False(GameData.Instance._loadSuccess);
		Assert.Equal("CloseAllNoticePopup", GameData.Instance._uiMN._popUpBtn[0].functionName);
	}
}
