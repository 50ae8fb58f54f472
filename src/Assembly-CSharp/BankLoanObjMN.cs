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
		this._uiMN = GameData.Instance._uiMN;
		this._bankMN = GameData.Instance._bankMN;
		this._titleLabel.text = Localization.Get(this._bankMN._loanTitle[this.type]);
		string b = (this.type <= 2) ? Localization.Get("UI_TITLE_98") : Localization.Get("UI_TITLE_99");
		this._interestExplainLabel.text = Localization.Get("UI_TITLE_100") + b + this._bankMN._interest[this.type] + "%";
		this._needCreaditPointLabel.text = this._bankMN._needCreaditPoint[this.type].ToString();
		this._loanGoldLabel.text = this._bankMN._loanGold[this.type].ToString();
		if (this.type <= 2)
		{
			this._uiMN.ListOrder(this._bg, 0, true);
		}
		else
		{
			this._uiMN.ListOrder(this._bg, 1, true);
		}
	}

	public void SelectBankLoanObj()
	{
		if (GameData.Instance._bankLoanObjMN == null)
		{
			GameData.Instance._bankLoanObjMN = this;
			this._select.SetActive(true);
		}
		else
		{
			GameData.Instance._bankLoanObjMN._select.SetActive(false);
			GameData.Instance._bankLoanObjMN = this;
			this._select.SetActive(true);
		}
		this._bankMN._currentLoanTitleLabel.text = Localization.Get(this._bankMN._loanTitle[this.type]);
	}
}
