/*
 * Fills one loan row's labels from BankMN arrays indexed by type. It tracks the single selected
 * row in GameData.Instance._bankLoanObjMN. InitBankLoanObj must run before SelectBankLoanObj
 * because it caches _bankMN.
 */
using System.Collections.Generic;
using UnityEngine;

public class BankLoanObjMN : MonoBehaviour
{
	public int type;

	public UILabel _titleLabel;

	public UILabel _interestExplainLabel;

	public UILabel _needCreaditPointLabel;

	public UILabel _loanGoldLabel;

	public GameObject _select;

	public List<GameObject> _bg = new List<GameObject>();

	private UIMN _uiMN;

	private BankMN _bankMN;

	public void InitBankLoanObj()
	{
		_uiMN = GameData.Instance._uiMN;
		_bankMN = GameData.Instance._bankMN;
		_titleLabel.text = Localization.Get(_bankMN._loanTitle[type]);
		// Types 0 to 2 use UI_TITLE_98 and background 0, and higher types use UI_TITLE_99 and
		// background 1. For example, type 3 gets UI_TITLE_99.
		string interestKind = (type <= 2) ? Localization.Get("UI_TITLE_98") : Localization.Get("UI_TITLE_99");
		_interestExplainLabel.text = Localization.Get("UI_TITLE_100") + interestKind + _bankMN._interest[type] + "%";
		_needCreaditPointLabel.text = _bankMN._needCreaditPoint[type].ToString();
		_loanGoldLabel.text = _bankMN._loanGold[type].ToString();
		if (type <= 2)
		{
			_uiMN.ListOrder(_bg, 0, true);
		}
		else
		{
			_uiMN.ListOrder(_bg, 1, true);
		}
	}

	public void SelectBankLoanObj()
	{
		if (GameData.Instance._bankLoanObjMN == null)
		{
			GameData.Instance._bankLoanObjMN = this;
			_select.SetActive(true);
		}
		else
		{
			// Hides the previous row's highlight before this row takes over, so only one row shows
			// as selected.
			GameData.Instance._bankLoanObjMN._select.SetActive(false);
			GameData.Instance._bankLoanObjMN = this;
			_select.SetActive(true);
		}
		_bankMN._currentLoanTitleLabel.text = Localization.Get(_bankMN._loanTitle[type]);
	}
}
