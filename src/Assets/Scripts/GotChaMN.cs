using UnityEngine;
using System.Collections.Generic;

// Staff draws: candidates come to an interview, paid with gold or diamonds.
public class GotChaMN : MonoBehaviour
{
	public List<long> _cost = new List<long>();				// price of a draw: [0] gold, [1] diamonds
	public List<float> _goldGradeRate = new List<float>();	// chance of grades 1..6 in a gold draw
	public List<float> _diaGradeRate = new List<float>();	// the same in a diamond draw
	public int _interviewerCount;							// candidates per draw

	void Awake()
	{
		GameData.Instance._gotchaMN = this;
	}

	// Buttons of the interview tab.
	public void GotChaGold()
	{
		GotCha(0);
	}

	public void GotChaDia()
	{
		GotCha(1);
	}

	// Refused with its message when the staff list is full or the money is short; else pays and calls the candidates.
	void GotCha(int type)
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		int owned = 0;
		foreach (GameData.StaffSaveData save in pd._staffDataList.Values)
		{
			if (save.purchased)
			{
				owned++;
			}
		}
		string message = null;
		if (owned >= GameData.Instance._researchCenterMN.StaffLimitCount())
		{
			message = "STAFF_LIST_FULL";
		}
		else if ((type == 0 ? pd.gold : pd.diamond) < _cost[type])
		{
			message = type == 0 ? "GOLD_LACK" : "DIA_LACK";
		}
		if (message != null)
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get(message)), null, string.Empty, 1);
			return;
		}
		if (type == 0)
		{
			GameData.Instance._gm.GoldGet(-_cost[0], true);
		}
		else
		{
			GameData.Instance._gm.DiaGet(-_cost[1]);
		}
		List<float> rate = type == 0 ? _goldGradeRate : _diaGradeRate;
		List<int> list = new List<int>();
		for (int i = 0; i < _interviewerCount; i++)
		{
			list.Add(RandomStaff(Grade(rate)));
		}
		GameData.Instance._staffMN.ViewStaffList(list);
	}

	// A grade 1..6 drawn by the rates.
	int Grade(List<float> rate)
	{
		float r = Random.Range(0f, 1f);
		for (int i = 0; i < rate.Count; i++)
		{
			r -= rate[i];
			if (r < 0f)
			{
				return i + 1;
			}
		}
		return 1;
	}

	// A staff index of that grade, at random.
	int RandomStaff(int grade)
	{
		List<int> list = new List<int>();
		foreach (GameData.StaffLoadData data in GameData.Instance._staffLoadDataDic.Values)
		{
			if (data.grade == grade)
			{
				list.Add(data.index);
			}
		}
		return list[Random.Range(0, list.Count)];
	}

	// Gives a random staff member of grade (coupon).
	public void GetStaff_Index(int grade)
	{
		GameData.Instance._staffMN.GetStaff(RandomStaff(grade));
	}
}
