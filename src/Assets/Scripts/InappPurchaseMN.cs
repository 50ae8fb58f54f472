using UnityEngine;

// In-app purchases of diamonds, slots and packages: the store's payment, then the server's receipt check, then the grant.
public class InappPurchaseMN : MonoBehaviour
{
	public bool _oneStore;			// OneStore build (else Google)
	public bool _globalBuildChk;	// global (non-Korean) build
	public bool _dayChk;
	public bool _disOnePlusOne;		// the pending purchase is the 1+1 offer
	public string productName;		// product being bought

	// diamonds per diamond product and per package (special 0..3, season 4)
	static readonly int[] diaCount = { 100, 550, 1100, 2300, 6000, 12500 };
	static readonly int[] packageDia = { 300, 500, 1000, 2000, 1000 };

	int buyKind;		// pending grant: 0 none, 1 diamonds, 2 slot, 3 package
	int buyIndex;
	bool buyOnePlus;

	void Awake()
	{
		GameData.Instance._inappPurchaseMN = this;
	}

	public void BuyDia(int index, int productIndex, bool newChk)
	{
		Buy(1, index, (newChk ? "dia_new_" : "dia_") + productIndex);
	}

	public void BuyDiaOnePlus(int index, int productIndex)
	{
		Buy(1, index, "dia_oneplus_" + productIndex);
	}

	public void BuySlot(int productIndex, int slot)
	{
		Buy(2, slot, "slot_" + productIndex);
	}

	// Package button: 0..3 special packages, 4 the season package.
	public void BuyPackage(int index)
	{
		Buy(3, index, "package_" + index);
	}

	// Pays in the store, then sends the receipt to the game server's check (or the billing server's, global build).
	void Buy(int kind, int index, string productId)
	{
		productName = productId;
		buyKind = kind;
		buyIndex = index;
		buyOnePlus = _disOnePlusOne;
		GameData.Instance._loadingDelay.LoadingOnOff(true);

		string receipt = Servers.Billing.Purchase(productId);
		if (receipt == null)
		{
			Debug.Log("purchase failed: " + productId);
			buyKind = 0;
			GameData.Instance._loadingDelay.LoadingOnOff(false);
			return;
		}

		ServerMN serverMN = GameData.Instance._serverMN;
		if (_oneStore)
		{
			serverMN.PurchaseChkStart(receipt);
		}
		else if (_globalBuildChk)
		{
			StartCoroutine(serverMN.PostReceipt_Global(productId, receipt));
		}
		else
		{
			StartCoroutine(serverMN.PostRecipt(new PurchaseReceipt { Payload = receipt }));
		}
	}

	// Grants the bought item after the server's receipt check, once.
	public void CallBackBuyDone()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		switch (buyKind)
		{
			case 1:
				GameData.Instance._gm.DiaGet(diaCount[buyIndex] * (buyOnePlus ? 2 : 1));
				if (buyOnePlus)
				{
					pd._onePlusOneDia[buyIndex] = false;
				}
				break;
			case 2:
				pd._canGetClientSlot[buyIndex] = true;
				GameData.Instance._staffMN.InitReOpenStaffSlot();
				break;
			case 3:
				GameData.Instance._gm.DiaGet(packageDia[buyIndex]);
				if (buyIndex < 4)
				{
					pd._specialPackage[buyIndex] = false;
				}
				else
				{
					pd._seasonItemB_Taiwan = true;
				}
				break;
			default:
				return;
		}
		buyKind = 0;
		GameData.Instance.SaveData();
		GameData.Instance._uiMN.NoticePopupOpen(0, Localization.Get("INAPP_DONE"), null, "CloseAllNoticePopup", 0);
	}

	// Closes the special package popup.
	public void SpecialPackageDone()
	{
		GameData.Instance._uiMN._tweenPos[22].gameObject.SetActive(false);
		GameData.Instance._uiMN._popupState = false;
		GameData.Instance._backKeyMN.Normal();
		Time.timeScale = 1f;
	}

	// Closes the season (white day) package popup.
	public void WhiteDayPackageDone()
	{
		GameData.Instance._gm.SeasonPopupTimerSet(false);
		GameData.Instance._backKeyMN.Normal();
		Time.timeScale = 1f;
		GameData.Instance._uiMN.CloseSeasonAPopup();	// may open the staff-salary note, paused
	}
}
