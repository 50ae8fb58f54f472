using UnityEngine;

// What is on one oven: a fish through its grilling states, the staff working it.
public class OvenItmeMN : MonoBehaviour
{
	public enum OvenState
	{
		empty,
		fishOn,
		fishRotate,
		fishGrilledBack,
		fishFin,
		airClear
	}

	public OvenState _ovenState;
	public EmptyOvenMN _mptyOvenMN;		// the oven space it sits on
	public StaffObjMN _staffObjMN;		// the staff at this oven
	public int itemType;				// oven kind, index into EmptyOvenMN._fireList
	public float _rareTimerLimit;		// grill phase durations
	public float _mediumTimerLimit;
	public float _wellDoneTimerLimit;
	public Fish _fish;					// the fish on the oven
	public float _timer;				// time on the side being grilled
	public int _frontState;				// doneness of the first side

	void Update()
	{
		if (_ovenState == OvenState.empty || _ovenState == OvenState.airClear)
		{
			return;
		}
		_timer += Time.deltaTime;
		if (_ovenState == OvenState.fishOn && _timer > _rareTimerLimit)
		{
			_ovenState = OvenState.fishRotate;
		}
		else if (_ovenState == OvenState.fishGrilledBack && _timer > _rareTimerLimit)
		{
			_ovenState = OvenState.fishFin;
		}
	}

	// Doneness of one side by its time: -1 rare, 0 right (medium), -2 over (well done and burnt).
	int SideState(float time)
	{
		if (time < _rareTimerLimit + _mediumTimerLimit)
		{
			return -1;
		}
		if (time < _rareTimerLimit + _mediumTimerLimit + _wellDoneTimerLimit)
		{
			return 0;
		}
		return -2;
	}

	// Puts a raw fish of kind index (0-based) on the oven.
	public void SettingFish(int index)
	{
		OvenTimerInit();
		_fish = GameData.Instance._kitchenMN.FishPool().GetComponent<Fish>();
		_fish._type = index + 1;
		_fish._price = 0;
		_fish.currentParentOvenOrder = _mptyOvenMN._btnOrder;
		GameData.FishSaveData save = GameData.Instance._playerData._fishDataList[index + 1];
		_fish._taste = (int)save.tasteExp + GameData.Instance._kitchenMN._taste[itemType];
		float dust = save.microdust * _mptyOvenMN._microDustOccurGrade[itemType] * 0.01f * GameData.Instance._researchCenterMN.GrilledMicrodustDecrease();
		foreach (GameObject space in GameData.Instance._kitchenMN._ovenSpace)
		{
			EmptyOvenMN oven = space.GetComponent<EmptyOvenMN>();
			if (oven._typeOven >= 100)
			{
				dust *= 1f - oven.cleanerTotal * 0.01f;	// each installed air cleaner cuts it by its %
			}
		}
		GameData.Instance._taxMN.ApplyTaxData(2, 0, dust);
		_timer = 0f;
	}

	// The tap: flip the fish, or take it to the grilled stack and the selected customer.
	public void OvenClick()
	{
		// An empty oven (the tutorial's tap, TutorialMN.ModakFirstSelect): select it and choose a recipe.
		if (_ovenState == OvenState.empty)
		{
			GameData.Instance._emptyOvenMN = _mptyOvenMN;
			GameData.Instance._currentSelectOven = _mptyOvenMN._btnOrder;
			GameData.Instance._uiMN.OpenRecipePopup();
		}
		else if (_ovenState == OvenState.fishRotate)
		{
			_frontState = SideState(_timer);
			_timer = 0f;
			_ovenState = OvenState.fishGrilledBack;
		}
		else if (_ovenState == OvenState.fishFin)
		{
			Fish fish = _fish;
			fish._frontGrilledState = _frontState;
			fish._backGrilledState = SideState(_timer);
			fish._grilledState = fish._frontGrilledState + fish._backGrilledState;
			_fish = null;
			_ovenState = OvenState.empty;
			_timer = 0f;
			GameData.Instance._uiMN.ListOrder(_mptyOvenMN._fireList, 100);
			GameData.Instance._kitchenMN.GrilledFishAdd(fish);
			OrderMN orderMN = GameData.Instance._orderMN;
			if (orderMN._currentOrderList.Count > GameData.Instance._currentSelectClientOrder)
			{
				orderMN._currentOrderList[GameData.Instance._currentSelectClientOrder].GetComponent<OrderObj>().GetFishWait(fish.gameObject, _mptyOvenMN._btnOrder);
			}
		}
	}

	// Takes back a fish object that flew to a customer (or that no customer took).
	public void RePosFish(GameObject fish, int type, bool back)
	{
		fish.transform.parent = GameData.Instance._kitchenMN._fishReadyPos;
		fish.transform.localPosition = Vector3.zero;
	}

	// Clears the oven (the fish on it is lost).
	public void ResetOvenItem(bool all)
	{
		_fish = null;
		_timer = 0f;
		_ovenState = _mptyOvenMN._typeOven >= 100 ? OvenState.airClear : OvenState.empty;
		GameData.Instance._uiMN.ListOrder(_mptyOvenMN._fireList, 100);
	}

	// Reloads the phase durations of this oven kind from the kitchen.
	public void OvenTimerInit()
	{
		KitchenMN kitchenMN = GameData.Instance._kitchenMN;
		_rareTimerLimit = kitchenMN._rareTimer[itemType];
		_mediumTimerLimit = kitchenMN._mediumTimer[itemType];
		_wellDoneTimerLimit = kitchenMN._welldoneTimer[itemType];
	}
}
