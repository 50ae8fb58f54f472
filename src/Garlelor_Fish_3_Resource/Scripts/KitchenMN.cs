/*
 * Kitchen controller, registered on GameData.Instance at Awake. It holds parallel per-type tables
 * (cost, taste, timers, dust, titles, textures) indexed by oven type 0 to 3. Type 3 is shown with
 * dust-decrease data instead of oven stats. The Select_ buttons set currentSelectOvenItem and
 * refresh the info panel. PurchaseOven then opens a confirmation popup for the slot held by
 * GameData.Instance._emptyOvenMN. InitKitchenData restores or creates the oven slot records in
 * player data and applies them to each slot's EmptyOvenMN. InitGrilledFish rebuilds saved grilled
 * fish into _grilledFishStack. AllOvenEmpty resets every oven and can pay gold for the ones in
 * use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KitchenMN : MonoBehaviour 
{
	#region OvenParent
	/// <summary>
	/// One object per oven slot, each carrying an EmptyOvenMN; the index matches the key in
	/// _ovenSpaceDataDic.
	/// </summary>
	public List<GameObject> _ovenSpace = new List<GameObject>();
	public List<GameObject> _nullSpace = new List<GameObject>();

	public int currentSelectOvenItem;
	#endregion oven

	public Transform _grilledFishparent; 
	public UIGrid _recipeGrid;
	public UIScrollView _recipeScroll;

	public List<GameObject> _selectOvenPos = new List<GameObject>();
	public List<GameObject> _selectOvenPosList = new List<GameObject>();

	public List<Fish> _grilledFishStack = new List<Fish>();
	public List<GameObject> _grilledFishPrefab = new List<GameObject>();
	public List<UIGrid> _grilledFishShow = new List<UIGrid>();

	public List<GameObject> _selececIcon = new List<GameObject>();
	public List<GameObject> _ovenIcon = new List<GameObject>();

	public List<UILabel> _ovenInfoLabel = new List<UILabel>();
	public List<GameObject> _btnGroup = new List<GameObject>();

    /// <summary>
    /// These lists, like _cost and _title, are indexed by oven type (currentSelectOvenItem or a
    /// saved fish type).
    /// </summary>
    public List<float> _tempRareTimer = new List<float>();
    public List<float> _rareTimer = new List<float>();
    public List<float> _mediumTimer = new List<float>();
    public List<float> _welldoneTimer = new List<float>();

    public List<int> _taste = new List<int>();
    public List<int> _timer = new List<int>();
    public List<int> _microDust = new List<int>();
	public List<float> _tasteRate = new List<float>();
	public List<float> _microDustRate = new List<float>();
	public List<float> _microDustDecreaseRate = new List<float>();
	
	public List<int> _cost = new List<int>();
	public List<string> _title = new List<string>();
	
	public List<int> _ovenPurhcaseCost_Gold = new List<int>();
	public List<int> _ovenPurhcaseCost_Dia = new List<int>();
	public List<Fish> _fishObjectPool = new List<Fish>();
	

	public List<Texture> _fishRareTexture = new List<Texture>();
	public List<Texture> _fishMediumTexture = new List<Texture>();
	public List<Texture> _fishWellDoneTexture = new List<Texture>();

	public Transform _fishReadyPos;

	private int buyItemGold;
    
    /// <summary>
    /// Registering in Awake makes _kitchenMN available to other components' Start methods, which
    /// Unity runs after every Awake.
    /// </summary>
    void Awake()
    {
        GameData.Instance._kitchenMN = this;
    }
    /// <summary>
    /// Forwards to whichever slot GameData.Instance._emptyOvenMN currently refers to, as
    /// UpgradeItem does.
    /// </summary>
    public void DeleteItem()
    {

		GameData.Instance._emptyOvenMN.DeleteItem ();
    }
    /// <summary>
    /// Only _rareTimer is scaled. Halving and doubling are exact in floating point, so true
    /// followed by false restores each value, e.g. 8 → 4 → 8.
    /// </summary>
    public void AllOvenGrilledSpeedChange(bool direction)
    {
        for (int i = 0; i < _rareTimer.Count; i++)
        {
            if(direction)
            {
                _rareTimer[i] = _rareTimer[i] * 0.5f;
            }
            else
            {
                _rareTimer[i] = _rareTimer[i] * 2;
            }
        }
    }
	/// <summary>
	/// Before each reset, counts ovens that are neither empty nor airClear. Every oven is reset and
	/// the grilled stack is cleared either way. Only when direction is false is a payout made: the
	/// count times the current fame level's sellPrice, truncated to int. For example, 3 busy ovens
	/// at 120 pay 360 gold.
	/// </summary>
	public void AllOvenEmpty(bool direction = true)
	{
		int cleanCount = 0;
		int sellCost = 0;

		for (int i = 0; i<_ovenSpace.Count; i++) {
			OvenItmeMN _target = _ovenSpace[i].GetComponent<EmptyOvenMN>()._ovenItem;
			if(_target._ovenState != OvenItmeMN.OvenState.airClear && 
			   _target._ovenState != OvenItmeMN.OvenState.empty) {
				cleanCount ++;
			}
			_target._staffObjMN.EffectInit();
			_target.ResetOvenItem(false);

		}
		_grilledFishStack.Clear ();

		if(!direction)
		{
			GameData.FameData _currentFame = GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel];
			int _temp = (int)_currentFame.sellPrice;
			for(int i=0;i<cleanCount;i++)
			{
				sellCost = sellCost + _temp;
			}
			Debug.Log("판매 골드 " + sellCost);
			
			GameData.Instance._gm.GoldGet( sellCost, true );
		}


	}

	public void UpgradeItem()
	{
		GameData.Instance._emptyOvenMN.UpgradeItem ();
	}

	/// <summary>
	/// Prices use "{0:n0}", so 12500 shows as "12,500" with culture-specific separators. Types
	/// below 3 show taste, timer and dust percentage; type 3 shows the first decrease rate per
	/// localized unit. Button group 0 is shown when gold covers the cost, otherwise group 1.
	/// </summary>
	public void SelectInfoApply(int type)
	{
		_ovenInfoLabel[0].text = string.Format("{0:n0}",_cost[type]);
		if(type < 3)
		{
			_ovenInfoLabel[1].text = _taste[type].ToString();
			_ovenInfoLabel[2].text = _timer[type].ToString();
			_ovenInfoLabel[3].text = _microDust[type].ToString() + "%";
		}
		else
		{
			_ovenInfoLabel[1].text = "-";
			_ovenInfoLabel[2].text = "-";
			_ovenInfoLabel[3].text = _microDustDecreaseRate[0].ToString() + "/" + Localization.Get("UI_TITLE_23");
		}
		_ovenInfoLabel[4].text = Localization.Get(_title[type]);
		GameData.Instance._uiMN.ListOrder(_selececIcon,type,true);
		GameData.Instance._uiMN.ListOrder(_ovenIcon,type,true);
		if(GameData.Instance._playerData.gold >= _cost[type])
			GameData.Instance._uiMN.ListOrder(_btnGroup,0,true);
		else
			GameData.Instance._uiMN.ListOrder(_btnGroup,1,true);
	}
	public void Select_1()
	{
		currentSelectOvenItem = 0;
		SelectInfoApply(currentSelectOvenItem);
	}
	public void Select_2()
	{
		currentSelectOvenItem = 1;
		SelectInfoApply(currentSelectOvenItem);
	}
	public void Select_3()
	{
		currentSelectOvenItem = 2;
		SelectInfoApply(currentSelectOvenItem);
	}
	public void Select_4()
	{
		currentSelectOvenItem = 3;
		SelectInfoApply(currentSelectOvenItem);
	}
	/// <summary>
	/// Continues only when the target slot's _typeOven is 0; any other value shows the install
	/// error popup instead.
	/// </summary>
	public void PurchaseOven()
	{
		if(GameData.Instance._emptyOvenMN._typeOven == 0)
		{
			switch(currentSelectOvenItem)
			{
			case 0:
				AddNewOven();
				break;
			case 1:
				AddNewOven2();
				break;
			case 2:
				AddNewOven3();
				break;
			case 3:
				AddNewAirClear();
				break;
			}
		}
		else
		{
			string _localStr = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("OVEN_INSTALL_ERR0"));

			GameData.Instance._uiMN.NoticePopupOpen(0,_localStr, null, string.Empty, 1);
		}
	}
	public void AddNewOven()
	{
		int _temp = 0;
		_temp = GameData.Instance._emptyOvenMN._btnOrder;
		// The slot number is shown 1-based, so _btnOrder 2 appears as "3". The final string
		// argument ("NewOven" and its variants) tells the popup which item was bought.
		string _localStr = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("OVEN_PURCHASE"),(GameData.Instance._emptyOvenMN._btnOrder + 1).ToString(),Localization.Get( _title[0] ) );

		GameData.Instance._uiMN.NoticePopupOpen(1,_localStr ,_ovenSpace[_temp], "NewOven", 0);
	}

	public void AddNewOven2()
	{
		int _temp = 0;
		_temp = GameData.Instance._emptyOvenMN._btnOrder;
		string _localStr = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("OVEN_PURCHASE"),(GameData.Instance._emptyOvenMN._btnOrder + 1).ToString(), Localization.Get( _title[1] ) );

		GameData.Instance._uiMN.NoticePopupOpen(1,_localStr ,_ovenSpace[_temp], "NewOven_1", 0);
	}

	public void AddNewOven3()
	{
		int _temp = 0;
		_temp = GameData.Instance._emptyOvenMN._btnOrder;
		string _localStr = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("OVEN_PURCHASE"),(GameData.Instance._emptyOvenMN._btnOrder + 1).ToString(), Localization.Get( _title[2] ) );

		GameData.Instance._uiMN.NoticePopupOpen(1,_localStr ,_ovenSpace[_temp], "NewOven_2", 0);
	}

	public void AddNewAirClear()
	{
		int _temp = 0;
		_temp = GameData.Instance._emptyOvenMN._btnOrder;
		string _localStr = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("OVEN_PURCHASE"),(GameData.Instance._emptyOvenMN._btnOrder + 1).ToString(), Localization.Get( _title[3] ) );

		GameData.Instance._uiMN.NoticePopupOpen(1,_localStr ,_ovenSpace[_temp], "NewAirClear", 0);
	}

	/// <summary>
	/// With saved data, each slot reads key i from _ovenSpaceDataDic, so keys 0 to
	/// _ovenSpace.Count−1 must exist. A saved currentMecroFishType of 0 is replaced by 1.
	/// </summary>
	public void InitKitchenData()
	{
		if(GameData.Instance._playerData._ovenSpaceDataDic == null)
		{
			GameData.Instance._playerData._ovenSpaceDataDic = new Dictionary<int, GameData.OvenSpaceData>();
		}

		if(GameData.Instance._playerData._ovenSpaceDataDic.Count != 0)
		{
			for(int i=0; i < _ovenSpace.Count;i++)
			{
				EmptyOvenMN _temp = _ovenSpace[i].GetComponent<EmptyOvenMN>();
				_temp._btnOrder = GameData.Instance._playerData._ovenSpaceDataDic[i].order;
				
				_temp._typeOven = GameData.Instance._playerData._ovenSpaceDataDic[i].type;

				_temp._purchased = GameData.Instance._playerData._ovenSpaceDataDic[i].purchased;

                _temp.currentMecroFishType = (GameData.Instance._playerData._ovenSpaceDataDic[i].currentMecroFishType == 0) ? 1 : GameData.Instance._playerData._ovenSpaceDataDic[i].currentMecroFishType;
				
				_temp.InitSpace();
				
				_selectOvenPosList[i].GetComponent<OvenSelectPos>().currentPosition = i;
			}
		}
		else 
		{
			// With no saved data, six records are created: slot 0 has type 1 and is purchased,
			// slot 1 has type 0 and is purchased, and slots 2 to 5 are type 0 and unpurchased.
			// _ovenSpace and _selectOvenPosList therefore need at least six entries.
			for(int i=0; i < 6; i++)
			{
				switch(i)
				{
				case 0:
					GameData.Instance._ovenSpaceData.type = 1;
					GameData.Instance._ovenSpaceData.purchased = true;
					break;
				case 1:
					GameData.Instance._ovenSpaceData.type = 0;
					GameData.Instance._ovenSpaceData.purchased = true;
					break;
				default:
					GameData.Instance._ovenSpaceData.type = 0;
					GameData.Instance._ovenSpaceData.purchased = false;
					break;
				}
				GameData.Instance._ovenSpaceData.order = i;
				GameData.Instance._playerData._ovenSpaceDataDic.Add(i,GameData.Instance._ovenSpaceData);
				EmptyOvenMN _temp = _ovenSpace[i].GetComponent<EmptyOvenMN>();
				_temp._btnOrder = GameData.Instance._playerData._ovenSpaceDataDic[i].order;
				
				_temp._typeOven = GameData.Instance._playerData._ovenSpaceDataDic[i].type;

				_temp._purchased = GameData.Instance._playerData._ovenSpaceDataDic[i].purchased;

                _temp.currentMecroFishType = 1;
				
				_temp.InitSpace();

				_selectOvenPosList[i].GetComponent<OvenSelectPos>().currentPosition = i;
			}
		}

	}

    /// <summary>
    /// Round-robin over the pool with no check for objects still in use: with three entries it
    /// returns 0, 1, 2, 0, and so on. An empty pool throws.
    /// </summary>
    public GameObject FishPool()
    {
        GameObject _temp = null;
               
        _temp = _fishObjectPool[nowFish].gameObject;
        nowFish++;
        if (nowFish == _fishObjectPool.Count)
        {
            nowFish = 0;
        }

        return _temp;
    }
    public int nowFish;

    public void InitScroll()
    {
    }
    /// <summary>
    /// Saved entries are read by keys 0 to Count−1, and each prefab is chosen by
    /// Order(grilledState). isInit is true, so no save happens per fish. All the work runs before
    /// the single yield.
    /// </summary>
    public IEnumerator InitGrilledFish()
    {
        if (GameData.Instance._playerData._grilledFishData == null)
            GameData.Instance._playerData._grilledFishData = new Dictionary<int, GameData.GrilledFishData>();

		if (GameData.Instance._playerData._grilledFishData.Count != 0) {
			for (int i = 0; i < GameData.Instance._playerData._grilledFishData.Count; i++) {
				GameObject fish = Instantiate (_grilledFishPrefab [Order (GameData.Instance._playerData._grilledFishData [i].grilledState)], new Vector3 (0, 0, 0), Quaternion.identity);
				fish.GetComponent<Fish> ().SettingGrilledFish (GameData.Instance._playerData._grilledFishData [i].type, GameData.Instance._playerData._grilledFishData [i].grilledState, GameData.Instance._playerData._grilledFishData [i].price, _tasteRate [GameData.Instance._playerData._grilledFishData [i].type], _microDustRate [GameData.Instance._playerData._grilledFishData [i].type], GameData.Instance._playerData._grilledFishData [i].taste, 0);
				fish.transform.localScale = new Vector3 (0.0015f, 0.0015f, 0.0015f);
				GrilledFishAdd (fish.GetComponent<Fish> (), true);
			}
		}
        yield return null;
    }

	/// <summary>
	/// Maps a saved grilledState to a _grilledFishPrefab index: 0 and −1 give 1, −2 and −3 give 0,
	/// −4 gives 2, and any other value falls back to 0.
	/// </summary>
	public int Order(int i)
	{
		int _state = 0;
		switch(i)
		{
		case 0:
			_state = 1;
			break;
		case -1:
			_state = 1;
			break;
		case -2:
			_state = 0;
			break;
		case -3:
			_state = 0;
			break;
		case -4:
			_state = 2;
			break;
		}

		return _state;
	}
	public void StackGrid(GameObject child)
	{
	}
	public void ReArragneGrid()
	{
		for(int i=0; i < _grilledFishStack.Count; i++)
		{
			StackGrid(_grilledFishStack[i].gameObject);
			Debug.Log("생선 재배열 " + i);
		}
	}
	/// <summary>
	/// Saves after every addition except during InitGrilledFish restoration; the UI is refreshed in
	/// both cases.
	/// </summary>
	public void GrilledFishAdd(Fish fish, bool isInit = false)
	{
		_grilledFishStack.Add (fish);
		if (!isInit) {
			GameData.Instance.SaveData ();
		}
		GameData.Instance._uiMN.UIApply();
	}
}
