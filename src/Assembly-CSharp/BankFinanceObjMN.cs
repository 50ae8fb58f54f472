using System.Collections.Generic;
using UnityEngine;

public class BankFinanceObjMN : MonoBehaviour
{
	public int type;

	public int index;

	public int tempIndex;

	public bool onePlusOn;

	public bool newChk;

	public bool decreaseRate;

	public GameObject _decreaseRateObj;

	public UILabel _decreaseRateLabel;

	public int _decreaseRateValue;

	public List<GameObject> _iconGroup = new List<GameObject>();

	public List<GameObject> _btnIconGroup = new List<GameObject>();

	public List<UILabel> _costLabelGroup = new List<UILabel>();

	public List<GameObject> _explainLabelGourp = new List<GameObject>();

	public UILabel _title;

	public void InitBankFinanceObj()
	{
		if (this.type == 0)
		{
			if (!this.onePlusOn)
			{
				this.index = this.tempIndex - 5;
			}
			else
			{
				base.gameObject.SetActive(GameData.Instance._playerData._onePlusOneDia[this.index]);
			}
		}
	}

	public void PurchaseDiaOrGold()
	{
		int type = this.type;
		if (type != 0)
		{
			if (type == 1)
			{
				GameData.Instance._bankMN.PurchaseGoldToDia(this.index);
			}
		}
		else
		{
			GameData.Instance._inappPurchaseMN._disOnePlusOne = this.onePlusOn;
			if (this.onePlusOn)
			{
				GameData.Instance._inappPurchaseMN.BuyDiaOnePlus(this.index, this.index);
			}
			else
			{
				GameData.Instance._inappPurchaseMN.BuyDia(this.index, this.index, this.newChk);
			}
		}
	}
}
