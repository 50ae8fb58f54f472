using UnityEngine;
using System.Collections.Generic;

// One oven space of the kitchen: empty, an oven (1..99) or an air cleaner (>= 100).
public class EmptyOvenMN : MonoBehaviour
{
	public int _btnOrder;						// slot index
	public int _typeOven;						// 0 none, 1..3 oven kinds, >= 100 air cleaner
	public bool _purchased;						// slot unlocked
	public int currentMecroFishType = 1;		// fish the manager grills here
	public OvenItmeMN _ovenItem;
	public List<GameObject> _fireList = new List<GameObject>();
	public List<float> _microDustOccurGrade = new List<float>();	// pollution % per oven kind
	public float cleanerTotal;					// air cleaners' reduction %
	public int buyItemGold;						// gold paid for the item, refunded on bankruptcy

	public void InitSpace()
	{
	}

	// Popup OK targets: install oven kind 1/2/3 or the air cleaner.
	public void NewOven()
	{
	}

	public void NewOven_1()
	{
	}

	public void NewOven_2()
	{
	}

	public void NewAirClear()
	{
	}

	public void DeleteItem()
	{
	}

	public void DelteItemDone()
	{
	}

	public void UpgradeItem()
	{
	}

	public void OvenColorChange(Color color)
	{
	}
}
