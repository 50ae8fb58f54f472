/*
 * Runs the store skin screen. It loads skin definitions from a JSON text resource into GameData's
 * load dictionary, matches the player's saved per-skin state to the skin objects in _storeList,
 * and applies a skin by switching the shown list entries, pattern, building, background gradient
 * and empty oven colors. LoadStoreData has to finish first, because InitStoreData,
 * ChangeStoreSkin, ShowStoreInfo and the skill methods all look up that dictionary by skin type.
 * ShowStoreInfo fills the info labels and purchase button for one skin, and StoreObjMN instances
 * call back here to change skins. The StoreSkin_Skill methods turn the active skin's skill into a
 * multiplier or a limit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class StoreMN : MonoBehaviour {
	/// <summary>
	/// Parsed JSON array from the last GetStoreData call; each element is one skin definition.
	/// </summary>
	private JsonData _jsonList;
	/// <summary>
	/// Resource path loaded by LoadStoreData through Resources.Load.
	/// </summary>
	public string fileName = "StoreData";

	public List<GameObject> _storeList = new List<GameObject> ();
	public List<GameObject> _showingStoreList = new List<GameObject> ();
	public List<GameObject> _showStoreTileList = new List<GameObject> ();
	public List<GameObject> _pattenrList = new List<GameObject> ();
	public List<GameObject> _ovenShowGroupList = new List<GameObject> ();
	public List<GameObject> _selectOvenPosList = new List<GameObject> ();
	public List<GameObject> _buildingList = new List<GameObject> ();

	/// <summary>
	/// Indexed by skin type: ChangeStoreSkin tints every empty oven with the entry for the applied
	/// skin.
	/// </summary>
	public List<Color> _emptyOvenColor = new List<Color> ();
	/// <summary>
	/// Indexed by skin type through SetBackground, together with the bottom list below, so both
	/// need one entry per skin.
	/// </summary>
	public List<Color> _backGroundColor_Top = new List<Color> ();
	public List<Color> _backGroundColor_Bottom = new List<Color> ();
	/// <summary>
	/// Label slots: 0 cost, 1 skill name and points, 2 localized name, 3 skill explanation, 4 a
	/// copy of the cost.
	/// </summary>
	public List<UILabel> _storeItemInfoLabel = new List<UILabel> ();

	/// <summary>
	/// Indexed by skin type; ShowStoreInfo hands the entry to _storeAnim as its preview texture.
	/// </summary>
	public List<Texture> _storeTexture = new List<Texture> ();
	public List<int> _storeGold = new List<int> ();
	public int _seasonItemCount = 0;

	public List<int> _canUsingSlot = new List<int> ();
	public List<int> _slotSkillValue = new List<int> ();
	public List<string> _storeTitle = new List<string> ();

	public List<GameObject> _purchaseBtn = new List<GameObject> ();
	public List<GameObject> _skillIcon = new List<GameObject> ();
	public List<GameObject> _purchaseIcon = new List<GameObject> ();
	public List<GameObject> _purchaseIcon_Sec = new List<GameObject> ();
	public List<GameObject> _purchaseCostType = new List<GameObject> ();

	public UISprite _backGroundSprite;
	public SpriteAnim _storeAnim;

	public UIScrollView _storeScrollView;

	private void Awake(){
		GameData.Instance._storeMN = this;
	}

	public void SetBackground(int order){
		_backGroundSprite.gradientTop = _backGroundColor_Top [order];
		_backGroundSprite.gradientBottom = _backGroundColor_Bottom [order];

	}

	/// <summary>
	/// Reconciles saved per-skin data with the store objects in three cases: no save, a save with
	/// one entry per object, or a save with fewer entries than objects. Needs _storeLoadDataDic
	/// filled, since ChangeStoreSkin reads it.
	/// </summary>
	public void InitStoreData(){
		if (GameData.Instance._playerData._storeDataList.Count != 0) {
			if (GameData.Instance._playerData._storeDataList.Count == _storeList.Count) {
				for (int i = 0; i < GameData.Instance._playerData._storeDataList.Count; i++) {
					StoreObjMN item = _storeList [i].GetComponent<StoreObjMN> ();

					GameData.StoreData data = GameData.Instance._playerData._storeDataList [i];
					int type = data.type;

					item.currentBranch = GameData.Instance._playerData._storeDataList [i].currentBranch;
					item.purchasedChk = GameData.Instance._playerData._storeDataList [i].purchased;

					// The object whose type equals the saved theme gets its skin applied, but the
					// list index i is passed, so list order has to match type numbering.
					if (GameData.Instance._playerData.currentStoreTheme == item.type) {
						ChangeStoreSkin (i);
					}
				}
			} else {
				for (int i = 0; i < GameData.Instance._playerData._storeDataList.Count; i++) {
					StoreObjMN item = _storeList [i].GetComponent<StoreObjMN> ();

					GameData.StoreData data = GameData.Instance._playerData._storeDataList [i];
					int type = data.type;

					item.currentBranch = GameData.Instance._playerData._storeDataList [i].currentBranch;
					item.purchasedChk = GameData.Instance._playerData._storeDataList [i].purchased;

					if (GameData.Instance._playerData.currentStoreTheme == item.type) {
						ChangeStoreSkin (i);
					}
				}
				// Objects past the saved count have no saved entry; each gets a new entry keyed by
				// its list index and seeded from its inspector values. E.g. 4 saved entries and 6
				// objects add keys 4 and 5.
				for (int i = GameData.Instance._playerData._storeDataList.Count; i < _storeList.Count; i++) {
					Debug.Log ("새로운 스킨 " + i);
					StoreObjMN item = _storeList [i].GetComponent<StoreObjMN> ();
					GameData.Instance._storeData.type = item.type;
					GameData.Instance._storeData.currentBranch = item.currentBranch;
					GameData.Instance._storeData.purchased = item.purchasedChk;

					GameData.Instance._playerData._storeDataList.Add (i, GameData.Instance._storeData);
				}
			}
		} else {
			// No save yet: build a fresh dictionary with one entry per store object, then apply
			// skin 0.
			GameData.Instance._playerData._storeDataList = new Dictionary<int, GameData.StoreData> ();
			for (int i = 0; i < _storeList.Count; i++) {
				StoreObjMN item = _storeList [i].GetComponent<StoreObjMN> ();
				GameData.Instance._storeData.type = item.type;
				GameData.Instance._storeData.currentBranch = item.currentBranch;
				GameData.Instance._storeData.purchased = item.purchasedChk;

				GameData.Instance._playerData._storeDataList.Add (i, GameData.Instance._storeData);
			}
			ChangeStoreSkin (0);
		}
	}
	/// <summary>
	/// Applies a skin. The argument is used as the index into every per-skin list and as the key
	/// into the load dictionary, so these share one numbering.
	/// </summary>
	public void ChangeStoreSkin(int type){
		GameData.Instance._uiMN.ListOrder (_showingStoreList, type, true);
		GameData.Instance._uiMN.ListOrder (_showStoreTileList, type, true);

		// Pattern and building come from the skin's load data, so several skins can share one
		// pattern or building.
		GameData.StoreLoadData storeData = GameData.Instance._storeLoadDataDic [type];

		GameData.Instance._uiMN.ListOrder (_pattenrList, storeData.patternType, true);

		GameData.Instance._uiMN.ListOrder (_buildingList, storeData.buildingType, true);

		SetBackground (type);
		// Tints each of the kitchen's oven spaces with this skin's empty oven color.
		for (int i = 0; i < GameData.Instance._kitchenMN._ovenSpace.Count; i++) {
			GameData.Instance._kitchenMN._ovenSpace [i].GetComponent<EmptyOvenMN> ().OvenColorChange (_emptyOvenColor [type]);
		}
	}

	/// <summary>
	/// Sums _canUsingSlot up to, but not including, index limit. E.g. {1,2,3,4,5,6,7} with the
	/// default 6 gives 21; limit 0 gives 0; a negative limit never breaks and sums all entries.
	/// </summary>
	public int TotalSlotDataCount(int limit = 6){
		int count = 0;

		for (int i = 0; i < _canUsingSlot.Count; i++) {
			if (i == limit) {
				break;
			}
			count += _canUsingSlot [i];
		}
		return count;
	}

	/// <summary>
	/// Plain sum, e.g. branch 2 and oven order 3 give 5.
	/// </summary>
	public int BranchToOrder(int branch, int ovenOrder){
		int order = 0;
		order = branch + ovenOrder;
		return order;
	}

	/// <summary>
	/// Fills the info panel and purchase button for skin type, and shows that skin's background,
	/// building, skill icon and animated preview.
	/// </summary>
	public void ShowStoreInfo(int type){

		// When nothing is selected yet, falls back to the object at the current theme's list
		// index; the purchase flag checked below comes from this selected object.
		if (GameData.Instance._storeObjMN == null) {
			GameData.Instance._storeObjMN = _storeList [GameData.Instance._playerData.currentStoreTheme].GetComponent<StoreObjMN> ();
		}

		GameData.StoreLoadData storeData = GameData.Instance._storeLoadDataDic [type];

		// Index 0 shows cost 0; otherwise a positive gold cost wins, else the diamond cost is
		// shown. E.g. goldCost 0 and diaCost 50 show 50.
		int cost = storeData.index == 0 ? 0 : storeData.goldCost <= 0 ? storeData.diaCost : storeData.goldCost;
		_storeItemInfoLabel [0].text = cost.ToString ();
		_storeItemInfoLabel [1].text = storeData.index == 0 ? "-" : GameData.Instance._staffMN.SkillType (storeData.skillType) + " +" + storeData.skillPoint;
		_storeItemInfoLabel [2].text = Localization.Get (storeData.nameCode);
		// The explanation gets the total effect: skill points times the per-point value for that
		// skill type.
		_storeItemInfoLabel [3].text = storeData.index == 0 ? "-" : GameData.Instance._staffMN.StoreSkillExplain (storeData.skillType, 
			storeData.skillPoint * GameData.Instance._staffBuffMN._pointPerValue [storeData.skillType]);
		_storeItemInfoLabel [4].text = _storeItemInfoLabel [0].text;

		GameData.Instance._uiMN.ListOrder (_skillIcon, storeData.skillType, true);
		GameData.Instance._uiMN.ListOrder (_buildingList, storeData.buildingType, true);

		SetBackground (type);

		// Button index: 1 already bought, 0 affordable, 2 too expensive. A positive gold cost
		// selects gold, with icon index 0; otherwise diamonds are compared and icon index 1 is
		// shown.
		int purchaseChk = 0;

		if (GameData.Instance._storeObjMN.purchasedChk) {
			purchaseChk = 1;
		} else {
			if (storeData.goldCost > 0) {
				if (GameData.Instance._playerData.gold >= storeData.goldCost) {
					purchaseChk = 0;
				} else {
					purchaseChk = 2;
				}
				GameData.Instance._uiMN.ListOrder (_purchaseIcon, 0, true);
				GameData.Instance._uiMN.ListOrder (_purchaseIcon_Sec, 0, true);
			} else {
				if (GameData.Instance._playerData.diamond >= storeData.diaCost) {
					purchaseChk = 0;
				} else {
					purchaseChk = 2;
				}
				GameData.Instance._uiMN.ListOrder (_purchaseIcon, 1, true);
				GameData.Instance._uiMN.ListOrder (_purchaseIcon_Sec, 1, true);
			}
		}
		GameData.Instance._uiMN.ListOrder (_purchaseBtn, purchaseChk, true);

		// The texture must be swapped before InitTexture so the preview uses this skin's sheet.
		_storeAnim._texture = _storeTexture [type];
		_storeAnim.InitTexture ();
		_storeAnim.InitAnimation (0);


		GameData.Instance._uiMN.ListOrder (_showingStoreList, type, true);
	}

	/// <summary>
	/// Marks the active theme's object as selected and clears the highlight on all others, scrolls
	/// the list toward it, then refreshes the info panel.
	/// </summary>
	public void SelectCurrentStore(){
		for (int i = 0; i < _storeList.Count; i++) {
			if (_storeList [i].GetComponent<StoreObjMN> ().type == GameData.Instance._playerData.currentStoreTheme) {
				GameData.Instance._storeObjMN = _storeList [i].GetComponent<StoreObjMN> ();
				GameData.Instance._storeObjMN.ClickStoreObj ();
			} else {
				_storeList [i].GetComponent<StoreObjMN> ()._select.SetActive (false);
			}
		}

		float MarginRate = 0.2f;

		// Halves the theme number and rounds it to a whole number through the "N0" format, then
		// scales it by MarginRate. E.g. theme 4 gives 2, and a drag amount of 0.4.
		float tempFloat = float.Parse((GameData.Instance._playerData.currentStoreTheme * 0.5f).ToString ("N0"));
		_storeScrollView.SetDragAmount (0f, tempFloat * MarginRate, false);

		ShowStoreInfo (GameData.Instance._playerData.currentStoreTheme);
	}

	public void StoreSkinSet(){
		ShowStoreInfo (GameData.Instance._playerData.currentStoreTheme);
	}

	/// <summary>
	/// Delegates to whichever StoreObjMN is currently selected in GameData.
	/// </summary>
	public void PurchaseStore(){
		GameData.Instance._storeObjMN.PurchaseStore ();
	}

	/// <summary>
	/// Load order: read the text asset, fill the load dictionary through GetStoreData, then
	/// reconcile saved state with InitStoreData.
	/// </summary>
	public IEnumerator LoadStoreData(){
		TextAsset textasset = (TextAsset)Resources.Load (fileName, typeof(TextAsset));
		// Yielding an object that is not a yield instruction makes Unity resume the coroutine on
		// the next frame.
		yield return textasset;

		yield return StartCoroutine (GetStoreData (textasset.text));

		InitStoreData ();
	}

	/// <summary>
	/// Parses the JSON array and converts each numeric field through its string form into
	/// GameData's scratch load record, then adds that record keyed by index.
	/// </summary>
	IEnumerator GetStoreData(string jsonString){
		_jsonList = JsonMapper.ToObject (jsonString);

		for (int i = 0; i < _jsonList.Count; i++) {

			GameData.Instance._storeLoadData.index = System.Convert.ToInt32(_jsonList [i] ["index"].ToString());
			GameData.Instance._storeLoadData.nameCode = (string)_jsonList [i] ["nameCode"];
			GameData.Instance._storeLoadData.goldCost = System.Convert.ToInt32(_jsonList [i] ["goldCost"].ToString());
			GameData.Instance._storeLoadData.diaCost = System.Convert.ToInt32(_jsonList [i] ["diaCost"].ToString());

			GameData.Instance._storeLoadData.skillType = System.Convert.ToInt32(_jsonList [i] ["skillType"].ToString());
			GameData.Instance._storeLoadData.skillPoint = System.Convert.ToInt32(_jsonList [i] ["skillPoint"].ToString());

			GameData.Instance._storeLoadData.patternType = System.Convert.ToInt32(_jsonList [i] ["patternType"].ToString());
			GameData.Instance._storeLoadData.buildingType = System.Convert.ToInt32(_jsonList [i] ["buildingType"].ToString());

			// A duplicate index keeps the first definition; later ones are skipped.
			if (!GameData.Instance._storeLoadDataDic.ContainsKey (GameData.Instance._storeLoadData.index)) {
				GameData.Instance._storeLoadDataDic.Add (
					GameData.Instance._storeLoadData.index,
					GameData.Instance._storeLoadData
				);
			}
		}
		yield return null;
	}



	/// <summary>
	/// Multiplier for the active skin when its skill type is 1: 1 plus skillPoint times the
	/// per-point value, e.g. 5 points at value v give 1 + 5v; any other skill type gives 1.
	/// </summary>
	public float StoreSkin_Skill1(){
		float weight = 1f;

		int type = GameData.Instance._playerData.currentStoreTheme;
		GameData.StoreLoadData storeData = GameData.Instance._storeLoadDataDic [type];

		if (storeData.skillType == 1) {
			weight = 1f + storeData.skillPoint * _staffBuffMN._pointPerValue[storeData.skillType];
		}

		return weight;
	}

	/// <summary>
	/// Same as StoreSkin_Skill0 but for skill type 2: a reduction factor 1 minus skillPoint times
	/// the per-point value, else 1.
	/// </summary>
	public float StoreSkin_Skill2(){
		float weight = 1f;

		int type = GameData.Instance._playerData.currentStoreTheme;
		GameData.StoreLoadData storeData = GameData.Instance._storeLoadDataDic [type];

		if (storeData.skillType == 2) {
			weight = 1f - storeData.skillPoint * _staffBuffMN._pointPerValue[storeData.skillType];
		}

		return weight;
	}

	/// <summary>
	/// For skill type 0 returns 1 minus skillPoint times the per-point value, so more points give a
	/// smaller factor; other types give 1.
	/// </summary>
	public float StoreSkin_Skill0(){
		float weight = 1f;

		int type = GameData.Instance._playerData.currentStoreTheme;
		GameData.StoreLoadData storeData = GameData.Instance._storeLoadDataDic [type];

		if (storeData.skillType == 0) {
			weight = 1f - storeData.skillPoint * _staffBuffMN._pointPerValue [storeData.skillType];
		}

		return weight;
	}

	/// <summary>
	/// For skill type 3 returns skillPoint times the per-point value, truncated to an int; other
	/// skill types give 0.
	/// </summary>
	public int StoreSkin_Skill3(){
		int limit = 0;

		int type = GameData.Instance._playerData.currentStoreTheme;
		GameData.StoreLoadData storeData = GameData.Instance._storeLoadDataDic [type];

		if (storeData.skillType == 3) {
			limit = (int)(storeData.skillPoint * _staffBuffMN._pointPerValue [storeData.skillType]);
		}

		return limit;
	}

	/// <summary>
	/// The skill methods read per-point values through this reference, while ShowStoreInfo goes
	/// through GameData's.
	/// </summary>
	public StaffBuffMN _staffBuffMN;


	/// <summary>
	/// Switches to the skin at the given list index through AutoStoreSkinPurchaseDone, which skips
	/// the popup and the charge.
	/// </summary>
	public void AutoStoreSkinPurchase(int index){
		StoreObjMN item = _storeList [index].GetComponent<StoreObjMN> ();
		item.AutoStoreSkinPurchaseDone ();
	}
	public float StoreEffect(){
		float skinWeight = 0;
		switch (GameData.Instance._playerData.currentStoreTheme) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		default:
			break;

		}
		return skinWeight;
	}
}
