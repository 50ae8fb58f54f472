using UnityEngine;

// Achievements.
public class AchievementMN : MonoBehaviour
{
	public int _staffCount;			// staff owned
	public UILabel _staffCountLabel;

	void Awake()
	{
		GameData.Instance._achievementMN = this;
	}

	// The achievement popup opens: counts are brought up to date.
	public void InitAchievemnt()
	{
		SetStaffCount();
	}

	// Recounts owned staff.
	public void SetStaffCount()
	{
		_staffCount = 0;
		foreach (GameData.StaffSaveData save in GameData.Instance._playerData._staffDataList.Values)
		{
			if (save.purchased)
			{
				_staffCount++;
			}
		}
		_staffCountLabel.text = _staffCount.ToString();
	}
}
