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

	// Puts a raw fish of kind index (0-based) on the oven.
	public void SettingFish(int index)
	{
	}

	// The tap: flip or take the fish.
	public void OvenClick()
	{
	}

	// Takes back a fish that no customer took.
	public void RePosFish(GameObject fish, int type, bool back)
	{
	}

	public void ResetOvenItem(bool all)
	{
	}

	public void OvenTimerInit()
	{
	}
}
