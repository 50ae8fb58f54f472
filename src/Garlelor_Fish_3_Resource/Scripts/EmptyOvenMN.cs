using UnityEngine;
using System.Collections.Generic;

// One oven space of the kitchen: empty, an oven (1..99) or an air cleaner (>= 100).
public class EmptyOvenMN : MonoBehaviour
{
	public int _btnOrder;						// slot index
	public int _typeOven;						// 0 none, 1..3 oven kinds, >= 100 air cleaner
	public bool _purchased;						// slot unlocked
	public int currentMecroFishType = 1;		// fish the manager grills here
	public OvenItmeMN _ovenItem;
	public List<GameObject> _fireList = new List<GameObject>();
	public List<float> _microDustOccurGrade = new List<float>();	// pollution % per oven kind
	public float cleanerTotal;					// air cleaners' reduction %
	public int buyItemGold;						// gold paid for the item, refunded on bankruptcy
	public UIWidget _ovenColor;					// the oven's tinted picture

	// Sets the item's state from _typeOven.
	public void InitSpace()
	{
		_ovenItem._mptyOvenMN = this;
		// A zero buyItemGold on an occupied space means it came from a save, so the price of its
		// current kind is used as the refund.
		if (buyItemGold == 0 && _typeOven > 0)
		{
			// Cost index: oven kinds 1..3 use 0..2, an air cleaner uses 3.
			buyItemGold = GameData.Instance._kitchenMN._cost[_typeOven >= 100 ? 3 : _typeOven - 1];	// loaded from a save: its kind's price
		}
		if (_typeOven >= 100)
		{
			_ovenItem.itemType = 3;
			_ovenItem._ovenState = OvenItmeMN.OvenState.airClear;
			cleanerTotal = GameData.Instance._kitchenMN._microDustDecreaseRate[0] + GameData.Instance._researchCenterMN.AirCleanerUp();
		}
		else if (_typeOven > 0)
		{
			// Oven kinds are zero-based in itemType; 3 is kept for the air cleaner.
			_ovenItem.itemType = _typeOven - 1;
			_ovenItem.OvenTimerInit();
			// A space that held an air cleaner and now holds an oven must leave the airClear
			// state.
			if (_ovenItem._ovenState == OvenItmeMN.OvenState.airClear)
			{
				_ovenItem._ovenState = OvenItmeMN.OvenState.empty;
			}
		}
		else
		{
			_ovenItem._ovenState = OvenItmeMN.OvenState.empty;
		}
	}

	// Popup OK targets: install oven kind 1/2/3 or the air cleaner.
	public void NewOven()
	{
		Install(1, 0);
	}

	public void NewOven_1()
	{
		Install(2, 1);
	}

	public void NewOven_2()
	{
		Install(3, 2);
	}

	public void NewAirClear()
	{
		Install(100, 3);
	}

