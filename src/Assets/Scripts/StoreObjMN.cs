/*
 * Backs one entry in the store skin list. A click selects it and shows its info through StoreMN.
 * PurchaseStore asks for confirmation with a popup, or finishes right away when the skin is free
 * or already owned. PurchaseStoreDone applies the skin, charges gold or diamonds once, and saves.
 * GameData._storeObjMN holds the single selected entry, so each selection clears the previous
 * one's highlight first.
 */
using UnityEngine;

public class StoreObjMN : MonoBehaviour {

	public int type;
	public int currentBranch;
	public bool purchasedChk;
	public bool notCost = false;
	public bool closeForce = true;

	public GameObject _select;
	public UILabel _titleLabel;
	public UILabel _canUsingSlotCountLabel;
	public UILabel _purchaseCostLabel;

	void Start () {
		
	}

	/// <summary>
	/// Not yet bought: a positive gold cost is checked first, then a positive diamond cost. If the
	/// player can pay, a confirmation popup calls PurchaseStoreDone on this object; if not, a
	/// notice shows the shortage. Free or already bought skins finish right away.
	/// </summary>
	public void PurchaseStore(){
		GameData.StoreLoadData loadData = GameData.Instance._storeLoadDataDic [type];

		if (!purchasedChk) {
			if (loadData.goldCost > 0) {
				if (GameData.Instance._playerData.gold >= loadData.goldCost) {
					string titleStr = GameData.Instance._localizationBuilder.SentenceBuild (
						                  Localization.Get ("STORE_CHANGE_CHK"), Localization.Get (loadData.nameCode));
					GameData.Instance._uiMN.NoticePopupOpen (1, titleStr, this.gameObject, "PurchaseStoreDone", 0);	
				} else {
					string titleStr = GameData.Instance._localizationBuilder.SentenceBuild (
						Localization.Get ("GOLD_LACK"));
					GameData.Instance._uiMN.NoticePopupOpen (0, titleStr, null, string.Empty, 1);	
				}
			} else if (loadData.diaCost > 0) {
				if (GameData.Instance._playerData.diamond >= loadData.diaCost) {
					string titleStr = GameData.Instance._localizationBuilder.SentenceBuild (
						Localization.Get ("STORE_CHANGE_CHK"), Localization.Get (loadData.nameCode));
					GameData.Instance._uiMN.NoticePopupOpen (1, titleStr, this.gameObject, "PurchaseStoreDone", 0);	
				} else {
					string titleStr = GameData.Instance._localizationBuilder.SentenceBuild (
						  Localization.Get ("DIA_LACK"));
					GameData.Instance._uiMN.NoticePopupOpen (0, titleStr, null, string.Empty, 1);	
				}
			} else {
				PurchaseStoreDone ();
			}
		} else {
			PurchaseStoreDone ();
		}

	}

	/// <summary>
	/// Steps: change the skin if it differs from the theme, close popups, set the theme, charge,
	/// then save.
	/// </summary>
	public void PurchaseStoreDone(){
		if (type != GameData.Instance._playerData.currentStoreTheme) {
			GameData.Instance._storeMN.ChangeStoreSkin (type); 
		}

		// When closeForce is false, popup closing is skipped this once and the flag is reset.
		if (closeForce) {
			GameData.Instance._uiMN.CloseAllPopup ();
			GameData.Instance._uiMN.CloseAllNoticePopup ();
		} else {
			closeForce = true;
		}

		GameData.Instance._playerData.currentStoreTheme = type;


		GameData.StoreData storeData = GameData.Instance._playerData._storeDataList [type];
		GameData.StoreLoadData loadData = GameData.Instance._storeLoadDataDic [type];

		if (!notCost) {
			// Charging must come before SaveStoreData, which marks the entry purchased; after that
			// this check stops any later charge.
			if (!storeData.purchased) {
				if (loadData.goldCost > 0) {
					GameData.Instance._gm.GoldGet (-1 * loadData.goldCost, true);
				} else if (loadData.diaCost > 0) {
					GameData.Instance._gm.DiaGet (-1 * loadData.diaCost);
				}
			}
		} else {
			notCost = true;
		}


		GameData.Instance._gm.MorningNightChange ();

		SaveStoreData ();
	}

	/// <summary>
	/// Applies and saves the skin like PurchaseStoreDone, but closes no popup, charges nothing and
	/// skips MorningNightChange.
	/// </summary>
	public void AutoStoreSkinPurchaseDone(){
		if (type != GameData.Instance._playerData.currentStoreTheme) {
			GameData.Instance._storeMN.ChangeStoreSkin (type); 
		}

		GameData.Instance._playerData.currentStoreTheme = type;

		SaveStoreData ();
	}

	/// <summary>
	/// Sets the purchased flag on this object and on its saved entry, writes the entry back into
	/// the dictionary, then saves everything.
	/// </summary>
	public void SaveStoreData(){
		purchasedChk = true;

		GameData.Instance._storeData = GameData.Instance._playerData._storeDataList [type];
		GameData.Instance._storeData.purchased = true;
		GameData.Instance._playerData._storeDataList [type] = GameData.Instance._storeData;

		GameData.Instance.SaveData ();
	}

	/// <summary>
	/// Only the type 0 object acts: it takes the selection from the previous object and shows its
	/// info.
	/// </summary>
	public void InitStoreData(){
		if (type == 0) {
			if (GameData.Instance._storeObjMN != null) {
				GameData.Instance._storeObjMN._select.SetActive (false);
			}
			GameData.Instance._storeObjMN = this;
			ClickStoreObj ();
			_select.SetActive (true);
		}
	}

	/// <summary>
	/// Clears the previous selection's highlight, becomes the selected object and fills the info
	/// panel for its type.
	/// </summary>
	public void ClickStoreObj(){
		if (GameData.Instance._storeObjMN != null) {
			GameData.Instance._storeObjMN._select.SetActive (false);
		}
		GameData.Instance._storeObjMN = this;
		_select.SetActive (true);
		GameData.Instance._storeMN.ShowStoreInfo (type);
	}

}
