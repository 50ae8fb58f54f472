using UnityEngine;
using System.Collections.Generic;

// The manager's and staff's buffs.
public class StaffBuffMN : MonoBehaviour
{
	public List<float> _pointPerValue = new List<float>();	// value of one skill point, per skill type
	public UILabel _autoChk;								// auto-grill on/off label

	void Awake()
	{
		GameData.Instance._staffBuffMN = this;
	}

	// The manager's bonus for skill (1 taste, 2 customers, 3 gold per fish); 0 without a manager.
	public float ManagerResult(int skill)
	{
		return 0f;
	}

	public void AddCount(int skillType, int value)
	{
	}

	public void RemoveCount()
	{
	}

	public void InitManagerState()
	{
	}
}
