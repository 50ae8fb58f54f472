using UnityEngine;
using System.Collections.Generic;

// The manager's and staff's buffs.
public class StaffBuffMN : MonoBehaviour
{
	public List<float> _pointPerValue = new List<float>();	// value of one skill point, per skill type
	public UILabel _autoChk;								// auto-grill on/off label
	/// <summary>
	/// Indexed by skill type 0 to 3; AddCount and ManagerResult index it directly, so another type
	/// throws.
	/// </summary>
	int[] _count = new int[4];								// the manager's skill points, per skill type

	void Awake()
	{
		GameData.Instance._staffBuffMN = this;
	}

	// The manager's bonus for skill (1 taste, 2 customers in %, 3 gold per fish); 0 without a manager.
	public float ManagerResult(int skill)
	{
		// Example: 5 points at 0.02 each give 10 for skills 1 and 2, and 0.1 for skill 3.
		float value = _count[skill] * _pointPerValue[skill];
		return skill == 3 ? value : value * 100f;
	}

	public void AddCount(int skillType, int value)
	{
		_count[skillType] += value;
	}

	public void RemoveCount()
	{
		// Clears every skill's points; FireManager calls this when the manager leaves.
		for (int i = 0; i < _count.Length; i++)
		{
			_count[i] = 0;
		}
	}

	// After loading: the auto-grill label, and the manager panel cleared when there is no manager.
	public void InitManagerState()
	{
		_autoChk.text = Localization.Get(GameData.Instance._playerData._nowAutoGrilled ? "UI_TITLE_45" : "UI_TITLE_48");
		if (!GameData.Instance._managerMN.isManagerHire)
		{
			GameData.Instance._staffMN._workingStaffConditionGroup.SetActive(false);
			GameData.Instance._uiMN._labelList[34].text = "-";
		}
	}
}
