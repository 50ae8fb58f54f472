using UnityEngine;

// The hired manager: a staff member who grills on every oven automatically.
public class ManagerMN : MonoBehaviour
{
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

	void Awake()
	{
		GameData.Instance._managerMN = this;
	}

	// Writes the manager's state into its save entry; fire = released.
	public void SaveManager(bool fire)
	{
	}

	public void RemoveManager()
	{
	}

	// Recounts the fish the open orders need.
	public void CountNeedFish()
	{
	}

	public void OpenStaffInfoPopup()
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