	// Pays KitchenMN._cost[costIndex] and puts the item on this space.
	void Install(int type, int costIndex)
	{
		int cost = GameData.Instance._kitchenMN._cost[costIndex];
		GameData.Instance._uiMN.CloseAllNoticePopup();
		// Gold is checked before anything is paid or changed; on a shortfall only the notice
		// opens.
		if (GameData.Instance._playerData.gold < cost)
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, Localization.Get("GOLD_LACK"), null, string.Empty, 1);
			return;
		}
		GameData.Instance._gm.GoldGet(-cost, true);
		GameData.Instance._taxMN.ApplyTaxData(1, cost);
		if (type >= 100)
		{
			// Every air cleaner bought adds 0.2 to the discount.
			GameData.Instance._playerData.currentDiscountMicrodust += 0.2f;	// an air cleaner bought
		}
		buyItemGold = cost;
		SetType(type);
		GameData.Instance._uiMN.CloseAllPopup();
		GameData.Instance._uiMN._tweenPos[0].gameObject.SetActive(true);	// the oven shop slides away (tutorial step 3 waits for it)
	}

	// Writes the type into the save and the item.
	void SetType(int type)
	{
		_typeOven = type;
		GameData.OvenSpaceData data = GameData.Instance._playerData._ovenSpaceDataDic[_btnOrder];
		data.type = type;
		// Any installed item starts at level 1; an emptied space goes back to level 0.
		data.level = type > 0 ? 1 : 0;
		GameData.Instance._playerData._ovenSpaceDataDic[_btnOrder] = data;
		// InitSpace runs after _typeOven is set, so the item follows the new type.
		InitSpace();
		GameData.Instance.SaveData();
	}

	// Asks before selling the item.
	public void DeleteItem()
	{
		if (_typeOven == 0)
		{
			return;
		}
		GameData.Instance._uiMN.NoticePopupOpen(1, Localization.Get("OVEN_DELETE"), gameObject, "DelteItemDone", 0);
	}

	// Sells the item: the fish on it is lost, its price comes back.
	public void DelteItemDone()
	{
		GameData.Instance._uiMN.CloseAllNoticePopup();
		// The oven is reset before the refund, so a fish on it is lost.
		_ovenItem.ResetOvenItem(true);
		GameData.Instance._gm.GoldGet(buyItemGold, true);
		GameData.Instance._taxMN.ApplyTaxData(9, buyItemGold);
		// Zeroed so that the same price cannot be refunded twice.
		buyItemGold = 0;
		SetType(0);
		GameData.Instance._uiMN.CloseAllPopup();
	}

	// Replaces the oven by the next kind, paying that kind's price.
	public void UpgradeItem()
	{
		// Only kinds 1 and 2 can be upgraded; an empty space, kind 3 and the air cleaner all get
		// the max notice.
		if (_typeOven < 1 || _typeOven >= 3)
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, Localization.Get("OVEN_UPGRADE_MAX"), null, string.Empty, 1);
			return;
		}
		// Since the cost index is kind - 1, _cost[_typeOven] is the next kind's price: kind 1 pays
		// _cost[1].
		int cost = GameData.Instance._kitchenMN._cost[_typeOven];
		if (GameData.Instance._playerData.gold < cost)
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, Localization.Get("GOLD_LACK"), null, string.Empty, 1);
			return;
		}
		GameData.Instance._gm.GoldGet(-cost, true);
		GameData.Instance._taxMN.ApplyTaxData(5, cost);
		// Adds up, so selling later refunds the purchase and every upgrade.
		buyItemGold += cost;
		SetType(_typeOven + 1);
	}

	// Asks before buying this locked space: its gold price, or its diamond price when it has none in gold.
	public void SpacePurchase()
	{
		KitchenMN km = GameData.Instance._kitchenMN;
		string price = km._ovenPurhcaseCost_Gold[_btnOrder] > 0 ? GameData.Instance._unitChangeMN.ChangeUnit(km._ovenPurhcaseCost_Gold[_btnOrder]) : km._ovenPurhcaseCost_Dia[_btnOrder].ToString();
		// The space number is shown 1-based.
		string str = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("OVEN_SPACE_PURCHASE"), (_btnOrder + 1).ToString(), price);
		GameData.Instance._uiMN.NoticePopupOpen(1, str, gameObject, "SpacePurchaseDone", 0);
	}

	// Pays the space's price and unlocks it in the save.
	public void SpacePurchaseDone()
	{
		KitchenMN km = GameData.Instance._kitchenMN;
		GameData.PlayerData pd = GameData.Instance._playerData;
		int gold = km._ovenPurhcaseCost_Gold[_btnOrder];
		int dia = km._ovenPurhcaseCost_Dia[_btnOrder];
		GameData.Instance._uiMN.CloseAllNoticePopup();
		// Picks the same currency as the prompt did: gold when the space has a gold price,
		// otherwise diamonds.
		if (gold > 0 ? pd.gold < gold : pd.diamond < dia)
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, Localization.Get(gold > 0 ? "GOLD_LACK" : "DIA_LACK"), null, string.Empty, 1);
			return;
		}
		if (gold > 0)
		{
			GameData.Instance._gm.GoldGet(-gold, true);
		}
		else
		{
			GameData.Instance._gm.DiaGet(-dia);
		}
		_purchased = true;
		GameData.OvenSpaceData data = pd._ovenSpaceDataDic[_btnOrder];
		data.purchased = true;
		pd._ovenSpaceDataDic[_btnOrder] = data;
		GameData.Instance.SaveData();
	}

	public void OvenColorChange(Color color)
	{
		_ovenColor.color = color;
	}
}
