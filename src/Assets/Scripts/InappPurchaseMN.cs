using UnityEngine;

// In-app purchases of diamonds, slots and packages.
public class InappPurchaseMN : MonoBehaviour
{
	public bool _oneStore;			// OneStore build (else Google)
	public bool _globalBuildChk;	// global (non-Korean) build
	public bool _dayChk;
	public bool _disOnePlusOne;		// the pending purchase is the 1+1 offer
	public string productName;		// product being bought

	void Awake()
	{
		GameData.Instance._inappPurchaseMN = this;
	}

	public void BuyDia(int index, int productIndex, bool newChk)
	{
	}

	public void BuyDiaOnePlus(int index, int productIndex)
	{
	}

	public void BuySlot(int productIndex, int slot)
	{
	}

	// Grants the bought item after the server's receipt check.
	public void CallBackBuyDone()
	{
	}

	public void SpecialPackageDone()
	{
	}

	public void WhiteDayPackageDone()
	{
	}
}
