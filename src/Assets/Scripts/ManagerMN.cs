using UnityEngine;

// The hired manager: a staff member who grills on every oven automatically.
public class ManagerMN : MonoBehaviour
{
	/// <summary>
	/// The only dialogue state used here; ChkAnswer and StaffMN's dialogue handlers set it back to
	/// showingWait.
	/// </summary>
	public enum MentState
	{
		showingWait
	}

	public int index;					// staff index of the manager, 0 = none
	public bool isManagerHire;
	public int staffSkillType;
	public float managerSkillValue;
	public int managerSkillType;
	public string managerName;
	public float exp;
	public float crush;
	public float sense;
	public float fatigue;
	public float crushIncreaseTimer;
	public int workingType;				// 2 working as manager, 0 released
	public bool autoGrilledChk;
	public float delayTime;				// between automatic actions
	public MentState _mentState;
	public GameObject _mentDialog;		// the manager's speech bubble
	float actionTimer;

	void Awake()
	{
		GameData.Instance._managerMN = this;
	}

	// Auto-grill: one action every delayTime: flip or take a fish whose side is done right, else put a fish on an empty
	// oven while the customers need more fish than are grilled.
	void Update()
	{
		// Nothing runs without a hired manager, with auto-grill off, during the tutorial, or
		// before _gameLoadingState reaches 4.
		if (!isManagerHire || !autoGrilledChk || GameData.Instance._isNowTutorial || GameData.Instance._gameLoadingState != 4)
		{
			return;
		}
		actionTimer += Time.deltaTime;
		if (actionTimer < delayTime)
		{
			return;
		}
		// Reset to zero rather than reduced, so there is at most one action per frame however
		// short delayTime is. At 0.04 s and 60 frames a second, that is one action every third
		// frame.
		actionTimer = 0f;
		CountNeedFish();
		KitchenMN kitchenMN = GameData.Instance._kitchenMN;
		for (int i = 0; i < kitchenMN._ovenSpace.Count; i++)
		{
			EmptyOvenMN oven = kitchenMN._ovenSpace[i].GetComponent<EmptyOvenMN>();
			// Only oven types 1 to 99 are worked, the same range StaffMN accepts for placing
			// staff.
			if (oven._typeOven <= 0 || oven._typeOven >= 100)
			{
				continue;
			}
			OvenItmeMN item = oven._ovenItem;
			// A side counts as done once its timer reaches the rare plus the medium limit; with
			// limits 3 and 2 it acts at 5 s.
			if ((item._ovenState == OvenItmeMN.OvenState.fishRotate || item._ovenState == OvenItmeMN.OvenState.fishFin) && item._timer >= item._rareTimerLimit + item._mediumTimerLimit)
			{
				GameData.Instance._emptyOvenMN = oven;
				item.OvenClick();
				// One action per tick: a single flip, take or placement, then wait for the next
				// delayTime.
				return;
			}
			if (item._ovenState == OvenItmeMN.OvenState.empty && GameData.Instance._totalNeedFishCount > GameData.Instance._nowGrilledCount)
			{
				// Fish types start at 1 and the recipe list at 0.
				GameData.Instance._collectionMN._recipeObj[oven.currentMecroFishType - 1].AutoFishReady(true, i);
				return;
			}
		}
	}

	// Writes the manager's state into its save entry; fire = released.
	public void SaveManager(bool fire)
	{
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[index];
		// Only the saved copy is capped at 100; the field keeps any excess.
		save.exp = exp > 100f ? 100f : exp;
		save.crush = crush;
		save.workingType = fire ? 0 : 2;
		save.currentOrder = -1;
		GameData.Instance._playerData._staffDataList[index] = save;
		if (fire)
		{
			isManagerHire = false;
			// Index 0 stands for no manager in the rest of the code.
			index = 0;
		}
		GameData.Instance.SaveData();
	}

	// Bankruptcy: the manager is gone, with no save (the staff saves are reset by the caller).
	public void RemoveManager()
	{
		isManagerHire = false;
		index = 0;
		workingType = 0;
	}

	// Recounts the fish the open orders need and the fish grilled or on the ovens.
	public void CountNeedFish()
	{
		int need = 0;
		foreach (GameObject order in GameData.Instance._orderMN._currentOrderList)
		{
			need += order.GetComponent<OrderObj>().purhcaseCount;
		}
		KitchenMN kitchenMN = GameData.Instance._kitchenMN;
		int grilled = kitchenMN._grilledFishStack.Count;
		foreach (GameObject space in kitchenMN._ovenSpace)
		{
			OvenItmeMN.OvenState state = space.GetComponent<EmptyOvenMN>()._ovenItem._ovenState;
			// empty and airClear count as free ovens; every other state counts as a fish being
			// grilled.
			if (state != OvenItmeMN.OvenState.empty && state != OvenItmeMN.OvenState.airClear)
			{
				grilled++;
			}
		}
		GameData.Instance._totalNeedFishCount = need;
		GameData.Instance._nowGrilledCount = grilled;
	}

	// The tap on the manager: the staff popup with the manager selected.
	public void OpenStaffInfoPopup()
	{
		GameData.Instance._uiMN.OpenStaffInfoPopup();
		GameData.Instance._staffMN.SelectStaffListObjFromIndex(index);
	}

	public void HideMentDialog(bool show)
	{
		_mentDialog.SetActive(show);
	}

	// Crush (liking) up or down, kept between 0 and 100 and saved.
	public void CrushChange(int value, bool show)
	{
		crush += value;
		// Example: 98 plus 5 is held at 100, and 3 minus 5 at 0. Only the save entry is written;
		// SaveData is not called here.
		crush = crush > 100f ? 100f : crush < 0f ? 0f : crush;
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[index];
		save.crush = crush;
		GameData.Instance._playerData._staffDataList[index] = save;
	}

	// The player's answer (1 yes, 2 no) closes the dialogue.
	public void ChkAnswer(int answer)
	{
		HideMentDialog(false);
		_mentState = MentState.showingWait;
		GameData.Instance._uiMN.CloseAllPopup();
	}
}
