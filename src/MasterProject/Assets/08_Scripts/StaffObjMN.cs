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

	// Shows the staff on its oven.
	public void InitStepObj()
	{
	}

	public void RemoveToOven(bool all)
	{
	}

	public void RemoveToOvenTotu()
	{
	}

	public void EffectInit()
	{
	}

	// The staff's part in the fish just put on.
	public void CalculateResult()
	{
	}

	public void HideMentDialog(bool show)
	{
	}

	public void CrushChange(int value, bool show)
	{
	}

	// The player's answer: 1 yes, 2 no.
	public void ChkAnswer(int answer)
	{
	}
}
