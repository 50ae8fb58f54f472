using UnityEngine;

// Achievements.
public class AchievementMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._achievementMN = this;
	}

	public void InitAchievemnt()
	{
	}

	// Recounts owned staff.
	public void SetStaffCount()
	{
	}
}
