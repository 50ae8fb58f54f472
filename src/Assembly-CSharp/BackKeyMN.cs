public class BackKeyMN : UnityEngine.MonoBehaviour
{
	public UIMN _uiMN;

	public TutorialMN _tutorialMN;

	public GM _gm;

	public BackKeyMN.BackKeyState _backKeyState;

	private void Awake()
	{
		GameData.Instance._backKeyMN = this;
	}

	private void Update()
	{
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			switch (this._backKeyState)
			{
			case BackKeyMN.BackKeyState.tutorial:
				if (this._uiMN._noticePopupState)
				{
					this._uiMN.CloseAllNoticePopup();
				}
				else
				{
					this._tutorialMN.EndTutorial();
				}
				break;
			case BackKeyMN.BackKeyState.oven_Staff_Manager:
				if (GameData.Instance._gameLoadingState == 4)
				{
					if (this._uiMN._noticePopupState)
					{
						this._uiMN.CloseAllNoticePopup();
					}
					else
					{
						if (this._uiMN._tweenPos[1].gameObject.transform.localPosition == new UnityEngine.Vector3(0f, 0f, 0f))
						{
							this._uiMN.CloseAllPopup();
							this._backKeyState = BackKeyMN.BackKeyState.normal;
						}
						if (this._uiMN._tweenPos[3].gameObject.transform.localPosition == new UnityEngine.Vector3(0f, 0f, 0f))
						{
							GameData.Instance._soundMN._click.enabled = false;
							this._uiMN.CloseAllPopup();
							GameData.Instance._soundMN._click.enabled = true;
							this._uiMN.OpenRecipePopup();
						}
						if (this._uiMN._tweenPos[10].gameObject.transform.localPosition == new UnityEngine.Vector3(0f, 0f, 0f))
						{
							this._uiMN.CloseManagerInfoPopup();
						}
					}
				}
				break;
			case BackKeyMN.BackKeyState.staff_Manager:
				if (GameData.Instance._gameLoadingState == 4)
				{
					if (this._uiMN._noticePopupState)
					{
						this._uiMN.CloseAllNoticePopup();
					}
					else
					{
						if (this._uiMN._tweenPos[3].gameObject.transform.localPosition == new UnityEngine.Vector3(0f, 0f, 0f))
						{
							this._uiMN.CloseAllPopup();
							this._backKeyState = BackKeyMN.BackKeyState.normal;
						}
						if (this._uiMN._tweenPos[10].gameObject.transform.localPosition == new UnityEngine.Vector3(0f, 0f, 0f))
						{
							this._uiMN.CloseManagerInfoPopup();
						}
					}
				}
				break;
			case BackKeyMN.BackKeyState.normal:
				if (GameData.Instance._gameLoadingState == 4)
				{
					this.BasicBackKey();
				}
				break;
			case BackKeyMN.BackKeyState.bankurupcy:
				if (this._uiMN._popupState)
				{
					if (this._uiMN._noticePopupState)
					{
						this._uiMN.CloseAllNoticePopup();
					}
					else
					{
						string w = Localization.Get("BANKURUPCY_CONFIRM");
						this._uiMN.NoticePopupOpen(1, w, base.gameObject, "BankurupcyConfirm", 0);
					}
				}
				break;
			case BackKeyMN.BackKeyState.bankurupcy_StaffPick:
				if (this._uiMN._popupState)
				{
					if (this._uiMN._noticePopupState)
					{
						this._uiMN.CloseAllNoticePopup();
					}
					else
					{
						this._uiMN.OpenBankurupcyInfoPopup();
						this.Bankurupcy();
					}
				}
				break;
			case BackKeyMN.BackKeyState.research_Bank:
				if (this._uiMN._popupState)
				{
					if (this._uiMN._noticePopupState)
					{
						this._uiMN.CloseAllNoticePopup();
					}
					else
					{
						this._uiMN.CloseAllPopup();
						this._uiMN.OpenResearchCenterPopup();
						this.Normal();
					}
				}
				break;
			case BackKeyMN.BackKeyState.godBless:
				if (this._uiMN._popupState)
				{
					this._uiMN.CloseAllPopup();
					GameData.Instance._godBlessMN.CloseGodBless();
				}
				break;
			case BackKeyMN.BackKeyState.canExit:
			{
				if (this._uiMN._noticePopupState)
				{
					this._uiMN.CloseAllNoticePopup();
				}
				else
				{
					string w2 = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("GAME_END_CHK"), Localization.Get("GAME_TITLE"));
					this._uiMN.NoticePopupOpen(1, w2, this._gm.gameObject, "EndGame", 0);
				}
				UnityEngine.Time.timeScale = 0f;
				break;
			}
			case BackKeyMN.BackKeyState.notice:
				GameData.Instance._noticeMN.ReadChk();
				break;
			case BackKeyMN.BackKeyState.cloudLoadQuit:
				GameData.Instance._gm.LoadSceneAgain();
				break;
			case BackKeyMN.BackKeyState.microdustRegion:
				this._uiMN.PopCloseMDLocal();
				break;
			case BackKeyMN.BackKeyState.specialPack:
				GameData.Instance._inappPurchaseMN.SpecialPackageDone();
				break;
			case BackKeyMN.BackKeyState.seasonA:
				GameData.Instance._inappPurchaseMN.WhiteDayPackageDone();
				break;
			case BackKeyMN.BackKeyState.specialExp:
				this._uiMN.SpecialGuestBtn();
				break;
			}
		}
	}

	public void SpecialExp()
	{
		this._backKeyState = BackKeyMN.BackKeyState.specialExp;
	}

	public void SeasonA()
	{
		this._backKeyState = BackKeyMN.BackKeyState.seasonA;
	}

	public void SpecialPcak()
	{
		this._backKeyState = BackKeyMN.BackKeyState.specialPack;
	}

	public void LoadCloudData()
	{
		this._backKeyState = BackKeyMN.BackKeyState.cloudLoadQuit;
	}

	public void BankurupcyConfirm()
	{
		this.Normal();
		GameData.Instance._taxMN.Bankurupcy();
		this._uiMN.CloseAllNoticePopup();
		this._uiMN.CloseAllPopup();
	}

	public void OvenStaffManager()
	{
		this._backKeyState = BackKeyMN.BackKeyState.oven_Staff_Manager;
	}

	public void Notice()
	{
		this._backKeyState = BackKeyMN.BackKeyState.notice;
	}

	public void None()
	{
		this._backKeyState = BackKeyMN.BackKeyState.none;
	}

	public void CanExit()
	{
		this._backKeyState = BackKeyMN.BackKeyState.canExit;
	}

	public void StaffManager()
	{
		this._backKeyState = BackKeyMN.BackKeyState.staff_Manager;
	}

	public void Tutorial()
	{
		this._backKeyState = BackKeyMN.BackKeyState.tutorial;
	}

	public void Normal()
	{
		this._backKeyState = BackKeyMN.BackKeyState.normal;
	}

	public void Bankurupcy()
	{
		this._backKeyState = BackKeyMN.BackKeyState.bankurupcy;
	}

	public void Bankurupcy_Staff()
	{
		this._backKeyState = BackKeyMN.BackKeyState.bankurupcy_StaffPick;
	}

	public void Research_Bank()
	{
		this._backKeyState = BackKeyMN.BackKeyState.research_Bank;
	}

	public void GodBless()
	{
		this._backKeyState = BackKeyMN.BackKeyState.godBless;
	}

	public void MicrodustRegion()
	{
		this._backKeyState = BackKeyMN.BackKeyState.microdustRegion;
	}

	public void BasicBackKey()
	{
		if (this._uiMN._popupState)
		{
			if (this._uiMN._noticePopupState)
			{
				this._uiMN.CloseAllNoticePopup();
			}
			else
			{
				this._uiMN.CloseAllPopup();
				GameData.Instance._storeMN.StoreSkinSet();
			}
		}
		else if (this._uiMN._noticePopupState)
		{
			this._uiMN.CloseAllNoticePopup();
		}
		else
		{
			string w = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("GAME_END_CHK"), Localization.Get("GAME_TITLE"));
			this._uiMN.NoticePopupOpen(1, w, this._gm.gameObject, "EndGame", 0);
		}
	}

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
