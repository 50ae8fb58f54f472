/*
 * Drives one bank shop entry. For type 0, InitBankFinanceObj sets index or visibility, and a
 * purchase buys diamonds through the in-app purchase manager. Type 1 calls the bank's
 * PurchaseGoldToDia, and other types do nothing.
 */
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
		if (type == 0)
		{
			if (!onePlusOn)
			{
				// Regular entries shift the index down by 5, so tempIndex 7 gives index 2.
				index = tempIndex - 5;
			}
			else
			{
				gameObject.SetActive(GameData.Instance._playerData._onePlusOneDia[index]);
			}
		}
	}

	public void PurchaseDiaOrGold()
	{
		if (type != 0)
		{
			if (type == 1)
			{
				GameData.Instance._bankMN.PurchaseGoldToDia(index);
			}
		}
		else
		{
			// The flag is stored before either buy call runs.
			GameData.Instance._inappPurchaseMN._disOnePlusOne = onePlusOn;
			if (onePlusOn)
			{
				GameData.Instance._inappPurchaseMN.BuyDiaOnePlus(index, index);
			}
			else
			{
				GameData.Instance._inappPurchaseMN.BuyDia(index, index, newChk);
			}
		}
	}
}
