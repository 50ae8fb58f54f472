/*
 * Routes each Escape key press (the Android back button in Unity) to one action chosen by
 * _backKeyState. The public setters change that state, and some branches in Update change it too.
 * Awake registers the component in GameData.Instance._backKeyMN so other code can reach it. Most
 * branches close an open notice popup first and only act on other popups when none is showing.
 */
using UnityEngine;

public class BackKeyMN : MonoBehaviour
{
	public UIMN _uiMN;

	public TutorialMN _tutorialMN;

	public GM _gm;

	/// <summary>
	/// Picks the branch Update runs. It stays intro, the first enum member, unless the inspector or
	/// a setter changes it.
	/// </summary>
	public BackKeyState _backKeyState;

	private void Awake()
	{
		GameData.Instance._backKeyMN = this;
	}

	private void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so a held key triggers one
		// action.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			switch (_backKeyState)
			{
			case BackKeyState.tutorial:
				// The first press closes a notice popup and a later press ends the tutorial.
				if (_uiMN._noticePopupState)
				{
					_uiMN.CloseAllNoticePopup();
				}
				else
				{
					_tutorialMN.EndTutorial();
				}
				break;
			case BackKeyState.oven_Staff_Manager:
				// When _gameLoadingState is anything other than 4, the press is ignored.
				if (GameData.Instance._gameLoadingState == 4)
				{
					if (_uiMN._noticePopupState)
					{
						_uiMN.CloseAllNoticePopup();
					}
					else
					{
						// A panel counts as shown when its transform sits exactly at the local
						// origin. These three checks are separate ifs, not else-ifs, so more than
						// one can run on a single press.
						if (_uiMN._tweenPos[1].gameObject.transform.localPosition == new Vector3(0f, 0f, 0f))
						{
							_uiMN.CloseAllPopup();
							_backKeyState = BackKeyState.normal;
						}
						if (_uiMN._tweenPos[3].gameObject.transform.localPosition == new Vector3(0f, 0f, 0f))
						{
							// _click stays disabled only while CloseAllPopup runs, and the recipe
							// popup is then reopened.
							GameData.Instance._soundMN._click.enabled = false;
							_uiMN.CloseAllPopup();
							GameData.Instance._soundMN._click.enabled = true;
							_uiMN.OpenRecipePopup();
						}
						if (_uiMN._tweenPos[10].gameObject.transform.localPosition == new Vector3(0f, 0f, 0f))
						{
							_uiMN.CloseManagerInfoPopup();
						}
					}
				}
				break;
			case BackKeyState.staff_Manager:
				if (GameData.Instance._gameLoadingState == 4)
				{
					if (_uiMN._noticePopupState)
					{
						_uiMN.CloseAllNoticePopup();
					}
					else
					{
						// Closing the panel at index 3 returns the state to normal, so the next
						// press goes through BasicBackKey.
						if (_uiMN._tweenPos[3].gameObject.transform.localPosition == new Vector3(0f, 0f, 0f))
						{
							_uiMN.CloseAllPopup();
							_backKeyState = BackKeyState.normal;
						}
						if (_uiMN._tweenPos[10].gameObject.transform.localPosition == new Vector3(0f, 0f, 0f))
						{
							_uiMN.CloseManagerInfoPopup();
						}
					}
				}
				break;
			case BackKeyState.normal:
				if (GameData.Instance._gameLoadingState == 4)
				{
					BasicBackKey();
				}
				break;
			case BackKeyState.bankurupcy:
				if (_uiMN._popupState)
				{
					if (_uiMN._noticePopupState)
					{
						_uiMN.CloseAllNoticePopup();
					}
					else
					{
						string message = Localization.Get("BANKURUPCY_CONFIRM");
						// The "BankurupcyConfirm" string matches the BankurupcyConfirm method on
						// this component, which is passed with gameObject.
						_uiMN.NoticePopupOpen(1, message, gameObject, "BankurupcyConfirm", 0);
					}
				}
				break;
			case BackKeyState.bankurupcy_StaffPick:
				if (_uiMN._popupState)
				{
					if (_uiMN._noticePopupState)
					{
						_uiMN.CloseAllNoticePopup();
					}
					else
					{
						_uiMN.OpenBankurupcyInfoPopup();
						// Switching to bankurupcy makes the next press ask for bankruptcy
						// confirmation.
						Bankurupcy();
					}
				}
				break;
			case BackKeyState.research_Bank:
				if (_uiMN._popupState)
				{
					if (_uiMN._noticePopupState)
					{
						_uiMN.CloseAllNoticePopup();
					}
					else
					{
						_uiMN.CloseAllPopup();
						_uiMN.OpenResearchCenterPopup();
						Normal();
					}
				}
				break;
			case BackKeyState.godBless:
				if (_uiMN._popupState)
				{
					_uiMN.CloseAllPopup();
					GameData.Instance._godBlessMN.CloseGodBless();
				}
				break;
			case BackKeyState.canExit:
				if (_uiMN._noticePopupState)
				{
					_uiMN.CloseAllNoticePopup();
				}
				else
				{
					string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("GAME_END_CHK"), Localization.Get("GAME_TITLE"));
					_uiMN.NoticePopupOpen(1, message, _gm.gameObject, "EndGame", 0);
				}
				// timeScale is set to 0 on each press in this state, whether a popup was closed or
				// opened.
				Time.timeScale = 0f;
				break;
			case BackKeyState.notice:
				// These remaining states each hand the press to a single call, with no popup or
				// loading-state check.
				GameData.Instance._noticeMN.ReadChk();
				break;
			case BackKeyState.cloudLoadQuit:
				GameData.Instance._gm.LoadSceneAgain();
				break;
			case BackKeyState.microdustRegion:
				_uiMN.PopCloseMDLocal();
				break;
			case BackKeyState.specialPack:
				GameData.Instance._inappPurchaseMN.SpecialPackageDone();
				break;
			case BackKeyState.seasonA:
				GameData.Instance._inappPurchaseMN.WhiteDayPackageDone();
				break;
			case BackKeyState.specialExp:
				_uiMN.SpecialGuestBtn();
				break;
			}
		}
	}

	/// <summary>
	/// Each setter only assigns _backKeyState, and the next Escape press reads it.
	/// </summary>
	public void SpecialExp()
	{
		_backKeyState = BackKeyState.specialExp;
	}

	public void SeasonA()
	{
		_backKeyState = BackKeyState.seasonA;
	}

	public void SpecialPcak()
	{
		_backKeyState = BackKeyState.specialPack;
	}

	public void LoadCloudData()
	{
		_backKeyState = BackKeyState.cloudLoadQuit;
	}

	public void BankurupcyConfirm()
	{
		// The state goes back to normal before the tax bankruptcy runs, and then both popup layers
		// are closed.
		Normal();
		GameData.Instance._taxMN.Bankurupcy();
		_uiMN.CloseAllNoticePopup();
		_uiMN.CloseAllPopup();
	}

	public void OvenStaffManager()
	{
		_backKeyState = BackKeyState.oven_Staff_Manager;
	}

	public void Notice()
	{
		_backKeyState = BackKeyState.notice;
	}

	public void None()
	{
		_backKeyState = BackKeyState.none;
	}

	public void CanExit()
	{
		_backKeyState = BackKeyState.canExit;
	}

	public void StaffManager()
	{
		_backKeyState = BackKeyState.staff_Manager;
	}

	public void Tutorial()
	{
		_backKeyState = BackKeyState.tutorial;
	}

	public void Normal()
	{
		_backKeyState = BackKeyState.normal;
	}

	public void Bankurupcy()
	{
		_backKeyState = BackKeyState.bankurupcy;
	}

	public void Bankurupcy_Staff()
	{
		_backKeyState = BackKeyState.bankurupcy_StaffPick;
	}

	public void Research_Bank()
	{
		_backKeyState = BackKeyState.research_Bank;
	}

	public void GodBless()
	{
		_backKeyState = BackKeyState.godBless;
	}

	public void MicrodustRegion()
	{
		_backKeyState = BackKeyState.microdustRegion;
	}

	public void BasicBackKey()
	{
		// The order is: a notice over an open popup closes first, then open popups close and the
		// store skin is reset. With no popup open, a lone notice closes. Only when nothing is open
		// is the exit confirmation shown.
		if (_uiMN._popupState)
		{
			if (_uiMN._noticePopupState)
			{
				_uiMN.CloseAllNoticePopup();
			}
			else
			{
				_uiMN.CloseAllPopup();
				GameData.Instance._storeMN.StoreSkinSet();
			}
		}
		else if (_uiMN._noticePopupState)
		{
			_uiMN.CloseAllNoticePopup();
		}
		else
		{
			string message = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("GAME_END_CHK"), Localization.Get("GAME_TITLE"));
			_uiMN.NoticePopupOpen(1, message, _gm.gameObject, "EndGame", 0);
		}
	}

	/// <summary>
	/// intro, staffOnly, oven_Staff, none and blackList have no case in Update, so Escape does
	/// nothing in those states.
	/// </summary>
	public enum BackKeyState
	{
		intro,
		tutorial,
		staffOnly,
		oven_Staff,
		oven_Staff_Manager,
		staff_Manager,
		normal,
		bankurupcy,
		bankurupcy_StaffPick,
		research_Bank,
		godBless,
		none,
		canExit,
		notice,
		cloudLoadQuit,
		microdustRegion,
		blackList,
		specialPack,
		seasonA,
		specialExp
	}
}
