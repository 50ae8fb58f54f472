using UnityEngine;

// One fish on an oven, on the grilled stack or in a customer's hands.
public class Fish : MonoBehaviour
{
	public int _type;					// fish kind, 1-based
	public int _grilledState;			// doneness 0..-4
	public int _frontGrilledState;		// -1/0 per side
	public int _backGrilledState;
	public int _price;					// extra price
	public int _taste;
	public int currentParentOvenOrder;	// oven index it came from

	// A grilled fish restored from the save.
	public void SettingGrilledFish(int type, int grilledState, int price, float tasteRate, float microDustRate, int taste, int ovenOrder)
	{
		_type = type;
		_grilledState = grilledState;
		_price = price;
		_taste = taste;
		currentParentOvenOrder = ovenOrder;
	}

	public void AllStop(bool stop)
	{
	}

	// Back to the oven's place, ready for reuse.
	public void ResetFish(int state)
	{
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
	}
}
