using System.Collections.Generic;
using UnityEngine;

// The bank: diamond shop, gold for diamonds, loans, sponsors, the season sale flag.
// A loan lends _loanGold[type] when the player has the credit points; while it runs, every _interestTime seconds of play
// _interest[type] % of it is charged (interestCount counts the charges); bankruptcy ends it (ResetLoan).
public class BankMN : MonoBehaviour
{
	public List<string> _loanTitle = new List<string>();		// localization keys per loan
	public List<float> _interest = new List<float>();			// interest % per loan
	public List<int> _needCreaditPoint = new List<int>();		// credit points needed per loan
	public List<int> _loanGold = new List<int>();				// gold lent per loan
	public UILabel _currentLoanTitleLabel;
	public bool _seasonItemEnable;								// a season package is on sale
	public List<BankFinanceObjMN> _financeObjList = new List<BankFinanceObjMN>();	// diamond shop and gold packages
	public List<BankLoanObjMN> _loanObjList = new List<BankLoanObjMN>();
	public List<int> _goldPackageDia = new List<int>();			// diamonds per gold package
	public List<int> _goldPackageGold = new List<int>();		// gold per gold package
	public float _interestTime;									// seconds between interest charges
	public UILabel _creaditPointLabel;
	public UILabel _freeDiaAdsLabel;							// sponsor tab: free diamond ads left today

	void Awake()
	{
		GameData.Instance._bankMN = this;
	}

	void Update()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		if (GameData.Instance._gameLoadingState != 4 || !pd.nowLoan)
		{
			return;
		}
		pd.nowLoanTimer += Time.deltaTime;
		if (pd.nowLoanTimer >= _interestTime)
		{
			pd.nowLoanTimer = 0f;
			pd.interestCount++;
			long interest = (long)(_loanGold[pd.currentSelectLoan] * _interest[pd.currentSelectLoan] / 100f);
			Debug.Log("Loan interest " + pd.interestCount + ": " + interest);
			GameData.Instance._gm.GoldGet(-interest, true);
		}
	}

	public void DiaPurchaseTap()
	{
		List<bool> onePlusOne = GameData.Instance._playerData._onePlusOneDia;
		for (int i = 0; i < _financeObjList.Count; i++)
		{
			while (_financeObjList[i].onePlusOn && onePlusOne.Count <= _financeObjList[i].index)
			{
				onePlusOne.Add(true);
			}
			_financeObjList[i].InitBankFinanceObj();
		}
	}

	public void InitLoanTap()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		for (int i = 0; i < _loanObjList.Count; i++)
		{
			_loanObjList[i].InitBankLoanObj();
		}
		_currentLoanTitleLabel.text = pd.nowLoan ? Localization.Get(_loanTitle[pd.currentSelectLoan]) : "-";
		_creaditPointLabel.text = pd.creaditPoint.ToString();
	}

	public void InitSponcerTap()
	{
		_freeDiaAdsLabel.text = GameData.Instance._playerData.dailyFreeAdsDiaCount.ToString();
	}

	// Takes the selected loan: one at a time, and only with enough credit points.
	public void TakeLoan()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		BankLoanObjMN loan = GameData.Instance._bankLoanObjMN;
		if (loan == null)
		{
			return;
		}
		string text = null;
		if (pd.nowLoan)
		{
			text = "LOAN_NOW";
		}
		else if (pd.creaditPoint < _needCreaditPoint[loan.type])
		{
			text = "CREADIT_LACK";
		}
		if (text != null)
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get(text)), null, string.Empty, 1);
			return;
		}
		pd.nowLoan = true;
		pd.currentSelectLoan = loan.type;
		pd.interestCount = 0;
		pd.nowLoanTimer = 0f;
		GameData.Instance._gm.GoldGet(_loanGold[loan.type], true);
		InitLoanTap();
		GameData.Instance.SaveData();
	}

	// Buys gold package index with diamonds.
	public void PurchaseGoldToDia(int index)
	{
		if (GameData.Instance._playerData.diamond < _goldPackageDia[index])
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("DIA_LACK")), null, string.Empty, 1);
			return;
		}
		GameData.Instance._gm.DiaGet(-_goldPackageDia[index]);
		GameData.Instance._gm.GoldGet(_goldPackageGold[index], true);
		GameData.Instance.SaveData();
	}

	// Ends the loan (bankruptcy) and clears the selection.
	public void ResetLoan()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd.nowLoan = false;
		pd.currentSelectLoan = 0;
		pd.interestCount = 0;
		pd.nowLoanTimer = 0f;
		if (GameData.Instance._bankLoanObjMN != null)
		{
			GameData.Instance._bankLoanObjMN._select.SetActive(false);
			GameData.Instance._bankLoanObjMN = null;
		}
		_currentLoanTitleLabel.text = "-";
	}

	// Re-lays out the bottom banner ad.
	public void SetBottomAds()
	{
	}
}
