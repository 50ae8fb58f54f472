using System.Collections.Generic;
using UnityEngine;

// The bank: diamond shop, gold for diamonds, loans, sponsors, the season sale flag.
public class BankMN : MonoBehaviour
{
	public List<string> _loanTitle = new List<string>();		// localization keys per loan
	public List<float> _interest = new List<float>();			// interest % per loan
	public List<int> _needCreaditPoint = new List<int>();		// credit points needed per loan
	public List<int> _loanGold = new List<int>();				// gold lent per loan
	public UILabel _currentLoanTitleLabel;
	public bool _seasonItemEnable;								// a season package is on sale

	void Awake()
	{
		GameData.Instance._bankMN = this;
	}

	public void DiaPurchaseTap()
	{
	}

	public void InitLoanTap()
	{
	}

	public void InitSponcerTap()
	{
	}

	// Buys gold package index with diamonds.
	public void PurchaseGoldToDia(int index)
	{
	}

	public void ResetLoan()
	{
	}

	// Re-lays out the bottom banner ad.
	public void SetBottomAds()
	{
	}
}
