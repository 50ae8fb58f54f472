using UnityEngine;
using System.Collections.Generic;

// A staff member working at one oven.
public class StaffObjMN : MonoBehaviour
{
	public enum MentState
	{
		showingWait
	}

	public int type;					// staff index, 0 = nobody
	public int currentOrder;			// oven index
	public int workingType;				// 1 working at the oven
	public int design;					// texture index
	public float workingExp;
	public float sence;
	public float crush;
	public float fatigue;
	public int skillType;
	public float skillValue;
	public bool purchased;
	public int grilledFishCount;
	public int grilledScoreTotal;
	public float _spendGrilledTimer;
	public List<GameObject> _conditionShow = new List<GameObject>();	// condition icons
	public OvenItmeMN _ovenItemMN;		// the oven item it works
	public MentState _mentState;
	public SpriteAnim _staffAnim;		// the staff drawn at the oven
	public GameObject _mentDialog;		// speech bubble

	// Shows the staff on its oven and writes its place into the save.
	public void InitStepObj()
	{
		// The entry is read, changed and stored back into the list, so only the write-back carries
		// the change into the save.
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[type];
		save.workingType = 1;
		save.currentOrder = currentOrder;
		GameData.Instance._playerData._staffDataList[type] = save;
		design = GameData.Instance._staffLoadDataDic[type].design;
		_staffAnim._texture = GameData.Instance._staffMN._characterTexture[design];
		_staffAnim.InitTexture();
		_staffAnim.InitAnimation(1);
		GameData.Instance._staffMN.TiredState(type, _conditionShow);
		// The reset must come first: the rate then scales the oven's base limit once instead of a
		// limit already scaled.
		_ovenItemMN.OvenTimerInit();	// the oven's limits as its next fish will have them
		_ovenItemMN._rareTimerLimit *= GrillRate();
		GameData.Instance.SaveData();
	}

	// Frees the oven: the staff goes back to the list (all = bankruptcy, the caller saves).
	public void RemoveToOven(bool all)
	{
		// Type 0 means the oven has no staff, so there is no save entry to update.
		if (type == 0)
		{
			return;
		}
		// The save is written while type still holds the staff index, because RemoveToOvenTotu
		// below sets it to 0.
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[type];
		save.workingType = 0;
		save.currentOrder = -1;
		save.grilledFishCount = grilledFishCount;
		save.griiledScoreTotal = grilledScoreTotal;
		GameData.Instance._playerData._staffDataList[type] = save;
		RemoveToOvenTotu();
		_ovenItemMN.OvenTimerInit();
		if (!all)
		{
			GameData.Instance.SaveData();
		}
	}

	// Clears the oven's staff without touching the save.
	public void RemoveToOvenTotu()
	{
		type = 0;
		workingType = 0;
		currentOrder = -1;
		_staffAnim._texture = null;
		_staffAnim.InitTexture();
		_staffAnim.InitAnimation(6);
		GameData.Instance._uiMN.ListOrder(_conditionShow, 100);
	}

	// Before the oven is emptied: the timers lose the staff's speed.
	public void EffectInit()
	{
		if (workingType == 1)
		{
			_ovenItemMN.OvenTimerInit();
		}
	}

	// The staff's part in the fish just put on: the oven grills at the staff's speed (and faster with the speed skill),
	// the taste skill makes the fish tastier, the gold skill adds to its price.
	public void CalculateResult()
	{
		if (workingType != 1)
		{
			return;
		}
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[type];
		// Example: skillValue 10 and _pointPerValue 0.01 give point 0.1, so a taste of 50 gains 5;
		// the gold skill adds (int)0.1 = 0 to the price.
		float point = skillValue * GameData.Instance._staffBuffMN._pointPerValue[skillType];
		Fish fish = _ovenItemMN._fish;
		switch (skillType)
		{
		case 1:
			fish._taste += (int)(fish._taste * point);
			break;
		case 3:
			fish._price += (int)point;
			break;
		}
		// Multiplies the limit as it stands now; it is not reset here first.
		_ovenItemMN._rareTimerLimit *= GrillRate();
		grilledFishCount++;
		save.grilledFishCount = grilledFishCount;
		GameData.Instance._playerData._staffDataList[type] = save;
	}

	// The staff's speed on the oven's first phase: experience and the speed skill make it faster, fatigue over 50 slower.
	public float GrillRate()
	{
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[type];
		float rate = GameData.Instance._staffMN.CalculateTotalStatus(save.sense, save.exp, save.crush, save.fatigue);
		if (save.fatigue <= 50f)
		{
			// Example: total status 100 at fatigue 0 gives 1 - 0.4 = 0.6; at fatigue 50 it gives 1
			// - 0.4 * 0.8 = 0.68. A rate under 1 shortens the limit.
			rate = 1f - 0.004f * rate * (1f - 0.004f * save.fatigue);
		}
		else
		{
			// Example: fatigue 75 gives 1 + 25 * 0.02 = 1.5, so the limit is half as long again.
			rate = 1f + (save.fatigue - 50f) * 0.02f;
		}
		if (skillType == 0)
		{
			// The speed skill scales the result: 0.6 with a skill point of 0.1 becomes 0.54.
			rate *= 1f - skillValue * GameData.Instance._staffBuffMN._pointPerValue[skillType];
		}
		return rate;
	}

	/// <summary>
	/// Despite the name, true shows the bubble and false hides it.
	/// </summary>
	public void HideMentDialog(bool show)
	{
		_mentDialog.SetActive(show);
	}

	// Crush (liking) up or down, kept between 0 and 100 and saved.
	public void CrushChange(int value, bool show)
	{
		crush += value;
		crush = crush > 100f ? 100f : crush < 0f ? 0f : crush;
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[type];
		save.crush = crush;
		GameData.Instance._playerData._staffDataList[type] = save;
	}

	// The player's answer (1 yes, 2 no) closes the dialogue.
	public void ChkAnswer(int answer)
	{
		HideMentDialog(false);
		_mentState = MentState.showingWait;
		GameData.Instance._uiMN.CloseAllPopup();
	}
}
