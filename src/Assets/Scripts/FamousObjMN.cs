/*
 * Holds one row of the fame-level list. It shows level _type from the fame table and keeps
 * achieved and claimed flags, copying changes into the player's saved _famousDataList. ApplyUI
 * picks the button state from those flags and the current level.
 */
using System.Collections.Generic;
using UnityEngine;
using Firebase.Analytics;

public class FamousObjMN : MonoBehaviour
{
	/// <summary>
	/// Fame level of this row, the key into both _fameDataDic and _famousDataList.
	/// </summary>
	public int _type;

	public bool _achieveChk = false;
	public bool _getRewardChk = false;

	public UILabel _indexLabel;
	public UILabel _titleLabel;
	public UILabel _famouseLabel;
	public UILabel _clientComeTimeLabel;
	public UILabel _sellCostLabel;

	public GameObject _rewardBtn;
	public List<GameObject> _btnList = new List<GameObject>();
	public void InitFamouseObj(bool achieveChk = false, bool getRewardChk = false)
	{
		GameData.FameData fameData = GameData.Instance._fameDataDic[_type];
		FamousMN famous = GameData.Instance._famouesMN;
		_indexLabel.text = _type.ToString();
		// The title label shows the promotion threshold.
		_titleLabel.text = fameData.promotionPower.ToString();
		_famouseLabel.text = Localization.Get(fameData.fameTitleCode);
		_clientComeTimeLabel.text = fameData.clientCome.ToString();
		_sellCostLabel.text = fameData.sellPrice.ToString();

		_achieveChk = achieveChk;
		_getRewardChk = getRewardChk;
		int level = GameData.Instance._playerData.playerFameLevel;
		ApplyUI();
	}

	/// <summary>
	/// State 0 means locked, 1 the current level and 100 another achieved level. The reward button
	/// appears for achieved, unclaimed rows other than level 0.
	/// </summary>
	public void ApplyUI()
	{
		UIMN ui = GameData.Instance._uiMN;
		if(_achieveChk == false)
		{
			//잠겨있음
			ui.ListOrder(_btnList, 0);
		}
		else
		{
			if(GameData.Instance._playerData.playerFameLevel == _type)
				ui.ListOrder(_btnList, 1);
			else
				ui.ListOrder(_btnList, 100);
			
			if(_getRewardChk == false)
			{
				if(_type != 0)
					_rewardBtn.SetActive(true);
			}
			else
			{
				_rewardBtn.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Read-modify-write of the saved entry, which must already exist for _type.
	/// </summary>
	public void SaveFamousObj(bool achieve)
	{
		_achieveChk = achieve;
		GameData.FamousData famouseData = GameData.Instance._playerData._famousDataList[_type];
		
		famouseData.achieve = _achieveChk;

		GameData.Instance._playerData._famousDataList[_type] = famouseData;

		InitFamouseObj(_achieveChk, _getRewardChk);
	}

	/// <summary>
	/// Marks the reward claimed, refreshes, saves the flag and passes the level to DiaGet.
	/// </summary>
	public void GetDiaReward()
	{
		_getRewardChk = true;
		InitFamouseObj(_achieveChk, _getRewardChk);
		GameData.FamousData famouseData = GameData.Instance._playerData._famousDataList[_type];

		famouseData.getReward = true;

		GameData.Instance._playerData._famousDataList[_type] = famouseData;

		GameData.Instance._gm.DiaGet(_type);
	}
}
