/*
 * Manages the staff roster: it loads staff definitions and speech lines from JSON text assets,
 * merges them with the player's saved per-staff records, and drives the screens that list, draw,
 * hire, place, dismiss and reward staff. Saved records in GameData's player data hold the state.
 * Each action reads a record, changes it, writes it back, and then copies the values into a live
 * oven StaffObjMN or the single ManagerMN. Many actions take two steps: a method opens a
 * confirmation popup that names a callback method on this object, and it stores the pending target
 * in a field that the callback reads later. StaffPopup rebuilds the dictionary grid and the
 * owned-staff grid after changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Awake registers the instance with GameData, so other components reach it through
/// GameData.Instance._staffMN. Several methods here also reach back through that same reference.
/// </summary>
public class StaffMN : MonoBehaviour
{
	/// <summary>
	/// Resource path of the staff definition JSON read by LoadStaffData. Each row must carry every
	/// key that GetStaffData reads.
	/// </summary>
	public string _fileName;

	/// <summary>
	/// Resource path of the speech-line JSON parsed by GetStaffmentData.
	/// </summary>
	public string _filename_ment;

	public List<GameObject> _stepList = new List<GameObject>();

	/// <summary>
	/// Oven staff objects, indexed by oven order. Saved currentOrder values index into this list,
	/// so they must stay within its count.
	/// </summary>
	public List<GameObject> _staffList = new List<GameObject>();

	/// <summary>
	/// Reward amounts named when an owned staff is drawn again, indexed by grade minus one (grade 1
	/// reads entry 0).
	/// </summary>
	public List<int> _reGotchaReward = new List<int>();

	/// <summary>
	/// Rows of the owned-staff grid under _gridParent[0]. InitManagerInfo rebuilds them and the
	/// Arrange methods reorder them.
	/// </summary>
	public List<GameObject> _getStaffList = new List<GameObject>();

	public List<GameObject> _staffGotChaList = new List<GameObject>();

	/// <summary>
	/// Rows of the full dictionary grid under _gridParent[2]. They are built once in grade order
	/// and only refreshed afterwards.
	/// </summary>
	public List<GameObject> _staffDictonary = new List<GameObject>();

	public List<GameObject> _staffSkillIcon = new List<GameObject>();

	public List<GameObject> _gradeRibbon = new List<GameObject>();

	public List<GameObject> _managerHireStateBtn = new List<GameObject>();

	public List<GameObject> _staffHireSateBtn = new List<GameObject>();

	/// <summary>
	/// Portrait textures, indexed by a staff's design value.
	/// </summary>
	public List<Texture> _characterTexture = new List<Texture>();

	/// <summary>
	/// Parsed JSON scratch shared by both loaders; each loader replaces it.
	/// </summary>
	private JsonData _jsonList;

	public GameObject _staffGotchaListObj;

	public GameObject _arrangeChangeGroup;

	public GameObject _staffGrid;

	/// <summary>
	/// Detail labels of the selected staff, in the order ShowCharacterInfo writes them (0 working
	/// state through 9 failure rate).
	/// </summary>
	public List<UILabel> _staffInfo = new List<UILabel>();

	public UISprite _levelGaze;

	/// <summary>
	/// Grid parents: index 0 holds the owned rows and index 2 the dictionary rows.
	/// </summary>
	public List<Transform> _gridParent = new List<Transform>();

	/// <summary>
	/// Portrait animators: slot 0 shows the hired manager, and slots 1 and 2 show the selected
	/// staff.
	/// </summary>
	public List<SpriteAnim> _characterPhoto = new List<SpriteAnim>();

	public UILabel _aleadyGetStaffLabel;

	public GameObject _workingStaffConditionGroup;

	public List<GameObject> _workingStaffInOvenType = new List<GameObject>();

	public UILabel _workingStaffInOvenTypeValue;

	public UILabel _staffConditionLabel;

	public List<GameObject> _workingStaffInOvenCondition = new List<GameObject>();

	public List<GameObject> _contidionListStaff = new List<GameObject>();

	public Transform __gridParentTemp;

	public GameObject _staffGotchaObj;

	public Transform _staffGotchaParent;

	public GameObject _hireBtn;

	public GameObject _interviewerComming;

	public GameObject _firstStaffGetDiabtn;

	public GameObject _expmaxGetDiaBtn;

	public BoxCollider _exitBtnCollider;

	public List<GameObject> _reOpenStaffSlot = new List<GameObject>();

	public bool _canPositionStaff;

	public UIScrollView _staffScrollView;

	public UIScrollView _dictionaryScrollView;

	public UIScrollView _reopenStaffScrollView;

	public UIGrid _reopenStaffGrid;

	public Transform _tempList;

	/// <summary>
	/// Oven order targeted by placement. StepType_Hire sets it, and AddStep and ChangeStaff read
	/// it.
	/// </summary>
	public int nowSelected;

	/// <summary>
	/// Staff index waiting for confirmation of an oven swap; ChangeStaff reads it.
	/// </summary>
	private int tempChangeStaffIndex;

	/// <summary>
	/// Staff index waiting for confirmation of a manager swap; ChangeManager reads it.
	/// </summary>
	private int tempManagerIndex;

	/// <summary>
	/// Copies of the owned rows built for the reopen-staff picker under _reopenStaffGrid.
	/// </summary>
	public List<GameObject> _getStaffList_Temp = new List<GameObject>();

	public List<GameObject> _gridList_0_Temp = new List<GameObject>();

	public List<UILabel> _staffInfo_Temp = new List<UILabel>();

	public List<GameObject> _staffSkillIcon_Temp = new List<GameObject>();

	public List<GameObject> _gradeRibbon_Temp = new List<GameObject>();

	/// <summary>
	/// Diamond price per purchasable reopen slot, indexed by slot order minus one.
	/// </summary>
	public List<int> _diaForSlot = new List<int>();

	private StaffListObj sloTemp;

	public List<BoxCollider> _blockInterview = new List<BoxCollider>();

	public List<GameObject> _listInterviewer = new List<GameObject>();

	public List<GameObject> _gotchaBg = new List<GameObject>();

	public List<BoxCollider> _tutorialStaffGotChaBtn = new List<BoxCollider>();

	/// <summary>
	/// Last chosen sort of the owned list (0 total status, 1 working state, 2 exp, 3 fatigue).
	/// InitManagerInfo applies it again after each rebuild.
	/// </summary>
	private int arrangeType;

	public List<GameObject> _effectType = new List<GameObject>();

	/// <summary>
	/// Grill failure rates per grade (index grade minus one) for fatigue above 20, above 50 and
	/// above 70. CurrentRate and CurrentRateString read these three lists.
	/// </summary>
	public List<float> _normalGrilledFailRate = new List<float>();

	public List<float> _badGrilledFailRate = new List<float>();

	public List<float> _veryBadGrilledFailRate = new List<float>();

	private List<int> _indexChk = new List<int>();

	/// <summary>
	/// Oven orders checked by OvenPositionChk. While this list is empty, every position passes.
	/// </summary>
	private List<int> _posChk = new List<int>();

	/// <summary>
	/// When false, OvenPositionChk also resets the checked staff record to idle.
	/// </summary>
	private bool chk = true;

	/// <summary>
	/// Slot order pending in BuySlot_Dia's confirmation.
	/// </summary>
	private int reOpenDiaOrder;

	/// <summary>
	/// Gold cost quoted by FatigueClear_Dia. FatigueCleareDone charges this stored amount rather
	/// than computing it again.
	/// </summary>
	private int fatigueClearCost;

	public List<GameObject> _currentSelectArrayType = new List<GameObject>();

	/// <summary>
	/// Runs before any Start, so the instance is published before other components look it up.
	/// </summary>
	private void Awake()
	{
		GameData.Instance._staffMN = this;
	}

	/// <summary>
	/// Abandons any drawn interview candidates. It returns to the staff info popup and shows the
	/// interview tab cleared, then asks for confirmation; the callback ClearInterViewListDone
	/// destroys the candidates. With no candidates it does nothing.
	/// </summary>
	public void ClearInterViewList()
	{
		if (_listInterviewer.Count > 0)
		{
			// The click sound component is off only while OpenStaffInfoPopup runs, and it is
			// turned back on right after.
			GameData.Instance._soundMN._click.enabled = false;
			GameData.Instance._uiMN.OpenStaffInfoPopup();
			GameData.Instance._soundMN._click.enabled = true;
			InitStaffInteview();
			string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_HIRE_NONE"));
			GameData.Instance._uiMN.NoticePopupOpen(1, text, gameObject, "ClearInterViewListDone");
		}
	}

	/// <summary>
	/// Moves the owned grid back to local y 0 while keeping x, turns off wheel scrolling and resets
	/// the scroll view.
	/// </summary>
	public void InitStaffScroll()
	{
		_gridParent[0].transform.localPosition = new Vector3(_gridParent[0].transform.localPosition.x, 0f, 0f);
		_staffScrollView.scrollWheelFactor = 0f;
		_staffScrollView.ResetPosition();
	}

	/// <summary>
	/// Confirmation callback. It closes the notices and runs InitHire, which rebuilds the staff
	/// screens and destroys the candidate objects.
	/// </summary>
	public void ClearInterViewListDone()
	{
		GameData.Instance._uiMN.CloseAllNoticePopup();
		InitHire();
	}

	/// <summary>
	/// Shows one interviewer card per drawn staff index. It disables the interview-blocking
	/// colliders, and during the tutorial it also disables the exit button and the tutorial draw
	/// buttons; InitHire turns them back on.
	/// </summary>
	public void ViewStaffList(List<int> indexList)
	{
		GameData.Instance._uiMN.PopupChange(GameData.Instance._uiMN._staffMarketSwitch, 1);
		_interviewerComming.SetActive(true);
		for (int i = 0; i < _blockInterview.Count; i++)
		{
			_blockInterview[i].enabled = false;
			if (GameData.Instance._isNowTutorial)
			{
				_exitBtnCollider.enabled = false;
				for (int j = 0; j < _tutorialStaffGotChaBtn.Count; j++)
				{
					_tutorialStaffGotChaBtn[j].enabled = false;
				}
			}
		}
		for (int k = 0; k < indexList.Count; k++)
		{
			// Selecting the dictionary row sets GameData._staffListObj, and the card is built from
			// that row's data. If no row has this index, the row selected before is used.
			SelectStaffDictionaryFromIndex(indexList[k]);
			StaffListObj staffListObj = GameData.Instance._staffListObj;
			GameObject interviewer = Instantiate(_staffGotchaObj, new Vector3(0f, 0f, 0f), Quaternion.identity, _staffGotchaParent);
			interviewer.GetComponent<StaffGotChaObj>().InitStaffGotchaObj(staffListObj.index, staffListObj.grade, staffListObj.designType, staffListObj.purchased, k);
			_listInterviewer.Add(interviewer);
		}
	}

	/// <summary>
	/// Resolves the candidate held in GameData._staffGotChaObj. A new staff goes through GetStaff.
	/// An owned one gains 10 exp, capped at 100, and a notice names the duplicate reward for its
	/// grade. In both cases the draw counter rises and InitHire clears the candidates.
	/// </summary>
	public void HireStaffBtn()
	{
		int index = GameData.Instance._staffGotChaObj.index;
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[index];
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		GameData.Instance._playerData.gotchaCount++;
		if (staffSaveData.purchased)
		{
			string nameCode = staffLoadData.nameCode;
			int grade = GameData.Instance._staffLoadDataDic[index].grade;
			// Example: exp 95 becomes 105 and is capped to 100.
			staffSaveData.exp += 10f;
			if (staffSaveData.exp > 100f)
			{
				staffSaveData.exp = 100f;
			}
			GameData.Instance._playerData._staffDataList[index] = staffSaveData;
			// _reGotchaReward is indexed by grade minus one, so grades must start at 1.
			string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_HIRE_ALREADY"), Localization.Get(nameCode), _reGotchaReward[grade - 1].ToString());
			GameData.Instance._staffGotChaObj.purchased = true;
			GameData.Instance._uiMN.NoticePopupOpen(0, text, null, "CloseAllNoticePopup");
			GameData.Instance.SaveData();
		}
		else
		{
			GetStaff(index);
		}
		GameData.Instance._uiMN.ListOrder(_gotchaBg, 100, true);
		GameData.Instance._soundMN.ClickSOund(5);
		InitHire();
	}

	/// <summary>
	/// Tears down the interview state. It rebuilds the staff screens first unless
	/// isInterVieweForceQuit is true. Candidate objects are destroyed and the list is cleared, so
	/// the next draw starts empty.
	/// </summary>
	public void InitHire(bool isInterVieweForceQuit = false)
	{
		if (!isInterVieweForceQuit)
		{
			StaffPopup();
		}
		for (int i = 0; i < _listInterviewer.Count; i++)
		{
			Destroy(_listInterviewer[i]);
		}
		_listInterviewer.Clear();
		_hireBtn.SetActive(false);
		// Re-enables the colliders that ViewStaffList disabled. The tutorial draw buttons are
		// re-enabled only during the tutorial, matching ViewStaffList.
		for (int j = 0; j < _blockInterview.Count; j++)
		{
			_blockInterview[j].enabled = true;
		}
		if (GameData.Instance._isNowTutorial)
		{
			for (int k = 0; k < _tutorialStaffGotChaBtn.Count; k++)
			{
				_tutorialStaffGotChaBtn[k].enabled = true;
			}
		}
	}

	/// <summary>
	/// Asks to dismiss the selected staff entirely; TotalFireStaffDone does the work after
	/// confirmation.
	/// </summary>
	public void TotalFireStaff()
	{
		int index = GameData.Instance._staffListObj.index;
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[index];
		string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_FIRE_CHK"), Localization.Get(staffLoadData.nameCode));
		GameData.Instance._uiMN.NoticePopupOpen(1, text, gameObject, "TotalFireStaffDone", 0);
	}

	/// <summary>
	/// Only an idle staff (workingType 0) can be dismissed. Otherwise an error notice names the
	/// staff and nothing changes. Dismissal clears purchased in the saved record and frees any
	/// reopen slot holding the index. It then destroys all owned rows and lets StaffPopup recreate
	/// rows for the staff still owned.
	/// </summary>
	public void TotalFireStaffDone()
	{
		int index = GameData.Instance._staffListObj.index;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[index];
		if (staffSaveData.workingType == 0)
		{
			staffSaveData.workingType = 0;
			staffSaveData.purchased = false;
			GameData.Instance._playerData._staffDataList[index] = staffSaveData;
			// All rows are destroyed, not only the dismissed one, because InitManagerInfo (run by
			// StaffPopup) recreates a row for each owned staff missing from the list.
			for (int i = 0; i < _getStaffList.Count; i++)
			{
				Destroy(_getStaffList[i]);
			}
			_getStaffList.Clear();
			// A reopen slot that held this staff is reset to 0; only the first match is cleared.
			for (int j = 0; j < GameData.Instance._playerData._reOpenClienIndex.Count; j++)
			{
				if (GameData.Instance._playerData._reOpenClienIndex[j] == index)
				{
					GameData.Instance._playerData._reOpenClienIndex[j] = 0;
					break;
				}
			}
			_gridParent[0].GetComponent<UIGrid>().Reposition();
			_gridParent[0].GetComponent<UIGrid>().enabled = true;
			GameData.Instance.SaveData();
			StaffPopup();
			// After the rebuild, the first row becomes the selection. The selection is cleared
			// when no staff is owned.
			if (_getStaffList.Count == 0)
			{
				GameData.Instance._staffListObj = null;
			}
			else
			{
				SelectStaffListObjFromIndex(_getStaffList[0].GetComponent<StaffListObj>().index);
			}
			GameData.Instance._uiMN.CloseAllNoticePopup();
			return;
		}
		string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_FIRE_ERR0"), Localization.Get(staffLoadData.nameCode));
		GameData.Instance._uiMN.NoticePopupOpen(0, text, null, string.Empty, 1);
	}

	/// <summary>
	/// Grants staff index to the player. It shows the hire result popup, refreshes the matching
	/// dictionary row and updates the saved record. A first-time owner starts idle with zero
	/// fatigue. An owned staff gains 10 exp (capped at 100), and the gain is copied to the manager
	/// or oven object it works as. The record is then marked owned and drawn, saved and selected,
	/// and the achievement staff count is refreshed.
	/// </summary>
	public void GetStaff(int index)
	{
		int design = GameData.Instance._staffLoadDataDic[index].design;
		string nameCode = GameData.Instance._staffLoadDataDic[index].nameCode;
		string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_HIRE_COMPLETE"), Localization.Get(nameCode));
		GameData.Instance._uiMN.OpenInterViewResultPopup(index, message);
		for (int i = 0; i < _staffDictonary.Count; i++)
		{
			if (_staffDictonary[i].GetComponent<StaffListObj>().index == index)
			{
				_staffDictonary[i].GetComponent<StaffListObj>().InitStaffInfo();
			}
		}
		if (GameData.Instance._staffGotChaObj)
		{
			GameData.Instance._staffGotChaObj.purchased = true;
		}
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		// purchased is set only at the end, so here it still reflects the state before this grant.
		if (!staffSaveData.purchased)
		{
			_aleadyGetStaffLabel.text = string.Empty;
			staffSaveData.workingType = 0;
			staffSaveData.fatigue = 0f;
		}
		else
		{
			_aleadyGetStaffLabel.text = Localization.Get("UI_TITLE_240");
			if (staffSaveData.workingType == 2)
			{
				staffSaveData.exp += 10f;
				GameData.Instance._managerMN.exp += 10f;
			}
			else if (staffSaveData.workingType == 1)
			{
				staffSaveData.exp += 10f;
				// currentOrder indexes _staffList, so the live oven object gets the same +10 as
				// the record.
				_staffList[staffSaveData.currentOrder].GetComponent<StaffObjMN>().workingExp += 10f;
			}
			else
			{
				staffSaveData.exp += 10f;
				staffSaveData.workingType = 0;
			}
			if (staffSaveData.exp > 100f)
			{
				staffSaveData.exp = 100f;
			}
		}
		staffSaveData.purchased = true;
		staffSaveData.oneMorGotchaed = true;
		GameData.Instance._playerData._staffDataList[index] = staffSaveData;
		GameData.Instance.SaveData();
		SelectStaffListObjFromIndex(index);
		GameData.Instance._achievementMN.SetStaffCount();
	}

	/// <summary>
	/// Releases the manager and every oven worker without confirmation. Each owned row with
	/// workingType 1 is made the selection, and FireDone removes it from its oven. The selection
	/// stays on the last worker released.
	/// </summary>
	public void AllStaffFree()
	{
		FireManager();
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			StaffListObj staffListObj = _getStaffList[i].GetComponent<StaffListObj>();
			if (staffListObj.workingType == 1)
			{
				GameData.Instance._staffListObj = staffListObj;
				FireDone();
			}
		}
	}

	/// <summary>
	/// Quiet variant of GetStaff with no popup, UI refresh or save. An unowned staff becomes owned.
	/// An owned one gains 10 exp, copied to its oven object or to the manager according to its
	/// working state.
	/// </summary>
	public void AutoGetStaff(int index)
	{
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		if (!staffSaveData.purchased)
		{
			staffSaveData.purchased = true;
		}
		else
		{
			switch (staffSaveData.workingType)
			{
			case 0:
				staffSaveData.exp += 10f;
				staffSaveData.workingType = 0;
				break;
			case 1:
				staffSaveData.exp += 10f;
				_staffList[staffSaveData.currentOrder].GetComponent<StaffObjMN>().workingExp += 10f;
				break;
			case 2:
				staffSaveData.exp += 10f;
				GameData.Instance._managerMN.exp += 10f;
				break;
			}
		}
		GameData.Instance._playerData._staffDataList[index] = staffSaveData;
		GameData.Instance._achievementMN.SetStaffCount();
	}

	/// <summary>
	/// Places the selected staff on the oven held by _emptyOvenMN. It checks, in order: the oven
	/// type lies strictly between 0 and 100, a staff is selected, the staff is owned, and it is
	/// idle with no oven (currentOrder -1). A free oven gets the staff at once. An occupied oven
	/// prompts a swap, with the staff index kept in tempChangeStaffIndex. An unowned staff is
	/// ignored without a notice.
	/// </summary>
	public void StepType_Hire()
	{
		if (GameData.Instance._emptyOvenMN._typeOven <= 0 || GameData.Instance._emptyOvenMN._typeOven >= 100)
		{
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_POSITION_ERR0"));
			GameData.Instance._uiMN.NoticePopupOpen(0, message, null, string.Empty, 1);
			return;
		}
		if (GameData.Instance._staffListObj != null)
		{
			int index = GameData.Instance._staffListObj.index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			if (!staffSaveData.purchased)
			{
				return;
			}
			if (staffSaveData.workingType == 0)
			{
				if (GameData.Instance._playerData._staffDataList[index].currentOrder == -1)
				{
					bool ovenFree = true;
					// nowSelected is set before the occupancy check, so both the swap path and
					// AddStep target this oven.
					nowSelected = GameData.Instance._emptyOvenMN._btnOrder;
					if (GameData.Instance._emptyOvenMN._ovenItem._staffObjMN.type != 0)
					{
						ovenFree = false;
					}
					if (ovenFree)
					{
						AddStep(index);
						GameData.Instance._uiMN.HomeScene();
					}
					else
					{
						GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[GameData.Instance._emptyOvenMN._ovenItem._staffObjMN.type];
						string nameCode = staffLoadData.nameCode;
						string nameCode2 = GameData.Instance._staffLoadDataDic[index].nameCode;
						// The oven number is shown one-based: oven order 0 reads as 1.
						string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_WORK_ALREADY"), Localization.Get(nameCode), Localization.Get(nameCode2), (nowSelected + 1).ToString());
						GameData.Instance._uiMN.NoticePopupOpen(1, text, gameObject, "FireOldStaffHireNewStaff");
						tempChangeStaffIndex = index;
					}
					return;
				}
			}
			// Reached by a working staff or by an idle one that still holds an oven order.
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_WORK_NOW"));
			GameData.Instance._uiMN.NoticePopupOpen(0, message, null, string.Empty, 1);
		}
		else
		{
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_POSITION_NONE"));
			GameData.Instance._uiMN.NoticePopupOpen(0, message, null, string.Empty, 1);
		}
	}

	/// <summary>
	/// Confirmation callback for the oven swap. The swap runs as a coroutine because it waits
	/// between removal and placement.
	/// </summary>
	public void FireOldStaffHireNewStaff()
	{
		StartCoroutine(ChangeStaff());
	}

	/// <summary>
	/// Removes the current worker of oven nowSelected, lowers the step count to match and returns
	/// to the home scene. It waits 0.1 s of real time, which time scale does not affect, then
	/// places tempChangeStaffIndex with AddStep and refreshes the views. nowSelected must not
	/// change during the wait, because AddStep reads it again.
	/// </summary>
	public IEnumerator ChangeStaff()
	{
		int index = nowSelected;
		GameData.Instance._totalStepCount--;
		StaffObjMN stepObj = GameData.Instance._staffMN._staffList[index].GetComponent<StaffObjMN>();
		stepObj.RemoveToOven(false);
		GameData.Instance._uiMN.HomeScene();
		yield return new WaitForSecondsRealtime(0.1f);
		AddStep(tempChangeStaffIndex);
		if (GameData.Instance._staffListObj != null)
		{
			GameData.Instance._staffListObj.InitStaffInfo();
			GameData.Instance._staffListObj.ShowCharacterInfo();
		}
		StaffPopup();
	}

	/// <summary>
	/// Confirmation callback for the manager swap. It closes the notices before starting
	/// ChangeManager.
	/// </summary>
	public void FireOldManagerHireNewManager()
	{
		GameData.Instance._uiMN.CloseAllNoticePopup();
		StartCoroutine(ChangeManager());
	}

	/// <summary>
	/// Fires the current manager and resumes on the next frame, since a yielded bool acts as a
	/// one-frame pause. It then hires tempManagerIndex and refreshes every owned row, reopening the
	/// detail view for the new manager.
	/// </summary>
	public IEnumerator ChangeManager()
	{
		FireManager();
		yield return !GameData.Instance._managerMN.isManagerHire;
		AddManager(tempManagerIndex);
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			StaffListObj slo = _getStaffList[i].GetComponent<StaffListObj>();
			slo.InitStaffInfo();
			if (slo.index == tempManagerIndex)
			{
				slo.ShowCharacterInfo();
			}
		}
	}

	/// <summary>
	/// Makes the selected owned staff the manager. Only an idle staff qualifies: a working one gets
	/// STAFF_WORK_NOW and an unowned one is ignored. If a manager is already hired, a confirmation
	/// names both and stores the new index in tempManagerIndex; otherwise AddManager runs directly.
	/// </summary>
	public void Manager_Hire()
	{
		if (GameData.Instance._staffListObj != null)
		{
			int index = GameData.Instance._staffListObj.index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			if (!staffSaveData.purchased)
			{
				return;
			}
			if (GameData.Instance._playerData._staffDataList[index].workingType == 0)
			{
				if (GameData.Instance._managerMN.isManagerHire)
				{
					GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[GameData.Instance._managerMN.index];
					GameData.StaffLoadData staffLoadData2 = GameData.Instance._staffLoadDataDic[index];
					string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_MANAGER_ALREADY"), Localization.Get(staffLoadData.nameCode), Localization.Get(staffLoadData2.nameCode));
					GameData.Instance._uiMN.NoticePopupOpen(1, text, gameObject, "FireOldManagerHireNewManager");
					tempManagerIndex = index;
				}
				else
				{
					AddManager(index);
					GameData.Instance._uiMN.HomeScene();
				}
			}
			else
			{
				string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_WORK_NOW"));
				GameData.Instance._uiMN.NoticePopupOpen(0, message, null, string.Empty, 1);
			}
		}
		else
		{
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_POSITION_NONE"));
			GameData.Instance._uiMN.NoticePopupOpen(0, message, null, string.Empty, 1);
		}
	}

	/// <summary>
	/// Puts staff type onto the oven at nowSelected. It copies the staff's saved stats and skill
	/// into that oven's StaffObjMN and marks it working there (workingType 1, currentOrder set to
	/// the oven). Nothing happens unless the oven type lies strictly between 0 and 100. The step
	/// count rises by one, matching the decrements in FireDone and ChangeStaff.
	/// </summary>
	public void AddStep(int type)
	{
		int btnOrder = nowSelected;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[type];
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[type];
		StaffObjMN staffObj = GameData.Instance._staffMN._staffList[btnOrder].GetComponent<StaffObjMN>();
		if (staffObj._ovenItemMN._mptyOvenMN._typeOven < 100 && staffObj._ovenItemMN._mptyOvenMN._typeOven > 0)
		{
			staffObj.type = staffSaveData.index;
			staffObj.grilledFishCount = staffSaveData.grilledFishCount;
			staffObj.grilledScoreTotal = staffSaveData.griiledScoreTotal;
			staffObj.sence = staffSaveData.sense;
			staffObj.crush = staffSaveData.crush;
			staffObj.workingExp = staffSaveData.exp;
			staffObj.skillType = staffLoadData.skillType;
			staffObj.skillValue = staffLoadData.skillTypeValue;
			GameData.Instance._totalStepCount++;
			staffObj.purchased = true;
			staffObj.currentOrder = btnOrder;
			staffObj.workingType = 1;
			// The toast numbers the oven one-based, from _emptyOvenMN._btnOrder.
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_POSITION"), Localization.Get(staffLoadData.nameCode), (GameData.Instance._emptyOvenMN._btnOrder + 1).ToString());
			GameData.Instance._uiMN.ToastPopup(message);
			staffObj.InitStepObj();
		}
	}

	/// <summary>
	/// Same placement as AddStep, but it targets the ovenOrder passed in instead of nowSelected and
	/// numbers the toast from it.
	/// </summary>
	public void AutoAddStaff(int type, int ovenOrder)
	{
		int num = nowSelected;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[type];
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[type];
		StaffObjMN staffObj = GameData.Instance._staffMN._staffList[ovenOrder].GetComponent<StaffObjMN>();
		if (staffObj._ovenItemMN._mptyOvenMN._typeOven < 100 && staffObj._ovenItemMN._mptyOvenMN._typeOven > 0)
		{
			staffObj.type = staffSaveData.index;
			staffObj.grilledFishCount = staffSaveData.grilledFishCount;
			staffObj.grilledScoreTotal = staffSaveData.griiledScoreTotal;
			staffObj.sence = staffSaveData.sense;
			staffObj.crush = staffSaveData.crush;
			staffObj.workingExp = staffSaveData.exp;
			staffObj.skillType = staffLoadData.skillType;
			staffObj.skillValue = staffLoadData.skillTypeValue;
			GameData.Instance._totalStepCount++;
			staffObj.purchased = true;
			staffObj.currentOrder = ovenOrder;
			staffObj.workingType = 1;
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_POSITION"), Localization.Get(staffLoadData.nameCode), (ovenOrder + 1).ToString());
			GameData.Instance._uiMN.ToastPopup(message);
			staffObj.InitStepObj();
		}
	}

	/// <summary>
	/// Installs staff type as the manager. It copies the definition and saved stats into ManagerMN,
	/// registers the skill buff, shows the condition and portrait, sets the grill delay by grade
	/// and scales the kitchen rare timers. Timers are computed from _tempRareTimer, the unscaled
	/// values, so repeated calls don't compound. Fatigue timers restart and the manager state is
	/// saved.
	/// </summary>
	public void AddManager(int type)
	{
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[type];
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[type];
		ManagerMN managerMN = GameData.Instance._managerMN;
		managerMN.index = type;
		managerMN.isManagerHire = true;
		managerMN.staffSkillType = staffLoadData.skillType;
		managerMN.managerSkillValue = staffLoadData.skillTypeValue;
		managerMN.managerSkillType = staffLoadData.managerSkill;
		managerMN.managerName = Localization.Get(staffLoadData.nameCode);
		managerMN.exp = staffSaveData.exp;
		managerMN.crush = staffSaveData.crush;
		managerMN.sense = staffSaveData.sense;
		managerMN.fatigue = staffSaveData.fatigue;
		managerMN.crushIncreaseTimer = staffSaveData.currentOrder;
		managerMN.workingType = 2;
		managerMN.autoGrilledChk = GameData.Instance._playerData._nowAutoGrilled;
		GameData.Instance._staffBuffMN.AddCount(staffLoadData.skillType, (int)staffLoadData.skillTypeValue);
		TiredState(managerMN.index, _workingStaffInOvenCondition);
		_workingStaffConditionGroup.SetActive(true);
		float timeRate = GameData.Instance._staffMN.CalculateTotalStatus(staffSaveData.sense, staffSaveData.exp, staffSaveData.crush, staffSaveData.fatigue);
		_characterPhoto[0]._texture = _characterTexture[staffLoadData.design];
		_characterPhoto[0].InitTexture();
		_characterPhoto[0].InitAnimation(1);
		KitchenMN kitchenMN = GameData.Instance._kitchenMN;
		if (GameData.Instance._playerData._nowAutoGrilled)
		{
			GameData.Instance._staffBuffMN._autoChk.text = Localization.Get("UI_TITLE_45");
		}
		else
		{
			GameData.Instance._staffBuffMN._autoChk.text = Localization.Get("UI_TITLE_48");
		}
		GameData.Instance._uiMN.ListOrder(_effectType, 100, true);
		// Higher grades act faster: grade 1 waits 2 s and grade 6 waits 0.04 s. A grade outside 1
		// to 6 keeps the previous delay. Grades 5 and 6 also select their own effect entry.
		switch (staffLoadData.grade)
		{
		case 1:
			managerMN.delayTime = 2f;
			break;
		case 2:
			managerMN.delayTime = 1f;
			break;
		case 3:
			managerMN.delayTime = 0.5f;
			break;
		case 4:
			managerMN.delayTime = 0.2f;
			break;
		case 5:
			managerMN.delayTime = 0.1f;
			GameData.Instance._uiMN.ListOrder(_effectType, 0, true);
			break;
		case 6:
			managerMN.delayTime = 0.04f;
			GameData.Instance._uiMN.ListOrder(_effectType, 1, true);
			break;
		}
		// Speed factor from total status T and fatigue F. Up to F 50 it is 1 - 0.004·T·(1 -
		// 0.004·F); above 50 it is 1 + 0.02·(F - 50). Example: T 42.75 and F 10 give 1 -
		// 0.171·0.96 ≈ 0.836, so timers run at 83.6%. F 60 gives 1.2, which is 20% slower.
		if (staffSaveData.fatigue <= 50f)
		{
			timeRate = 1f - 0.004f * timeRate * (1f - 0.004f * staffSaveData.fatigue);
		}
		else
		{
			timeRate = 1f + (staffSaveData.fatigue - 50f) * 0.02f;
		}
		for (int i = 0; i < kitchenMN._rareTimer.Count; i++)
		{
			kitchenMN._rareTimer[i] = kitchenMN._tempRareTimer[i] * timeRate;
		}
		// The speed label key is built from the grade, for example GRILL_SPEED_3.
		GameData.Instance._uiMN._labelList[34].text = Localization.Get("GRILL_SPEED_" + staffLoadData.grade);
		GameData.Instance._gm._fatigueTimer = GameData.Instance._gm._fatigueTimerLimit;
		GameData.Instance._gm._fatigueDCTimer = GameData.Instance._gm._fatigueTimerLimit;
		managerMN.SaveManager(false);
	}

	/// <summary>
	/// Undoes AddManager when a manager is hired; with no hired manager it does nothing. It clears
	/// the portrait and buff, blanks the detail labels, saves the manager as released and hides its
	/// condition. It then restores the unscaled rare timers and restarts the timer of each oven
	/// whose type is above 0.
	/// </summary>
	public void FireManager()
	{
		ManagerMN managerMN = GameData.Instance._managerMN;
		if (managerMN.isManagerHire)
		{
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[managerMN.index];
			_characterPhoto[0]._texture = null;
			_characterPhoto[0].InitTexture();
			_characterPhoto[0].InitAnimation(6);
			managerMN.workingType = 0;
			GameData.Instance._staffBuffMN.RemoveCount();
			ClearManagerInfo();
			managerMN.SaveManager(true);
			_workingStaffConditionGroup.SetActive(false);
			KitchenMN kitchenMN = GameData.Instance._kitchenMN;
			for (int i = 0; i < kitchenMN._rareTimer.Count; i++)
			{
				kitchenMN._rareTimer[i] = kitchenMN._tempRareTimer[i];
			}
			for (int j = 0; j < kitchenMN._ovenSpace.Count; j++)
			{
				if (kitchenMN._ovenSpace[j].GetComponent<EmptyOvenMN>()._typeOven > 0)
				{
					kitchenMN._ovenSpace[j].GetComponent<EmptyOvenMN>()._ovenItem.OvenTimerInit();
				}
			}
			if (GameData.Instance._staffListObj != null)
			{
				GameData.Instance._staffListObj.InitStaffInfo();
				GameData.Instance._staffListObj.ShowCharacterInfo();
			}
			GameData.Instance._uiMN._labelList[34].text = "-";
		}
	}

	/// <summary>
	/// Clears only the manager portrait, the buff count and the detail labels. Unlike FireManager
	/// it changes no timers, saves nothing and does not check isManagerHire.
	/// </summary>
	public void FireManagerForTotu()
	{
		_characterPhoto[0]._texture = null;
		_characterPhoto[0].InitTexture();
		_characterPhoto[0].InitAnimation(6);
		GameData.Instance._staffBuffMN.RemoveCount();
		ClearManagerInfo();
	}

	/// <summary>
	/// Asks to take the selected staff off its oven; FireDone runs on confirmation.
	/// </summary>
	public void FireStep()
	{
		string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_WORK_RELEASE"));
		GameData.Instance._uiMN.NoticePopupOpen(1, message, GameData.Instance._staffMN.gameObject, "FireDone");
	}

	/// <summary>
	/// Removes the selected staff from the oven recorded in its saved currentOrder and lowers the
	/// step count. The selected row must be a staff working on an oven, because currentOrder
	/// indexes _staffList.
	/// </summary>
	public void FireDone()
	{
		int index = GameData.Instance._staffListObj.index;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		int currentOrder = staffSaveData.currentOrder;
		GameData.Instance._totalStepCount--;
		StaffObjMN staffObj = GameData.Instance._staffMN._staffList[currentOrder].GetComponent<StaffObjMN>();
		staffObj.RemoveToOven(false);
		GameData.Instance._uiMN.HomeScene();
		if (GameData.Instance._staffListObj != null)
		{
			GameData.Instance._staffListObj.InitStaffInfo();
			GameData.Instance._staffListObj.ShowCharacterInfo();
		}
	}

	/// <summary>
	/// Startup sequence whose order matters. Definitions must be in _staffLoadDataDic before
	/// missing save records are created from them. Records must be complete before ApplySavedata
	/// restores ovens and the manager. Speech lines load next, then the staff screens are built and
	/// the manager buff state is set up. Resources.Load is synchronous, so yielding the asset only
	/// delays a frame.
	/// </summary>
	public IEnumerator LoadStaffData()
	{
		TextAsset staffText = (TextAsset)Resources.Load(_fileName, typeof(TextAsset));
		yield return staffText;
		yield return StartCoroutine(GetStaffData(staffText.text));
		// Save records are created only when their count differs from the definition count.
		if (GameData.Instance._playerData._staffDataList.Count != GameData.Instance._staffLoadDataDic.Count)
		{
			yield return StartCoroutine(SetSaveMonsterData());
		}
		yield return StartCoroutine(ApplySavedata());
		TextAsset mentText = (TextAsset)Resources.Load(_filename_ment, typeof(TextAsset));
		yield return mentText;
		yield return StartCoroutine(GetStaffmentData(mentText.text));
		StaffPopup();
		GameData.Instance._staffBuffMN.InitManagerState();
	}

	/// <summary>
	/// Parses the speech-line JSON array into _staffMentDataDic, keyed by each row's no value.
	/// Every row must hold all nine keys, with numeric fields as text that Convert or float.Parse
	/// can read. When a no value repeats, the first row is kept.
	/// </summary>
	public IEnumerator GetStaffmentData(string jsonString)
	{
		_jsonList = JsonMapper.ToObject(jsonString);
		for (int i = 0; i < _jsonList.Count; i++)
		{
			GameData.Instance._staffMentData.index = Convert.ToInt32(_jsonList[i]["no"].ToString());
			GameData.Instance._staffMentData.type = Convert.ToInt32(_jsonList[i]["type"].ToString());
			GameData.Instance._staffMentData.ment = (string)_jsonList[i]["ment"];
			GameData.Instance._staffMentData.mentCode = (string)_jsonList[i]["mentCode"];
			GameData.Instance._staffMentData.num1 = Convert.ToInt32(_jsonList[i]["num1"].ToString());
			GameData.Instance._staffMentData.num2 = Convert.ToInt32(_jsonList[i]["num2"].ToString());
			GameData.Instance._staffMentData.answer = Convert.ToInt32(_jsonList[i]["answer"].ToString());
			GameData.Instance._staffMentData.eventType = Convert.ToInt32(_jsonList[i]["eventType"].ToString());
			GameData.Instance._staffMentData.eventValue = float.Parse(_jsonList[i]["eventValue"].ToString());
			if (!GameData.Instance._staffMentDataDic.ContainsKey(GameData.Instance._staffMentData.index))
			{
				GameData.Instance._staffMentDataDic.Add(GameData.Instance._staffMentData.index, GameData.Instance._staffMentData);
			}
		}
		yield return null;
	}

	/// <summary>
	/// Rebuilds both staff screens. The dictionary goes first, then InitManagerInfo switches the
	/// popup to the owned-list tab.
	/// </summary>
	public void StaffPopup()
	{
		InitStaffDictionary();
		InitManagerInfo();
	}

	/// <summary>
	/// Parses the staff definition JSON array into _staffLoadDataDic, keyed by index, filling
	/// GameData's shared _staffLoadData for each row before adding it. When an index repeats, the
	/// first row is kept. Other code looks definitions up by keys 1 to Count, so indices are
	/// expected to run without gaps from 1.
	/// </summary>
	private IEnumerator GetStaffData(string jsonString)
	{
		_jsonList = JsonMapper.ToObject(jsonString);
		for (int i = 0; i < _jsonList.Count; i++)
		{
			GameData.Instance._staffLoadData.index = Convert.ToInt32(_jsonList[i]["index"].ToString());
			GameData.Instance._staffLoadData.grade = Convert.ToInt32(_jsonList[i]["grade"].ToString());
			GameData.Instance._staffLoadData.design = Convert.ToInt32(_jsonList[i]["design"].ToString());
			GameData.Instance._staffLoadData.designName = (string)_jsonList[i]["designName"];
			GameData.Instance._staffLoadData.exp = float.Parse(_jsonList[i]["exp"].ToString());
			GameData.Instance._staffLoadData.crush = float.Parse(_jsonList[i]["crush"].ToString());
			GameData.Instance._staffLoadData.sense = float.Parse(_jsonList[i]["sense"].ToString());
			GameData.Instance._staffLoadData.name = (string)_jsonList[i]["name"];
			GameData.Instance._staffLoadData.nameCode = (string)_jsonList[i]["nameCode"];
			GameData.Instance._staffLoadData.fatigue = float.Parse(_jsonList[i]["fatigue"].ToString());
			GameData.Instance._staffLoadData.skillType = Convert.ToInt32(_jsonList[i]["skillType"].ToString());
			GameData.Instance._staffLoadData.skillTypeValue = float.Parse(_jsonList[i]["skillTypeValue"].ToString());
			GameData.Instance._staffLoadData.managerSkill = Convert.ToInt32(_jsonList[i]["managerSkill"].ToString());
			if (!GameData.Instance._staffLoadDataDic.ContainsKey(GameData.Instance._staffLoadData.index))
			{
				GameData.Instance._staffLoadDataDic.Add(GameData.Instance._staffLoadData.index, GameData.Instance._staffLoadData);
			}
		}
		yield return null;
	}

	/// <summary>
	/// Adds a default save record for every definition the player lacks. Stats are copied from the
	/// definition, and the staff starts unowned and idle at oven -1, with firstGet set so the
	/// first-ownership reward can be claimed. Existing records are left unchanged.
	/// </summary>
	private IEnumerator SetSaveMonsterData()
	{
		// Walks keys 1 to Count, so definitions must be keyed without gaps from 1, or the
		// dictionary lookup throws.
		for (int i = 1; i < GameData.Instance._staffLoadDataDic.Count + 1; i++)
		{
			GameData.StaffLoadData sld = GameData.Instance._staffLoadDataDic[i];
			GameData.StaffSaveData ssd = default(GameData.StaffSaveData);
			int _staffIndex = sld.index;
			if (!GameData.Instance._playerData._staffDataList.ContainsKey(_staffIndex))
			{
				ssd.index = _staffIndex;
				ssd.exp = sld.exp;
				ssd.crush = sld.crush;
				ssd.sense = sld.sense;
				ssd.fatigue = sld.fatigue;
				ssd.grilledFishCount = 0;
				ssd.griiledScoreTotal = 0;
				ssd.currentOrder = -1;
				ssd.workingType = 0;
				ssd.purchased = false;
				ssd.firstGet = true;
				if (ssd.exp < 100f)
				{
					ssd.expMaxRewardGet = false;
				}
				GameData.Instance._playerData._staffDataList.Add(_staffIndex, ssd);
			}
		}
		yield return null;
	}

	/// <summary>
	/// Returns false when currentOrder is already listed in _posChk, and true otherwise, including
	/// when the list is empty. When the list is not empty and chk is false, it also resets record
	/// index to idle at oven -1 and lowers the step count.
	/// </summary>
	public bool OvenPositionChk(int index, int currentOrder)
	{
		bool result = true;
		if (_posChk.Count > 0)
		{
			for (int i = 0; i < _posChk.Count; i++)
			{
				if (currentOrder == _posChk[i])
				{
					result = false;
					break;
				}
			}
			if (!chk)
			{
				GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
				staffSaveData.workingType = 0;
				staffSaveData.currentOrder = -1;
				GameData.Instance._playerData._staffDataList[index] = staffSaveData;
				GameData.Instance._totalStepCount--;
			}
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Restores saved assignments after loading. Each owned oven worker whose position passes
	/// OvenPositionChk, and whose oven is not yet claimed in this pass, is copied into that oven's
	/// StaffObjMN; the others fall back to idle. A saved manager is reinstalled with AddManager,
	/// and each owned record is marked as drawn. Crush above 100 is capped for every record.
	/// </summary>
	private IEnumerator ApplySavedata()
	{
		_posChk.Clear();
		_indexChk.Clear();
		List<int> _tmpSave = new List<int>();
		for (int i = 1; i < GameData.Instance._playerData._staffDataList.Count + 1; i++)
		{
			if (GameData.Instance._playerData._staffDataList.ContainsKey(i))
			{
				GameData.StaffSaveData ssd = GameData.Instance._playerData._staffDataList[i];
				GameData.StaffLoadData sld = GameData.Instance._staffLoadDataDic[i];
				if (ssd.purchased)
				{
					if (ssd.workingType == 1)
					{
						if (OvenPositionChk(i, ssd.currentOrder))
						{
							// The first claim wins. If staff 3 and staff 7 both saved oven 2,
							// staff 3 is restored there and staff 7 becomes idle at oven -1.
							if (!_tmpSave.Contains(ssd.currentOrder))
							{
								_tmpSave.Add(ssd.currentOrder);
								StaffObjMN sto = GameData.Instance._staffMN._staffList[ssd.currentOrder].GetComponent<StaffObjMN>();
								sto.type = ssd.index;
								sto.currentOrder = ssd.currentOrder;
								// This cap also lands in the saved record, which is written back
								// below.
								if (ssd.exp > 100f)
								{
									ssd.exp = 100f;
								}
								sto.workingExp = ssd.exp;
								sto.crush = ssd.crush;
								sto.sence = ssd.sense;
								sto.purchased = true;
								sto.design = sld.design;
								sto.fatigue = ssd.fatigue;
								sto.workingType = 1;
								sto.skillType = sld.skillType;
								sto.skillValue = sld.skillTypeValue;
								sto.grilledFishCount = ssd.grilledFishCount;
								sto.grilledScoreTotal = ssd.griiledScoreTotal;
								sto._spendGrilledTimer = ssd.currentCrushChkTimer;
								sto.InitStepObj();
								GameData.Instance._totalStepCount++;
								OvenPositionChk(i, ssd.currentOrder);
							}
							else
							{
								ssd.currentOrder = -1;
								ssd.workingType = 0;
							}
						}
						else
						{
							ssd.currentOrder = -1;
							ssd.workingType = 0;
						}
					}
					else if (ssd.workingType == 2)
					{
						AddManager(ssd.index);
					}
					else
					{
						ssd.currentOrder = -1;
						ssd.workingType = 0;
					}
					ssd.oneMorGotchaed = true;
					GameData.Instance._playerData._staffDataList[i] = ssd;
				}
				else
				{
					GameData.Instance._playerData._staffDataList[i] = ssd;
				}
				if (ssd.crush > 100f)
				{
					ssd.crush = 100f;
					GameData.Instance._playerData._staffDataList[i] = ssd;
				}
			}
		}
		yield return null;
	}

	/// <summary>
	/// Blanks the detail panel: dash labels, an empty exp gauge and no portrait in slot 1.
	/// </summary>
	public void ClearStaffInfo()
	{
		for (int i = 0; i < _staffInfo.Count; i++)
		{
			_staffInfo[i].text = "-";
		}
		_levelGaze.fillAmount = 0f;
		_characterPhoto[1]._texture = null;
		_characterPhoto[1].InitTexture();
		_characterPhoto[1].InitAnimation(6);
	}

	/// <summary>
	/// Builds the owned-staff list. For each owned record that has no row yet, it creates a row
	/// under grid 0 with its name, grade, design, skill and total status. Existing rows are kept,
	/// so repeated calls add only newcomers. It then chooses the detail-view selection, updates the
	/// empty-list icon and applies the stored sort again.
	/// </summary>
	public void InitManagerInfo()
	{
		if (GameData.Instance._isNowTutorial)
		{
			InitStaffScroll();
		}
		bool staffAdded = false;
		UIMN uIMN = GameData.Instance._uiMN;
		uIMN.PopupChange(uIMN._staffMarketSwitch, 0);
		uIMN.ListOrder(uIMN._staffBottmTapBtn, 0, true);
		for (int i = 1; i < GameData.Instance._playerData._staffDataList.Count + 1; i++)
		{
			if (!GameData.Instance._playerData._staffDataList.ContainsKey(i))
			{
				continue;
			}
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[i];
			GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[i];
			if (!staffSaveData.purchased)
			{
				continue;
			}
			// IsGetStaff's single key is true when no row exists for this index.
			List<bool> list = new List<bool>(IsGetStaff(staffSaveData.index).Keys);
			if (list[0])
			{
				GameObject listObj = Instantiate(_staffGotchaListObj, new Vector3(0f, 0f, 0f), Quaternion.identity);
				listObj.transform.parent = _gridParent[0].transform;
				listObj.transform.localScale = new Vector3(1f, 1f, 1f);
				StaffListObj staffListObj = listObj.GetComponent<StaffListObj>();
				// The first row created becomes the selection if none is set.
				if (GameData.Instance._staffListObj == null)
				{
					GameData.Instance._staffListObj = staffListObj;
				}
				staffListObj.index = staffSaveData.index;
				staffListObj.workingType = staffSaveData.workingType;
				staffListObj.staffName = Localization.Get(staffLoadData.nameCode);
				staffListObj.grade = staffLoadData.grade;
				staffListObj.designType = staffLoadData.design;
				staffListObj.skillType = staffLoadData.skillType;
				staffListObj.totalStatus = (int)CalculateTotalStatus(staffSaveData.sense, staffSaveData.exp, staffSaveData.crush, staffSaveData.fatigue);
				staffListObj.purchased = true;
				staffListObj.firstGetDia = true;
				if (staffSaveData.purchased)
				{
					staffListObj._characterTexture = _characterTexture[staffLoadData.design];
				}
				staffListObj.InitStaffInfo();
				_getStaffList.Add(listObj);
				staffAdded = true;
			}
		}
		// Selection order: if rows were added in this call, the last one added wins. Otherwise the
		// first row is used when there is no selection or the selected row is an unowned staff;
		// failing both, the current selection is reselected by index. With no rows, the panel is
		// cleared.
		if (_getStaffList.Count > 0)
		{
			if (staffAdded)
			{
				_getStaffList[_getStaffList.Count - 1].GetComponent<StaffListObj>().ShowCharacterInfo();
			}
			else if (GameData.Instance._staffListObj == null)
			{
				_getStaffList[0].GetComponent<StaffListObj>().ShowCharacterInfo();
			}
			else if (!GameData.Instance._staffListObj.purchased)
			{
				_getStaffList[0].GetComponent<StaffListObj>().ShowCharacterInfo();
			}
			else
			{
				SelectStaffListObjFromIndex(GameData.Instance._staffListObj.index);
			}
		}
		else
		{
			ClearStaffInfo();
		}
		_gridParent[0].GetComponent<UIGrid>().Reposition();
		if (GameData.Instance._staffMN._getStaffList.Count > 0)
		{
			uIMN.ListOrder(uIMN._staffNullIcon, 100, true);
		}
		else
		{
			uIMN.ListOrder(uIMN._staffNullIcon, 100, false);
		}
		// Applies the stored sort again so newly added rows land in order.
		switch (arrangeType)
		{
		case 0:
			ArrangeTotalStatus();
			break;
		case 1:
			ArrangeWorkingType();
			break;
		case 2:
			ArrangeExp();
			break;
		case 3:
			ArrangeFatigue();
			break;
		}
	}

	/// <summary>
	/// Regroups the owned rows by grade, lowest first, and reparents each to grid 0 in that order.
	/// listNum 1 collects nothing, so only listNum 0 has an effect.
	/// </summary>
	public void ListReArrange(int listNum)
	{
		List<int> list = new List<int>();
		List<GameObject> staffObjs = new List<GameObject>();
		switch (listNum)
		{
		case 0:
			for (int k = 0; k < _getStaffList.Count; k++)
			{
				staffObjs.Add(_getStaffList[k]);
			}
			_getStaffList.Clear();
			break;
		case 1:
			break;
		}
		int lastCount = list.Count;
		int grade = 1;
		// Each pass moves the rows of the current grade, and a pass that moves none advances the
		// grade. Removing a row shifts the next one into its slot, which the for loop then passes
		// over; the while loop repeats the pass until no row of that grade remains.
		while (staffObjs.Count > 0)
		{
			for (int i = 0; i < staffObjs.Count; i++)
			{
				if (staffObjs[i].GetComponent<StaffListObj>().grade != grade)
				{
					continue;
				}
				switch (listNum)
				{
				case 0:
					_getStaffList.Add(staffObjs[i]);
					_getStaffList[_getStaffList.Count - 1].transform.parent = _gridParent[0].transform;
					_getStaffList[_getStaffList.Count - 1].transform.localPosition = new Vector3(0f, 0f, 0f);
					break;
				case 1:
					break;
				}
				staffObjs.Remove(staffObjs[i]);
			}
			if (lastCount == staffObjs.Count)
			{
				grade++;
			}
			else
			{
				lastCount = staffObjs.Count;
			}
		}
	}

	/// <summary>
	/// Looks for an owned row with this index. It returns a one-entry dictionary: key true with
	/// null when no row exists, or key false with the row, which is also refreshed with
	/// InitStaffInfo.
	/// </summary>
	public Dictionary<bool, StaffListObj> IsGetStaff(int index)
	{
		Dictionary<bool, StaffListObj> dictionary = new Dictionary<bool, StaffListObj>();
		bool key = true;
		StaffListObj staffListObj = null;
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			if (_getStaffList[i].GetComponent<StaffListObj>().index == index)
			{
				staffListObj = _getStaffList[i].GetComponent<StaffListObj>();
				staffListObj.InitStaffInfo();
				key = false;
				break;
			}
		}
		dictionary.Add(key, staffListObj);
		return dictionary;
	}

	/// <summary>
	/// Switches the staff popup to the interview tab with the detail panel cleared.
	/// </summary>
	public void InitStaffInteview()
	{
		ClearStaffInfo();
		UIMN uIMN = GameData.Instance._uiMN;
		uIMN.PopupChange(uIMN._staffMarketSwitch, 1);
		uIMN.ListOrder(uIMN._staffBottmTapBtn, 2, true);
		uIMN.ListOrder(uIMN._staffNullIcon, 100, true);
	}

	/// <summary>
	/// Shows the dictionary tab. The first call builds one row per definition under grid 2, in
	/// grade order. Later calls only refresh the rows and reselect the current staff, scrolling to
	/// it.
	/// </summary>
	public void InitStaffDictionary()
	{
		UIMN uIMN = GameData.Instance._uiMN;
		uIMN.PopupChange(uIMN._staffMarketSwitch, 2);
		uIMN.ListOrder(uIMN._staffBottmTapBtn, 1, true);
		uIMN.ListOrder(uIMN._staffNullIcon, 100, true);
		int selectedIndex = 0;
		// The selection is read only when owned rows exist. Otherwise index 0 is selected, which
		// matches a row only if some staff uses index 0.
		if (_getStaffList.Count > 0)
		{
			selectedIndex = GameData.Instance._staffListObj.index;
		}
		if (_staffDictonary.Count > 0)
		{
			for (int i = 0; i < _staffDictonary.Count; i++)
			{
				_staffDictonary[i].GetComponent<StaffListObj>().InitStaffInfo();
			}
			SelectStaffDictionaryFromIndex(selectedIndex);
		}
		else
		{
			int count = GameData.Instance._staffLoadDataDic.Count;
			int grade = 1;
			int lastCount = _staffDictonary.Count;
			List<int> list = new List<int>();
			for (int j = 1; j < GameData.Instance._staffLoadDataDic.Count + 1; j++)
			{
				list.Add(GameData.Instance._staffLoadDataDic[j].index);
			}
			// Each pass places the first remaining staff of the current grade and starts over; a
			// pass that places nobody moves to the next grade. Example: grades [2,1,1] give the
			// two grade-1 staff in list order, then the grade-2 one.
			while (list.Count > 0)
			{
				for (int l = 0; l < list.Count; l++)
				{
					if (!GameData.Instance._playerData._staffDataList.ContainsKey(list[l]))
					{
						continue;
					}
					GameData.StaffSaveData ssd = GameData.Instance._playerData._staffDataList[list[l]];
					GameData.StaffLoadData sld = GameData.Instance._staffLoadDataDic[list[l]];
					if (sld.grade == grade)
					{
						GameObject listObj = Instantiate(_staffGotchaListObj, new Vector3(0f, 0f, 0f), Quaternion.identity);
						listObj.transform.parent = _gridParent[2].transform;
						listObj.transform.localScale = new Vector3(1f, 1f, 1f);
						StaffListObj staffListObj = listObj.GetComponent<StaffListObj>();
						staffListObj.index = ssd.index;
						staffListObj.purchased = ssd.purchased;
						staffListObj.workingType = ssd.workingType;
						staffListObj.staffName = Localization.Get(sld.nameCode);
						staffListObj.grade = sld.grade;
						staffListObj.designType = sld.design;
						staffListObj.skillType = sld.skillType;
						staffListObj.totalStatus = (int)GameData.Instance._staffMN.CalculateTotalStatus(ssd.sense, ssd.exp, ssd.crush, ssd.fatigue);
						// firstGetDia follows the saved flag here, while owned-list rows always
						// set it to true.
						staffListObj.firstGetDia = ssd.firstGet;
						if (ssd.purchased)
						{
							staffListObj._characterTexture = _characterTexture[sld.design];
						}
						staffListObj.InitStaffInfo();
						_staffDictonary.Add(listObj);
						list.Remove(list[l]);
						break;
					}
				}
				if (lastCount == _staffDictonary.Count)
				{
					grade++;
				}
				else
				{
					lastCount = _staffDictonary.Count;
				}
			}
		}
		_gridParent[2].GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Turns off the selection highlight on every dictionary row.
	/// </summary>
	public void AllStaffListSelectClear()
	{
		for (int i = 0; i < _staffDictonary.Count; i++)
		{
			_staffDictonary[i].GetComponent<StaffListObj>()._selectIcon.SetActive(false);
		}
	}

	/// <summary>
	/// Sums CaluculateStaffSalary over owned staff working on an oven or as manager; idle staff add
	/// nothing. Walks keys 1 to Count.
	/// </summary>
	public float CalculateStaffSalary()
	{
		float total = 0f;
		for (int i = 1; i < GameData.Instance._playerData._staffDataList.Count + 1; i++)
		{
			if (GameData.Instance._playerData._staffDataList.ContainsKey(i))
			{
				GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[i];
				if (staffSaveData.purchased && (staffSaveData.workingType == 2 || staffSaveData.workingType == 1))
				{
					total += CaluculateStaffSalary(staffSaveData.sense, staffSaveData.exp, staffSaveData.crush, staffSaveData.fatigue);
				}
			}
		}
		return total;
	}

	/// <summary>
	/// Selects the owned row of the staff working on the current oven. Does nothing when that oven
	/// has no worker.
	/// </summary>
	public void SelectCurrentOvenStaff()
	{
		if (GameData.Instance._emptyOvenMN._ovenItem._staffObjMN.workingType == 1)
		{
			int index = GameData.Instance._emptyOvenMN._ovenItem._staffObjMN.type;
			SelectStaffListObjFromIndex(index);
		}
	}

	/// <summary>
	/// Weighted score: 70% sense, 20% exp and 10% crush, reduced by 0.5% per fatigue point.
	/// Example: sense 50, exp 40, crush 20 and fatigue 10 give 45 × 0.95 = 42.75. Fatigue 100
	/// halves the score.
	/// </summary>
	public float CalculateTotalStatus(float sense, float exp, float crush, float fatigue)
	{
		float result = 0f;
		result = (sense * 0.7f + exp * 0.2f + crush * 0.1f) * (1f - 0.005f * fatigue);
		return result;
	}

	/// <summary>
	/// Salary grows with the sixth power of the weighted score, and fatigue is ignored: 300 ×
	/// (score/100)^6. A score of 100 costs 300; a score of 45 costs about 2.49.
	/// </summary>
	public float CaluculateStaffSalary(float sense, float exp, float crush, float fatigue)
	{
		float result = 0f;
		result = 300f * Mathf.Pow((sense * 0.7f + exp * 0.2f + crush * 0.1f) * 0.01f, 6f);
		return result;
	}

	/// <summary>
	/// Adds a new grid object under _gridParent[parentOrder] whenever order is a multiple of
	/// childCount, then returns the grid at floor(order / 5). Example: order 7 returns grid 1.
	/// </summary>
	private Transform CreateGrid(int childCount, int order, int parentOrder, List<GameObject> _gridList)
	{
		if (order % childCount == 0)
		{
			GameObject item = Instantiate(_staffGrid, new Vector3(0f, 0f, 0f), Quaternion.identity, _gridParent[parentOrder]);
			_gridList.Add(item);
		}
		int index = (int)Mathf.Floor(order * 0.2f);
		return _gridList[index].transform;
	}

	/// <summary>
	/// Fills the detail panel for staff index from its saved record and definition. The values are
	/// working state, name, total status, speed bonus, crush, salary, shown exp, skill text,
	/// failure rate and portrait. It then sets the reward buttons, skill and grade icons, action
	/// buttons, condition icons and exp gauge.
	/// </summary>
	public void ShowCharacter(int index)
	{
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[index];
		float sense = staffSaveData.sense;
		float crush = staffSaveData.crush;
		float exp = staffSaveData.exp;
		float fatigue = staffSaveData.fatigue;
		float timeRate = CalculateTotalStatus(sense, exp, crush, fatigue);
		float speedPercent = 0f;
		float shownExp = 0f;
		// The speed bonus is 100 × (1 - factor), using the same factor AddManager applies. Total
		// 42.75 at fatigue 10 gives 16.4%; fatigue 60 gives -20%.
		if (fatigue <= 50f)
		{
			timeRate = 1f - 0.004f * timeRate * (1f - 0.004f * fatigue);
		}
		else
		{
			timeRate = 1f + (fatigue - 50f) * 0.02f;
		}
		speedPercent = 100f * (1f - timeRate);
		// Below 98 the shown level is exp + 1, so exp 42.3 reads 43 after N0 rounding. From 98 up
		// to 100 it reads 99, and 100 reads 100.
		if (exp < 98f)
		{
			shownExp = exp + 1f;
		}
		else if (exp >= 98f && exp < 100f)
		{
			shownExp = 99f;
		}
		else
		{
			shownExp = 100f;
		}
		ShowCharacterInfo(WorkingType(index), Localization.Get(staffLoadData.nameCode), CalculateTotalStatus(sense, exp, crush, fatigue), speedPercent, crush, CaluculateStaffSalary(sense, exp, crush, fatigue), shownExp, SkillType(staffLoadData.skillType) + staffLoadData.skillTypeValue, SkillExplain(staffLoadData.skillType, staffLoadData.skillTypeValue * GameData.Instance._staffBuffMN._pointPerValue[staffLoadData.skillType]), CurrentRateString(fatigue, staffLoadData.grade), staffLoadData.design);
		BtnInit(staffSaveData.purchased, staffSaveData.expMaxRewardGet, staffSaveData.firstGet, staffSaveData.exp);
		SwitchSkillIcon(staffLoadData.skillType);
		SwitchGradeIcon(staffLoadData.grade);
		SwitchBtn(index);
		TiredState(index, _contidionListStaff, true);
		ExpGaze(exp, staffSaveData.purchased);
	}

	/// <summary>
	/// The gauge shows the fractional part of exp. Exp 42.3 fills 0.3, and a whole value such as 42
	/// fills completely; at or below 1, exp is used as is. From 98 to 99 the fill is halved (98.4
	/// gives 0.2), from 99 to 100 it covers the upper half (99.4 gives 0.7), and 100 fills fully.
	/// Unowned staff show an empty gauge.
	/// </summary>
	public void ExpGaze(float exp, bool purchased)
	{
		if (purchased)
		{
			float fraction = exp > 1f ? exp - (Mathf.CeilToInt(exp) - 1) : exp;
			if (exp < 98f)
			{
				_levelGaze.fillAmount = fraction;
			}
			else if (exp >= 98f && exp < 99f)
			{
				_levelGaze.fillAmount = fraction * 0.5f;
			}
			else if (exp >= 99f && exp < 100f)
			{
				_levelGaze.fillAmount = fraction * 0.5f + 0.5f;
			}
			else
			{
				GameData.Instance._staffMN._levelGaze.fillAmount = 1f;
			}
		}
		else
		{
			_levelGaze.fillAmount = 0f;
		}
	}

	/// <summary>
	/// Sets the two reward buttons. The exp-max button appears only while its reward is unclaimed,
	/// at half alpha below 100 exp and full alpha at 100. When firstGet is set, the first-ownership
	/// button shows at full alpha and the exp-max button is hidden; otherwise the first-ownership
	/// button is hidden.
	/// </summary>
	public void BtnInit(bool purchased, bool expMaxRewardGet, bool firstGet, float exp)
	{
		_firstStaffGetDiabtn.SetActive(true);
		UISprite expMaxSprite = _expmaxGetDiaBtn.GetComponent<UISprite>();
		UISprite firstGetSprite = _firstStaffGetDiabtn.GetComponent<UISprite>();
		expMaxSprite.alpha = 0f;
		firstGetSprite.alpha = 1f;
		if (!purchased)
		{
			if (!expMaxRewardGet)
			{
				_expmaxGetDiaBtn.SetActive(true);
				if (exp < 100f)
				{
					expMaxSprite.alpha = 0.5f;
				}
				else
				{
					expMaxSprite.alpha = 1f;
				}
			}
			else
			{
				_expmaxGetDiaBtn.SetActive(false);
			}
			if (!firstGet)
			{
				_firstStaffGetDiabtn.SetActive(false);
				return;
			}
			_firstStaffGetDiabtn.SetActive(true);
			if (firstGet)
			{
				firstGetSprite.alpha = 1f;
			}
			else
			{
				firstGetSprite.alpha = 0.5f;
			}
			_expmaxGetDiaBtn.SetActive(false);
		}
		else if (purchased)
		{
			if (!expMaxRewardGet)
			{
				_expmaxGetDiaBtn.SetActive(true);
				if (exp < 100f)
				{
					expMaxSprite.alpha = 0.5f;
				}
				else
				{
					expMaxSprite.alpha = 1f;
				}
			}
			else
			{
				_expmaxGetDiaBtn.SetActive(false);
			}
			if (firstGet)
			{
				_firstStaffGetDiabtn.SetActive(true);
				firstGetSprite.alpha = 1f;
				_expmaxGetDiaBtn.SetActive(false);
			}
			else
			{
				_firstStaffGetDiabtn.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Writes each value to both label sets and to portrait slots 1 and 2, so the two views stay
	/// identical. Status uses one decimal, the speed bonus two decimals with a percent sign, and
	/// exp none.
	/// </summary>
	public void ShowCharacterInfo(string workingType, string name, float totalStatus, float totalStatusFatigue, float crush, float salary, float exp, string skillType, string skillExplain, string grilledFailRate, int designIndex)
	{
		_staffInfo[0].text = workingType;
		_staffInfo_Temp[0].text = workingType;
		_staffInfo[1].text = name;
		_staffInfo_Temp[1].text = name;
		_staffInfo[2].text = totalStatus.ToString("N1");
		_staffInfo_Temp[2].text = totalStatus.ToString("N1");
		_staffInfo[3].text = totalStatusFatigue.ToString("N2") + "%";
		_staffInfo_Temp[3].text = totalStatusFatigue.ToString("N2") + "%";
		_staffInfo[4].text = crush.ToString();
		_staffInfo_Temp[4].text = crush.ToString();
		_staffInfo[5].text = salary.ToString("N1");
		_staffInfo_Temp[5].text = salary.ToString("N1");
		_staffInfo[6].text = exp.ToString("N0");
		_staffInfo_Temp[6].text = exp.ToString("N0");
		_staffInfo[7].text = skillType;
		_staffInfo_Temp[7].text = skillType;
		_staffInfo[8].text = skillExplain;
		_staffInfo_Temp[8].text = skillExplain;
		_staffInfo[9].text = grilledFailRate;
		_staffInfo_Temp[9].text = grilledFailRate;
		_characterPhoto[1]._texture = _characterTexture[designIndex];
		_characterPhoto[1].InitTexture();
		_characterPhoto[1].InitAnimation(1);
		_characterPhoto[2]._texture = _characterTexture[designIndex];
		_characterPhoto[2].InitTexture();
		_characterPhoto[2].InitAnimation(1);
	}

	/// <summary>
	/// Text for the working state: a dash when idle, the oven label with a one-based oven number,
	/// or the manager label.
	/// </summary>
	public string WorkingType(int index)
	{
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		string result = string.Empty;
		switch (staffSaveData.workingType)
		{
		case 0:
			result = "-";
			break;
		case 1:
			result = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("UI_TITLE_152"), (staffSaveData.currentOrder + 1).ToString());
			break;
		case 2:
			result = Localization.Get("UI_TITLE_121");
			break;
		}
		return result;
	}

	/// <summary>
	/// Grants 1 diamond once per staff. It needs the selection to be owned or already drawn, with
	/// firstGet still set, and it clears the flag in both the record and the row. Every other case,
	/// including a reward already claimed, shows the not-purchased notice.
	/// </summary>
	public void GetDiaFirstStaff()
	{
		int index = GameData.Instance._staffListObj.index;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		if (staffSaveData.purchased || staffSaveData.oneMorGotchaed)
		{
			if (staffSaveData.firstGet)
			{
				staffSaveData.firstGet = false;
				GameData.Instance._staffListObj.firstGetDia = false;
				GameData.Instance._playerData._staffDataList[index] = staffSaveData;
				_firstStaffGetDiabtn.SetActive(false);
				GameData.Instance._gm.DiaGet(1);
				string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_FIRST_DIA"));
				GameData.Instance._uiMN.NoticePopupOpen(0, message, null, "CloseAllNoticePopup");
				GameData.Instance._staffListObj.ShowCharacterInfo();
				return;
			}
		}
		string text = Localization.Get("STAFF_NOT_PURCHSASED");
		GameData.Instance._uiMN.NoticePopupOpen(0, text, null, "CloseAllNoticePopup");
	}

	/// <summary>
	/// Grants 10 diamonds for the selection once its exp reaches 100, marks expMaxRewardGet and
	/// hides the button. Below 100 it shows a notice.
	/// </summary>
	public void GetDiaExpMaxStaff()
	{
		int index = GameData.Instance._staffListObj.index;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		if (staffSaveData.exp >= 100f)
		{
			staffSaveData.expMaxRewardGet = true;
			GameData.Instance._playerData._staffDataList[index] = staffSaveData;
			_expmaxGetDiaBtn.SetActive(false);
			GameData.Instance._gm.DiaGet(10);
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_EXPMAX_DIA"));
			GameData.Instance._uiMN.NoticePopupOpen(0, message, null, "CloseAllNoticePopup");
		}
		else
		{
			string text = Localization.Get("STAFF_NOT_MAX_EXP");
			GameData.Instance._uiMN.NoticePopupOpen(0, text, null, "CloseAllNoticePopup");
		}
	}

	/// <summary>
	/// Sets the selection's exp straight to 100 and refreshes its detail view.
	/// </summary>
	public void Expup()
	{
		int index = GameData.Instance._staffListObj.index;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		staffSaveData.exp = 100f;
		GameData.Instance._playerData._staffDataList[index] = staffSaveData;
		GameData.Instance._staffListObj.ShowCharacterInfo();
	}

	/// <summary>
	/// Blanks the detail labels and the gauge. Grade 100 is passed, so the ribbon index is 99.
	/// </summary>
	public void ClearManagerInfo()
	{
		for (int i = 0; i < _staffInfo.Count; i++)
		{
			_staffInfo[i].text = "-";
		}
		_levelGaze.fillAmount = 0f;
		SwitchGradeIcon(100);
	}

	public void StaffExpShow()
	{
	}

	/// <summary>
	/// Highlights the icon for skillType in both icon sets.
	/// </summary>
	public void SwitchSkillIcon(int skillType)
	{
		GameData.Instance._uiMN.ListOrder(_staffSkillIcon, skillType, true);
		GameData.Instance._uiMN.ListOrder(_staffSkillIcon_Temp, skillType, true);
	}

	/// <summary>
	/// Grade ribbons are indexed from zero, so grade 1 selects entry 0.
	/// </summary>
	public void SwitchGradeIcon(int grade)
	{
		GameData.Instance._uiMN.ListOrder(_gradeRibbon, grade - 1, true);
		GameData.Instance._uiMN.ListOrder(_gradeRibbon_Temp, grade - 1, true);
	}

	/// <summary>
	/// Sets the manager and oven buttons from the working state. Idle shows both at state 0, an
	/// oven worker switches the oven button to 1, and a manager switches the manager button to 1.
	/// </summary>
	public void SwitchBtn(int _index)
	{
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[_index];
		switch (staffSaveData.workingType)
		{
		case 0:
			GameData.Instance._uiMN.ListOrder(_managerHireStateBtn, 0, true);
			GameData.Instance._uiMN.ListOrder(_staffHireSateBtn, 0, true);
			break;
		case 1:
			GameData.Instance._uiMN.ListOrder(_managerHireStateBtn, 0, true);
			GameData.Instance._uiMN.ListOrder(_staffHireSateBtn, 1, true);
			break;
		case 2:
			GameData.Instance._uiMN.ListOrder(_managerHireStateBtn, 1, true);
			GameData.Instance._uiMN.ListOrder(_staffHireSateBtn, 0, true);
			break;
		}
	}

	/// <summary>
	/// Shows the worker of the current oven: portrait, grade ribbon, skill type and a signed skill
	/// value such as +0.15. When the oven has no worker, it clears them.
	/// </summary>
	public void SetWorkingStaffInOvenInfo()
	{
		StaffObjMN staffObjMN = GameData.Instance._emptyOvenMN._ovenItem._staffObjMN;
		if (staffObjMN.workingType == 1)
		{
			UIMN uIMN = GameData.Instance._uiMN;
			GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[staffObjMN.type];
			_characterPhoto[1]._texture = _characterTexture[staffLoadData.design];
			_characterPhoto[1].InitTexture();
			_characterPhoto[1].InitAnimation(1);
			uIMN.ListOrder(_gradeRibbon, staffLoadData.grade - 1, true);
			uIMN.ListOrder(_workingStaffInOvenType, staffLoadData.skillType, true);
			_workingStaffInOvenTypeValue.text = "+" + staffLoadData.skillTypeValue;
		}
		else
		{
			_characterPhoto[1]._texture = null;
			_characterPhoto[1].InitTexture();
			_characterPhoto[1].InitAnimation(6);
			UIMN uIMN = GameData.Instance._uiMN;
			uIMN.ListOrder(_gradeRibbon, 100, true);
			uIMN.ListOrder(_workingStaffInOvenType, 100, true);
			_workingStaffInOvenTypeValue.text = "-";
		}
	}

	/// <summary>
	/// Routes to the oven staff when GameData._staffObjMN is set, otherwise to the manager. It
	/// closes the speech dialog, applies crush change 1 and returns the speaker to waiting.
	/// </summary>
	public void ResetStaffObjMNMentTimer()
	{
		if (GameData.Instance._staffObjMN != null)
		{
			GameData.Instance._staffObjMN.HideMentDialog(false);
			GameData.Instance._staffObjMN.CrushChange(1, false);
			GameData.Instance._staffObjMN._mentState = StaffObjMN.MentState.showingWait;
		}
		else
		{
			GameData.Instance._managerMN.HideMentDialog(false);
			GameData.Instance._managerMN.CrushChange(1, false);
			GameData.Instance._managerMN._mentState = ManagerMN.MentState.showingWait;
		}
	}

	/// <summary>
	/// Answers yes (1) for whichever speaker is active, with the same routing.
	/// </summary>
	public void MentAnswerYes()
	{
		if (GameData.Instance._staffObjMN != null)
		{
			GameData.Instance._staffObjMN.ChkAnswer(1);
		}
		else
		{
			GameData.Instance._managerMN.ChkAnswer(1);
		}
	}

	/// <summary>
	/// Answers no (2) for whichever speaker is active, with the same routing.
	/// </summary>
	public void MentAnswerNo()
	{
		if (GameData.Instance._staffObjMN != null)
		{
			GameData.Instance._staffObjMN.ChkAnswer(2);
		}
		else
		{
			GameData.Instance._managerMN.ChkAnswer(2);
		}
	}

	/// <summary>
	/// Makes the owned row with this index the selection and shows it, turning off the highlight on
	/// all other rows. If no row matches, every highlight is turned off and the selection stays as
	/// it was.
	/// </summary>
	public void SelectStaffListObjFromIndex(int index)
	{
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			if (_getStaffList[i].GetComponent<StaffListObj>().index == index)
			{
				GameData.Instance._staffListObj = _getStaffList[i].GetComponent<StaffListObj>();
				GameData.Instance._staffListObj.ShowCharacterInfo();
			}
			else
			{
				_getStaffList[i].GetComponent<StaffListObj>()._selectIcon.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Does the same for dictionary rows and scrolls the dictionary to the selected row.
	/// </summary>
	public void SelectStaffDictionaryFromIndex(int index)
	{
		for (int i = 0; i < _staffDictonary.Count; i++)
		{
			if (_staffDictonary[i].GetComponent<StaffListObj>().index == index)
			{
				GameData.Instance._staffListObj = _staffDictonary[i].GetComponent<StaffListObj>();
				GameData.Instance._staffListObj.ShowCharacterInfo();
				// The row is i × 0.2 rounded by N0 formatting: i 0–2 give row 0, 3–7 row 1, 8–12
				// row 2. From row 2 on, one extra step is added. So i 7 gives 0.0385, and i 12
				// gives 3 × 0.0385 = 0.1155.
				int row = Convert.ToInt32((i * 0.2f).ToString("N0"));
				float dragAmount = (row >= 2 ? row + 1 : row) * 0.0385f;
				_dictionaryScrollView.SetDragAmount(0f, dragAmount, false);
			}
			else
			{
				_staffDictonary[i].GetComponent<StaffListObj>()._selectIcon.SetActive(false);
			}
		}
	}

	/// <summary>
	/// One fatigue tick for owned staff. With direction true, idle staff recover 2 points, floored
	/// at 0, and working staff are unchanged. With direction false, oven workers and the manager
	/// gain 1 point up to 100; if the new value is still 50 or less, they also gain 0.1 exp, copied
	/// to their live object. Exp is capped at 100, and condition icons are refreshed for working
	/// staff.
	/// </summary>
	public void WorkingStaffFatigue(bool direction)
	{
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			StaffListObj staffListObj = _getStaffList[i].GetComponent<StaffListObj>();
			int index = staffListObj.index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			if (staffSaveData.workingType == 0 && direction)
			{
				if (staffSaveData.fatigue > 0f)
				{
					staffSaveData.fatigue -= 2f;
				}
				if (staffSaveData.fatigue <= 0f)
				{
					staffSaveData.fatigue = 0f;
				}
			}
			else if (staffSaveData.workingType == 1 || staffSaveData.workingType == 2)
			{
				if (!direction)
				{
					if (staffSaveData.fatigue < 100f)
					{
						staffSaveData.fatigue += 1f;
					}
					else if (staffSaveData.fatigue >= 100f)
					{
						staffSaveData.fatigue = 100f;
					}
					// Checked after the gain: 49 rises to 50 and still earns exp, while 50 rises
					// to 51 and does not.
					if (staffSaveData.fatigue <= 50f)
					{
						if (staffSaveData.workingType == 2)
						{
							GameData.Instance._managerMN.exp += 0.1f;
						}
						else
						{
							_staffList[staffSaveData.currentOrder].GetComponent<StaffObjMN>().workingExp += 0.1f;
						}
						staffSaveData.exp += 0.1f;
					}
				}
			}
			if (staffSaveData.exp > 100f)
			{
				staffSaveData.exp = 100f;
			}
			GameData.Instance._playerData._staffDataList[index] = staffSaveData;
		}
		for (int j = 0; j < _staffList.Count; j++)
		{
			StaffObjMN staffObj = _staffList[j].GetComponent<StaffObjMN>();
			if (staffObj.workingType == 1)
			{
				TiredState(staffObj.type, staffObj._conditionShow);
			}
		}
		ManagerMN managerMN = GameData.Instance._managerMN;
		if (managerMN.isManagerHire)
		{
			TiredState(managerMN.index, _workingStaffInOvenCondition);
			_workingStaffConditionGroup.SetActive(true);
		}
	}

	/// <summary>
	/// Lowers fatigue by 1 for every owned staff, working or not, then refreshes the condition
	/// icons. A value already below 0 is set to 0 instead, so 0.5 goes to -0.5 on one call and to 0
	/// on the next.
	/// </summary>
	public void StaffFatigueRecovery()
	{
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			StaffListObj staffListObj = _getStaffList[i].GetComponent<StaffListObj>();
			int index = staffListObj.index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			if (staffSaveData.fatigue > 0f)
			{
				staffSaveData.fatigue -= 1f;
			}
			else if (staffSaveData.fatigue < 0f)
			{
				staffSaveData.fatigue = 0f;
			}
			GameData.Instance._playerData._staffDataList[index] = staffSaveData;
		}
		for (int j = 0; j < _staffList.Count; j++)
		{
			StaffObjMN staffObj = _staffList[j].GetComponent<StaffObjMN>();
			if (staffObj.workingType == 1)
			{
				TiredState(staffObj.type, staffObj._conditionShow);
			}
		}
		ManagerMN managerMN = GameData.Instance._managerMN;
		if (managerMN.isManagerHire)
		{
			TiredState(managerMN.index, _workingStaffInOvenCondition);
			_workingStaffConditionGroup.SetActive(true);
		}
	}

	/// <summary>
	/// Asks every reopen slot to redraw its state.
	/// </summary>
	public void InitReOpenStaffSlot()
	{
		for (int i = 0; i < _reOpenStaffSlot.Count; i++)
		{
			_reOpenStaffSlot[i].GetComponent<ReopenStaffGetSlotObj>().InitReopenStaffGetSlotObj();
		}
	}

	/// <summary>
	/// Seeds the saved slot-availability list from each slot's default, and only when the list is
	/// empty.
	/// </summary>
	public void InitReopenStaffSlotInfo()
	{
		if (GameData.Instance._playerData._canGetClientSlot.Count == 0)
		{
			for (int i = 0; i < _reOpenStaffSlot.Count; i++)
			{
				GameData.Instance._playerData._canGetClientSlot.Add(_reOpenStaffSlot[i].GetComponent<ReopenStaffGetSlotObj>().canGetClientSlot);
			}
		}
	}

	/// <summary>
	/// Fills the reopen picker with copies of the owned rows under _reopenStaffGrid. Copies are
	/// rebuilt when init is true or their count differs from the owned list; otherwise they are
	/// kept and only their chosen marks refresh. Each copy marks whether its staff already holds a
	/// reopen slot.
	/// </summary>
	public void ShowReopenStaffGetList(bool init = false)
	{
		if (init)
		{
			for (int i = 0; i < _getStaffList_Temp.Count; i++)
			{
				Destroy(_getStaffList_Temp[i]);
			}
			_getStaffList_Temp.Clear();
		}
		if (_getStaffList.Count != _getStaffList_Temp.Count)
		{
			for (int j = 0; j < _getStaffList_Temp.Count; j++)
			{
				Destroy(_getStaffList_Temp[j]);
			}
			_getStaffList_Temp.Clear();
			for (int k = 0; k < _getStaffList.Count; k++)
			{
				StaffListObj source = _getStaffList[k].GetComponent<StaffListObj>();
				GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[source.index];
				GameObject listObj = Instantiate(_staffGotchaListObj, new Vector3(0f, 0f, 0f), Quaternion.identity);
				listObj.transform.parent = _reopenStaffGrid.transform;
				listObj.transform.localScale = new Vector3(1f, 1f, 1f);
				listObj.transform.localPosition = new Vector3(0f, 0f, 0f);
				StaffListObj staffListObj = listObj.GetComponent<StaffListObj>();
				staffListObj.index = staffSaveData.index;
				staffListObj.workingType = staffSaveData.workingType;
				staffListObj.staffName = source.staffName;
				staffListObj.grade = source.grade;
				staffListObj.designType = source.designType;
				staffListObj.skillType = source.skillType;
				staffListObj.totalStatus = (int)GameData.Instance._staffMN.CalculateTotalStatus(staffSaveData.sense, staffSaveData.exp, staffSaveData.crush, staffSaveData.fatigue);
				staffListObj.purchased = true;
				staffListObj.firstGetDia = true;
				staffListObj._reopenStaffSelect.SetActive(ChkSelectStaff(staffListObj.index));
				if (staffSaveData.purchased)
				{
					staffListObj._characterTexture = _characterTexture[source.designType];
				}
				staffListObj.InitStaffInfo();
				_getStaffList_Temp.Add(listObj);
			}
		}
		InitReopenStaffGetSList();
		_reopenStaffGrid.enabled = true;
		_reopenStaffScrollView.ResetPosition();
	}

	public void InitReopenStaffGetSList()
	{
		if (_getStaffList_Temp.Count > 0)
		{
			for (int i = 0; i < _getStaffList_Temp.Count; i++)
			{
				StaffListObj staffListObj = _getStaffList_Temp[i].GetComponent<StaffListObj>();
				staffListObj._reopenStaffSelect.SetActive(ChkSelectStaff(staffListObj.index));
			}
		}
	}

	/// <summary>
	/// True when index is stored in any reopen slot.
	/// </summary>
	public bool ChkSelectStaff(int index)
	{
		bool result = false;
		GameData.PlayerData playerData = GameData.Instance._playerData;
		for (int i = 0; i < playerData._reOpenClienIndex.Count; i++)
		{
			if (index == playerData._reOpenClienIndex[i])
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Puts the selected staff into the reopen slot chosen in GameData._reOpenStaffGetSlotObj,
	/// shows its portrait there and saves. A staff that already holds a slot gets the
	/// STAFF_REOPEN_CHOICE notice instead.
	/// </summary>
	public void ChoiceReOpenStaffGet()
	{
		if (ReopenStaffListChk())
		{
			int index = GameData.Instance._reOpenStaffGetSlotObj.index;
			ReopenStaffGetSlotObj slot = _reOpenStaffSlot[index].GetComponent<ReopenStaffGetSlotObj>();
			slot._anim.gameObject.SetActive(true);
			slot._anim._texture = _characterTexture[GameData.Instance._staffListObj.designType];
			slot._anim.InitTexture();
			slot._anim.InitAnimation(1);
			GameData.Instance._playerData._reOpenClienIndex[slot.index] = GameData.Instance._staffListObj.index;
			GameData.Instance.SaveData();
			GameData.Instance._uiMN.OpenBankurupcyInfoPopup();
		}
		else
		{
			string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_REOPEN_CHOICE"));
			GameData.Instance._uiMN.NoticePopupOpen(0, text, null, string.Empty, 1);
		}
	}

	/// <summary>
	/// True when the selected staff holds no reopen slot; the reverse of ChkSelectStaff for the
	/// selection.
	/// </summary>
	public bool ReopenStaffListChk()
	{
		bool notChosen = true;
		for (int i = 0; i < GameData.Instance._playerData._reOpenClienIndex.Count; i++)
		{
			if (GameData.Instance._staffListObj.index == GameData.Instance._playerData._reOpenClienIndex[i])
			{
				notChosen = false;
				break;
			}
		}
		return notChosen;
	}

	/// <summary>
	/// Asks to buy reopen slot order for diamonds. Prices are indexed by order minus one, and the
	/// slot is shown one-based: order 1 costs _diaForSlot[0] and reads as slot 2.
	/// </summary>
	public void BuySlot_Dia(int order)
	{
		reOpenDiaOrder = order;
		string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_SLOT_DIA"), _diaForSlot[order - 1].ToString(), (order + 1).ToString());
		GameData.Instance._uiMN.NoticePopupOpen(1, text, gameObject, "BuySlot_Dia_Done");
	}

	/// <summary>
	/// With enough diamonds, it logs a Firebase event named with the one-based slot, unlocks the
	/// slot in saved data and charges the price through DiaGet with a negative amount. It then
	/// redraws the slots. Otherwise it shows the diamond shortage notice.
	/// </summary>
	public void BuySlot_Dia_Done()
	{
		if (GameData.Instance._playerData.diamond >= _diaForSlot[reOpenDiaOrder - 1])
		{
			GameData.Instance._firebaseMN.LogEvent("bankruptcySlot" + (reOpenDiaOrder + 1), string.Empty);
			GameData.Instance._playerData._canGetClientSlot[reOpenDiaOrder] = true;
			GameData.Instance._gm.DiaGet(_diaForSlot[reOpenDiaOrder - 1] * -1);
			InitReOpenStaffSlot();
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("INAPP_REOPEN_SLOT"), (reOpenDiaOrder + 1).ToString());
			GameData.Instance._uiMN.NoticePopupOpen(0, message, null, string.Empty, 0);
		}
		else
		{
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("DIA_LACK"));
			GameData.Instance._uiMN.NoticePopupOpen(0, message, null, string.Empty, 1);
		}
	}

	/// <summary>
	/// Maps fatigue to a condition level: above 70 gives 4, above 50 gives 3, above 20 gives 2,
	/// above 10 gives 1, else 0; for example 55 gives 3. For the manager it also rescales the rare
	/// timers from their unscaled values with AddManager's factor. The label always updates, but
	/// the icon group only for working staff or when listChk is true, so an idle staff may pass a
	/// null group.
	/// </summary>
	public void TiredState(int index, List<GameObject> _conditionGroup, bool listChk = false)
	{
		int condition = 0;
		float fatigue = 0f;
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		fatigue = staffSaveData.fatigue;
		condition = fatigue > 70f ? 4 : fatigue > 50f ? 3 : fatigue > 20f ? 2 : fatigue > 10f ? 1 : 0;
		if (staffSaveData.workingType == 2)
		{
			float timeRate = GameData.Instance._staffMN.CalculateTotalStatus(staffSaveData.sense, staffSaveData.exp, staffSaveData.crush, staffSaveData.fatigue);
			if (staffSaveData.fatigue <= 50f)
			{
				timeRate = 1f - 0.004f * timeRate * (1f - 0.004f * staffSaveData.fatigue);
			}
			else
			{
				timeRate = 1f + (staffSaveData.fatigue - 50f) * 0.02f;
			}
			KitchenMN kitchenMN = GameData.Instance._kitchenMN;
			for (int i = 0; i < kitchenMN._rareTimer.Count; i++)
			{
				kitchenMN._rareTimer[i] = kitchenMN._tempRareTimer[i] * timeRate;
			}
		}
		_staffConditionLabel.text = Localization.Get("STAFF_CONDITION_" + condition);
		if (staffSaveData.workingType != 0 || listChk)
		{
			GameData.Instance._uiMN.ListOrder(_conditionGroup, condition, true);
		}
	}

	/// <summary>
	/// Localized name of skill types 0 to 3; any other value gives an empty string.
	/// </summary>
	public string SkillType(int skillType)
	{
		string result = string.Empty;
		switch (skillType)
		{
		case 0:
			result = Localization.Get("UI_TITLE_92");
			break;
		case 1:
			result = Localization.Get("UI_TITLE_93");
			break;
		case 2:
			result = Localization.Get("UI_TITLE_94");
			break;
		case 3:
			result = Localization.Get("UI_TITLE_95");
			break;
		}
		return result;
	}

	/// <summary>
	/// Builds the buff description for skill index. Types 0 to 2 are shown as percentages (0.15
	/// gives 15), and type 3 as the rounded raw value.
	/// </summary>
	public string SkillExplain(int index, float skillValue)
	{
		string result = string.Empty;
		string value = string.Empty;
		switch (index)
		{
		case 0:
			value = (skillValue * 100f).ToString("N0");
			break;
		case 1:
			value = (skillValue * 100f).ToString("N0");
			break;
		case 2:
			value = (skillValue * 100f).ToString("N0");
			break;
		case 3:
			value = skillValue.ToString("N0");
			break;
		}
		result = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("BUFF_MENT" + index), value);
		return result;
	}

	/// <summary>
	/// Same formatting, with the store wording keys.
	/// </summary>
	public string StoreSkillExplain(int index, float skillValue)
	{
		string result = string.Empty;
		string value = string.Empty;
		switch (index)
		{
		case 0:
			value = (skillValue * 100f).ToString("N0");
			break;
		case 1:
			value = (skillValue * 100f).ToString("N0");
			break;
		case 2:
			value = (skillValue * 100f).ToString("N0");
			break;
		case 3:
			value = skillValue.ToString("N0");
			break;
		}
		result = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STORE_BUFF_MENT" + index), value);
		return result;
	}

	/// <summary>
	/// Quotes the gold cost to clear the selection's fatigue and asks for confirmation. The cost is
	/// 50 × fatigue × (fame level + 1) × (1 + 0.1 × grade). Example: fatigue 40, fame level 2 and
	/// grade 3 give 50 × 40 × 3 × 1.3 = 7800. With no owned staff, or no selection, it shows
	/// STAFF_NONE; the no-owned case also clears the selection.
	/// </summary>
	public void FatigueClear_Dia()
	{
		if (_getStaffList.Count > 0)
		{
			if (GameData.Instance._staffListObj != null)
			{
				int index = GameData.Instance._staffListObj.index;
				GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
				GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[index];
				int cost = (int)(50f * staffSaveData.fatigue * (GameData.Instance._playerData.playerFameLevel + 1f) * (1f + staffLoadData.grade * 0.1f));
				// A negative result is clamped to 0.
				if (cost < 0)
				{
					cost = 0;
				}
				string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_FATIGUE_CLEAR"), $"{cost:n0}", Localization.Get(staffLoadData.nameCode));
				GameData.Instance._uiMN.NoticePopupOpen(1, message, gameObject, "FatigueCleareDone");
				fatigueClearCost = cost;
			}
			else
			{
				string text = Localization.Get("STAFF_NONE");
				GameData.Instance._uiMN.NoticePopupOpen(0, text, null, string.Empty, 1);
			}
		}
		else
		{
			GameData.Instance._staffListObj = null;
			string text = Localization.Get("STAFF_NONE");
			GameData.Instance._uiMN.NoticePopupOpen(0, text, null, string.Empty, 1);
		}
	}

	/// <summary>
	/// If gold covers the quoted cost, it zeroes the staff's fatigue and refreshes the matching
	/// condition display: the oven object, the manager panel, or the label alone for an idle staff.
	/// It then charges the cost and redraws the row and the detail view. Otherwise it shows the
	/// gold shortage notice.
	/// </summary>
	public void FatigueCleareDone()
	{
		if (GameData.Instance._playerData.gold >= fatigueClearCost)
		{
			GameData.Instance._uiMN.CloseAllNoticePopup();
			int index = GameData.Instance._staffListObj.index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			staffSaveData.fatigue = 0f;
			GameData.Instance._playerData._staffDataList[index] = staffSaveData;
			if (staffSaveData.workingType == 1)
			{
				StaffObjMN staffObjMN = _staffList[staffSaveData.currentOrder].GetComponent<StaffObjMN>();
				TiredState(staffObjMN.type, staffObjMN._conditionShow);
			}
			else if (staffSaveData.workingType == 2)
			{
				ManagerMN managerMN = GameData.Instance._managerMN;
				if (managerMN.isManagerHire)
				{
					TiredState(managerMN.index, _workingStaffInOvenCondition);
					_workingStaffConditionGroup.SetActive(true);
				}
			}
			else
			{
				TiredState(index, null);
			}
			// Gold is deducted by passing the cost as a negative amount.
			GameData.Instance._gm.GoldGet(fatigueClearCost * -1, true);
			GameData.Instance._staffListObj.ShowCharacterInfo();
			for (int i = 0; i < _getStaffList.Count; i++)
			{
				if (_getStaffList[i].GetComponent<StaffListObj>().index == index)
				{
					_getStaffList[i].GetComponent<StaffListObj>().InitStaffInfo();
					break;
				}
			}
		}
		else
		{
			string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("GOLD_LACK"));
			GameData.Instance._uiMN.NoticePopupOpen(0, text, null, string.Empty, 1);
		}
	}

	/// <summary>
	/// Zeroes fatigue for every owned staff, then runs WorkingStaffFatigue(true) to refresh the
	/// condition icons; the idle recovery there finds nothing left to subtract.
	/// </summary>
	public void ClearFatigue()
	{
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			StaffListObj staffListObj = _getStaffList[i].GetComponent<StaffListObj>();
			int index = staffListObj.index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			staffSaveData.fatigue = 0f;
			GameData.Instance._playerData._staffDataList[index] = staffSaveData;
			staffListObj.InitStaffInfo();
		}
		WorkingStaffFatigue(true);
	}

	/// <summary>
	/// Grill failure rate for staff type by fatigue band: above 70 very bad, above 50 bad, above 20
	/// normal, each indexed by grade minus one. Fatigue of 20 or less gives 0.
	/// </summary>
	public float CurrentRate(int type)
	{
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[type];
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[type];
		float fatigue = staffSaveData.fatigue;
		float result = 0f;
		if (fatigue > 70f)
		{
			result = _veryBadGrilledFailRate[staffLoadData.grade - 1];
		}
		else if (fatigue > 50f)
		{
			result = _badGrilledFailRate[staffLoadData.grade - 1];
		}
		else if (fatigue > 20f)
		{
			result = _normalGrilledFailRate[staffLoadData.grade - 1];
		}
		return result;
	}

	/// <summary>
	/// Same bands as CurrentRate, formatted as a percentage: 0.05 gives 5%.
	/// </summary>
	public string CurrentRateString(float fatigue, int grade)
	{
		float rate = 0f;
		rate = fatigue > 70f ? _veryBadGrilledFailRate[grade - 1] : fatigue > 50f ? _badGrilledFailRate[grade - 1] : fatigue > 20f ? _normalGrilledFailRate[grade - 1] : 0f;
		string result = rate * 100f + "%";
		return result;
	}

	public float CalculateTotalStatusFromIndex(int index)
	{
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		return CalculateTotalStatus(staffSaveData.sense, staffSaveData.exp, staffSaveData.crush, staffSaveData.fatigue);
	}

	/// <summary>
	/// Sort key for ArrangeWorkingType: a manager gets 2000, and an oven worker gets 1000 minus its
	/// oven order (oven 0 gives 1000, oven 3 gives 997). An idle staff gets its truncated total
	/// status. Sorted from high to low, the manager leads and lower ovens come before higher ones.
	/// </summary>
	public int CalcurateWorkingType(int index)
	{
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
		int result = 0;
		if (staffSaveData.workingType == 0)
		{
			result = (int)CalculateTotalStatus(staffSaveData.sense, staffSaveData.exp, staffSaveData.crush, staffSaveData.fatigue);
		}
		else if (staffSaveData.workingType == 1)
		{
			result = 1000 - staffSaveData.currentOrder;
		}
		else
		{
			result = staffSaveData.workingType * 1000;
		}
		return result;
	}

	/// <summary>
	/// Sorts the owned rows by total status, highest first, with a bubble sort that swaps keys and
	/// rows together so they stay paired. Rows are parked under _tempList and reparented to grid 0
	/// in sorted order, so their sibling order follows the list. The choice is stored in
	/// arrangeType for InitManagerInfo.
	/// </summary>
	public void ArrangeTotalStatus()
	{
		List<float> list = new List<float>();
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			_getStaffList[i].transform.parent = _tempList;
			list.Add(CalculateTotalStatusFromIndex(_getStaffList[i].GetComponent<StaffListObj>().index));
		}
		float swapValue = 0f;
		GameObject swapObj = null;
		for (int j = 0; j < list.Count; j++)
		{
			for (int k = 0; k < list.Count - 1; k++)
			{
				if (list[k] < list[k + 1])
				{
					swapValue = list[k];
					list[k] = list[k + 1];
					list[k + 1] = swapValue;
					swapObj = _getStaffList[k];
					_getStaffList[k] = _getStaffList[k + 1];
					_getStaffList[k + 1] = swapObj;
				}
			}
		}
		for (int l = 0; l < _getStaffList.Count; l++)
		{
			_getStaffList[l].transform.parent = _gridParent[0].transform;
			_getStaffList[l].transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		_gridParent[0].GetComponent<UIGrid>().enabled = true;
		arrangeType = 0;
		GameData.Instance._uiMN.ListOrder(_currentSelectArrayType, 0, true);
	}

	/// <summary>
	/// Same procedure, keyed by CalcurateWorkingType, highest first.
	/// </summary>
	public void ArrangeWorkingType()
	{
		List<int> list = new List<int>();
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			_getStaffList[i].transform.parent = _tempList;
			list.Add(CalcurateWorkingType(_getStaffList[i].GetComponent<StaffListObj>().index));
		}
		int swapValue = 0;
		GameObject swapObj = null;
		for (int j = 0; j < list.Count; j++)
		{
			for (int k = 0; k < list.Count - 1; k++)
			{
				if (list[k] < list[k + 1])
				{
					swapValue = list[k];
					list[k] = list[k + 1];
					list[k + 1] = swapValue;
					swapObj = _getStaffList[k];
					_getStaffList[k] = _getStaffList[k + 1];
					_getStaffList[k + 1] = swapObj;
				}
			}
		}
		for (int l = 0; l < _getStaffList.Count; l++)
		{
			_getStaffList[l].transform.parent = _gridParent[0].transform;
			_getStaffList[l].transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		_gridParent[0].GetComponent<UIGrid>().enabled = true;
		arrangeType = 1;
		GameData.Instance._uiMN.ListOrder(_currentSelectArrayType, 1, true);
	}

	/// <summary>
	/// Same procedure, keyed by saved exp, highest first.
	/// </summary>
	public void ArrangeExp()
	{
		List<float> list = new List<float>();
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			_getStaffList[i].transform.parent = _tempList;
			int index = _getStaffList[i].GetComponent<StaffListObj>().index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			list.Add(staffSaveData.exp);
		}
		float swapValue = 0f;
		GameObject swapObj = null;
		for (int j = 0; j < list.Count; j++)
		{
			for (int k = 0; k < list.Count - 1; k++)
			{
				if (list[k] < list[k + 1])
				{
					swapValue = list[k];
					list[k] = list[k + 1];
					list[k + 1] = swapValue;
					swapObj = _getStaffList[k];
					_getStaffList[k] = _getStaffList[k + 1];
					_getStaffList[k + 1] = swapObj;
				}
			}
		}
		for (int l = 0; l < _getStaffList.Count; l++)
		{
			_getStaffList[l].transform.parent = _gridParent[0].transform;
			_getStaffList[l].transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		_gridParent[0].GetComponent<UIGrid>().enabled = true;
		arrangeType = 2;
		GameData.Instance._uiMN.ListOrder(_currentSelectArrayType, 2, true);
	}

	/// <summary>
	/// Sorts by saved fatigue, lowest first, comparing each position with every later one; the
	/// reparenting and arrangeType update work as in the other sorts.
	/// </summary>
	public void ArrangeFatigue()
	{
		List<float> list = new List<float>();
		for (int i = 0; i < _getStaffList.Count; i++)
		{
			_getStaffList[i].transform.parent = _tempList;
			int index = _getStaffList[i].GetComponent<StaffListObj>().index;
			GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[index];
			list.Add(staffSaveData.fatigue);
		}
		float swapValue = 0f;
		GameObject swapObj = null;
		for (int j = 0; j < list.Count; j++)
		{
			for (int k = j + 1; k < list.Count; k++)
			{
				if (list[j] > list[k])
				{
					swapValue = list[j];
					list[j] = list[k];
					list[k] = swapValue;
					swapObj = _getStaffList[j];
					_getStaffList[j] = _getStaffList[k];
					_getStaffList[k] = swapObj;
				}
			}
		}
		for (int l = 0; l < _getStaffList.Count; l++)
		{
			_getStaffList[l].transform.parent = _gridParent[0].transform;
			_getStaffList[l].transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		_gridParent[0].GetComponent<UIGrid>().enabled = true;
		arrangeType = 3;
		GameData.Instance._uiMN.ListOrder(_currentSelectArrayType, 3, true);
	}
}
