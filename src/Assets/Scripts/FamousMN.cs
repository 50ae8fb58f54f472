/*
 * Tracks the player's fame. LoadFameData reads a JSON table of fame levels into GameData's level
 * dictionary, and CalculatePlayerFameous adds or removes experience and picks the highest level
 * whose threshold the total reaches. It then pushes that level's sell price and client-arrival
 * time into shared state and labels. Each frame, Update eases a displayed value toward the saved
 * total, filling one gauge when rising and another when falling. A level change fills and opens a
 * popup through ChangeFamousLevel; ShowFamouseChange then plays the result and starts a countdown
 * that closes popups. InitFamouse indexes the level dictionary, so the table must be loaded first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

// 명성 매니저
public class FamousMN : MonoBehaviour
{
    /// <summary>
    /// Resources path of the JSON text asset that LoadFameData reads.
    /// </summary>
    public string fileName;
	JsonData _jsonList = null;
	
	public List<int>	_limitInstall = new List<int>();
	/// <summary>
	/// Indexed directly by playerFameLevel, so it needs an entry for every level from 0 to the top
	/// level.
	/// </summary>
	public List<int>	_limitClientOrderCount = new List<int>();
	public List<int>	_creaditCap	= new List<int>();
	/// <summary>
	/// ChangeFamousLevel writes indices 0 to 10: 0–2 describe the previous level, 3–5 and 8–10 the
	/// new level, and 6–7 the up or down heading and message.
	/// </summary>
	public List<UILabel>			_famousPopupInfoLabel = new List<UILabel>();
	/// <summary>
	/// Initial achieve flags, used only when no saved fame data exists; its count sets how many
	/// saved entries are created.
	/// </summary>
	public List<bool>				_reputationRewardChk = new List<bool>();
	#region 명성 오브젝트
	/// <summary>
	/// Index matches fame level, and each object carries a FamousObjMN.
	/// </summary>
	public List<GameObject> _famousObjList = new List<GameObject>();
	#endregion

	#region 명성 ui
	public	float				_famousLevelMultyplyValue;
	public	UISprite			_expGaze;
	public	UISprite			_changeExpGaze;
	public	UISprite			_changeDecreaseExpGaze;
	/// <summary>
	/// Displayed experience that trails totalFameExp, moving a tenth of the gap each frame.
	/// </summary>
	public	float				_currentExp;
	public	bool				isSameChk = false;
	/// <summary>
	/// Index 0 is the arrow, whose end position is set per direction; 1 and 2 are the rise and drop
	/// boxes; 3 and 4 play in either case.
	/// </summary>
	public	List<UITween>		_gradeChangeBox = new List<UITween>();
	public	List<UISprite>		_gradeChangeObj = new List<UISprite>();
	public	SpriteAnim			_godEmotion;
	#endregion

	#region 버프 관련
	/// <summary>
	/// Scales the rolled client delay; when it is exactly 0.5, negative fame changes are ignored.
	/// </summary>
	public	float				_godBlessBuff = 1.0f;
	public	float				_godBlessBuff_Gold = 1.0f;
	#endregion
	
	public GameObject _exitBtn;
	public GameObject _directionIcon;

	public UITween _newFamousReward;

	/// <summary>
	/// Arrival time of the current level, the base for the delay roll and the displayed range.
	/// </summary>
	public float clientComTimer = 0.0f;

	/// <summary>
	/// Setting either flag makes the next Update add or remove 400 fame once.
	/// </summary>
	public bool _up = false, _down = false;

	/// <summary>
	/// Counts unscaled seconds, so it keeps running when timeScale is zero.
	/// </summary>
	public float timer = 0;
	/// <summary>
	/// While facebookUpload is true the countdown pauses.
	/// </summary>
	public bool timerStart = false, facebookUpload = false;
	public GameObject _timerObj;
	public UISprite _timerGaze;
	public float timerLimit = 10.0f;

	public AdsDaySeven _adsDaySeven;
	/// <summary>
	/// Registers this instance in GameData so other components, FamousObjMN included, can reach it.
	/// </summary>
	void Awake()
	{
		GameData.Instance._famouesMN = this;
	}

	void Update()
	{
		// Gauge easing and the countdown run only while the loading state equals 4; the up/down
		// flags below are handled in any state.
		if(GameData.Instance._gameLoadingState == 4)
		{
			// If the shown value is above the saved total, fame was lost: the decrease gauge shows
			// the old fraction while the value slides down. Example: shown 500 and saved 400 gives
			// steps of 10, 9, 8.1 and so on, until the gap is under 0.1 and snaps.
			if(Mathf.Abs(_currentExp - GameData.Instance._playerData.totalFameExp) > 0.0f)
			{
				if(_currentExp >  GameData.Instance._playerData.totalFameExp)
				{
					_changeDecreaseExpGaze.gameObject.SetActive(true);
					// Below level 30 the fraction uses the next level's threshold; at 30 it uses
					// its own.
					if(GameData.Instance._playerData.playerFameLevel < 30)
					{
						_changeDecreaseExpGaze.fillAmount = _currentExp * 1.0f / GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel+1].promotionPower;
					}
					else
					{
						_changeDecreaseExpGaze.fillAmount = _currentExp * 1.0f / GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel].promotionPower;
					}
					_currentExp -= ChangeValue();
				}
				else
				{
					if(GameData.Instance._playerData.playerFameLevel < 30)
					{
						_changeExpGaze.fillAmount = _currentExp * 1.0f / GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel+1].promotionPower;
					}
					else
					{
						_changeExpGaze.fillAmount = _currentExp * 1.0f / GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel].promotionPower;	
					}
					_currentExp += ChangeValue();
				}
			}
			else
			{
				_changeDecreaseExpGaze.gameObject.SetActive(false);
			}

			if(timerStart && !facebookUpload)
			{
				timer += Time.unscaledDeltaTime;
				_timerGaze.fillAmount = timer / timerLimit;
				// When the countdown runs out, popups close, the reward badge refreshes and the
				// timer stops; above level 1 the special popup trigger also fires.
				if(timer > timerLimit)
				{
					GameData.Instance._uiMN.CloseAllPopup();
					FamouseGradeChk();
					ResetTimer();
					if(GameData.Instance._playerData.playerFameLevel > 1)
					{
						GameData.Instance._gm.SpecialPopupTrigger();
					}
				}
			}
		}

		if(_up)
		{
			IncreaseLevel();
			_up = false;
		}

		if(_down)
		{
			DecreaseLevel();
			_down = false;
		}
		
	}

	/// <summary>
	/// Re-runs InitFamouseObj with the saved flags so each entry's title is fetched again through
	/// Localization.
	/// </summary>
	public void LanguageChangeFamouseList()
	{
		for (int i = 0; i < GameData.Instance._playerData._famousDataList.Count; i++)
		{
			GameData.FamousData famouseData = GameData.Instance._playerData._famousDataList[i];
			FamousObjMN famous = _famousObjList[i].GetComponent<FamousObjMN>();
			famous.InitFamouseObj(famouseData.achieve, famouseData.getReward);
		}
	}

	public void InitFamouse()
	{
		// Restores each level's object from its saved entry; keys missing from the dictionary are
		// skipped.
		if(GameData.Instance._playerData._famousDataList.Count != 0)
		{
			for (int i = 0; i < GameData.Instance._playerData._famousDataList.Count; i++)
			{
				if(GameData.Instance._playerData._famousDataList.ContainsKey(i))
				{
					GameData.FamousData famouseData = GameData.Instance._playerData._famousDataList[i];
					FamousObjMN famous = _famousObjList[i].GetComponent<FamousObjMN>();
					famous.InitFamouseObj(famouseData.achieve, famouseData.getReward);
				}
			}
		}
		else
		{
			// With no saved data, entries are built from _reputationRewardChk, all unclaimed.
			// GameData._famousData is reused as a template, with each field set before Add.
			GameData.Instance._playerData._famousDataList = new Dictionary<int, GameData.FamousData>();

			for (int i = 0; i < _reputationRewardChk.Count; i++)
			{
				FamousObjMN famous = _famousObjList[i].GetComponent<FamousObjMN>();
				famous.InitFamouseObj(_reputationRewardChk[i], false);

				GameData.Instance._famousData.type = i;
				GameData.Instance._famousData.achieve = _reputationRewardChk[i];
				GameData.Instance._famousData.getReward = false;

				GameData.Instance._playerData._famousDataList.Add(i, GameData.Instance._famousData);
			}
			
		}

		// A zero change recomputes the level and labels from the saved total without opening the
		// level-change popup, which needs a nonzero change.
		CalculatePlayerFameous(0);
		// Starting the shown value at the saved total means Update has nothing to animate on load.
		_currentExp = GameData.Instance._playerData.totalFameExp;

		_changeDecreaseExpGaze.gameObject.SetActive(false);
		_changeDecreaseExpGaze.fillAmount = 0;

		if(GameData.Instance._playerData.playerFameLevel < 30)
		{
			_changeExpGaze.fillAmount = _currentExp * 1.0f / GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel+1].promotionPower;
		}
		else
		{
			_changeExpGaze.fillAmount = _currentExp * 1.0f / GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel].promotionPower;	
		}

		FamouseGradeChk();
	}

	/// <summary>
	/// Setting the timer to the limit makes the next Update close the popup at once.
	/// </summary>
	public void EndUpload()
	{
		timer = timerLimit;
		facebookUpload = false;
	}

	//명성 값은 플레이어 세이브 데이터에서 저장을 해준다.
	public void CalculatePlayerFameous(int taste)
	{
		if(_godBlessBuff == 0.5f && taste < 0)
		{
			taste = 0;
		}
		_changeDecreaseExpGaze.fillAmount = 0;
		GameData.Instance._playerData.totalFameExp += taste;
		if(GameData.Instance._playerData.totalFameExp < 0) GameData.Instance._playerData.totalFameExp = 0;

		//레벨 갱신
		for(int i = GameData.Instance._fameDataDic.Count-1; i >= 0; --i)
		{
			if(GameData.Instance._playerData.totalFameExp >= GameData.Instance._fameDataDic[i].promotionPower)
			{
				// The popup runs only when a nonzero change lands on a different level.
				// ChangeFamousLevel gets the old level before the assignment below replaces it. On
				// the global build a rise first shows an ad and stores both levels for
				// CallChangeFamousLevel.
				if(taste != 0 && GameData.Instance._playerData.playerFameLevel != i)
				{
					GameData.Instance._famouesMN.facebookUpload = false;
					famousLevelTemp = i;

					if(GameData.Instance._inappPurchaseMN._globalBuildChk)
					{
						famousLevelTempLast = GameData.Instance._playerData.playerFameLevel;

						if(taste > 0)
						{
							StartCoroutine(DaySevenAdsDelay());
						}
						else
							ChangeFamousLevel(GameData.Instance._playerData.playerFameLevel, famousLevelTemp);
					}
					else
						ChangeFamousLevel(GameData.Instance._playerData.playerFameLevel, famousLevelTemp);

				}
				GameData.Instance._playerData.playerFameLevel = i;
				break;
			}
		}

		int level = GameData.Instance._playerData.playerFameLevel;

		// Level 30 is the cap used by every branch below.
		if(level > 30) 
		{
			GameData.Instance._playerData.playerFameLevel = 30;
			level = GameData.Instance._playerData.playerFameLevel;
		}

		GameData.FameData currentData = GameData.Instance._fameDataDic[level];

		// The sell price is truncated to int.
		GameData.Instance._currentSellCount = (int)currentData.sellPrice;
		clientComTimer = currentData.clientCome;

		GameData.Instance._uiMN.ValueChangeTween(2);

		if(level < 30)
		{
			// Rolls uniformly between 75% and 100% of the arrival time, then scales by the buff;
			// for example, 20 with buff 1 gives 15 to 20. At level 30 this roll is not redone
			// here.
			GameData.Instance._currentClientComeDelay = Random.Range(clientComTimer*0.75f, clientComTimer) * _godBlessBuff;
			GameData.Instance._uiMN._labelList[7].text = (int)GameData.Instance._playerData.totalFameExp + "/" + GameData.Instance._fameDataDic[level+1].promotionPower;

			GameData.Instance._uiMN._labelList[22].text = Localization.Get(currentData.fameTitleCode);
			GameData.Instance._uiMN._labelList[21].text = string.Format("{0:n0}", GameData.Instance._currentSellCount);

			CliendComeTimerSet();

			_changeExpGaze.fillAmount = GameData.Instance._playerData.totalFameExp * 1.0f / GameData.Instance._fameDataDic[level+1].promotionPower;
			_expGaze.fillAmount = GameData.Instance._playerData.totalFameExp * 1.0f / GameData.Instance._fameDataDic[level+1].promotionPower;
			
			GameData.FameData nextData = GameData.Instance._fameDataDic[level+1];
			GameData.Instance._uiMN._labelList[56].text = Localization.Get(nextData.fameTitleCode);
		}
		else
		{
			// At the top level the label shows the level's own threshold, and the next-title label
			// shows "-".
			GameData.Instance._uiMN._labelList[7].text = (int)GameData.Instance._playerData.totalFameExp + "/" + GameData.Instance._fameDataDic[level].promotionPower;

			GameData.Instance._uiMN._labelList[22].text = Localization.Get(currentData.fameTitleCode);
			GameData.Instance._uiMN._labelList[21].text = string.Format("{0:n0}", GameData.Instance._currentSellCount);

			CliendComeTimerSet();

			_changeExpGaze.fillAmount = GameData.Instance._playerData.totalFameExp * 1.0f / GameData.Instance._fameDataDic[level].promotionPower;
			_expGaze.fillAmount = GameData.Instance._playerData.totalFameExp * 1.0f / GameData.Instance._fameDataDic[level].promotionPower;
			GameData.Instance._uiMN._labelList[56].text = "-";
		}
	}

	/// <summary>
	/// Removes the banner and waits 0.3 s of real time, unaffected by timeScale, before the ad
	/// call.
	/// </summary>
	IEnumerator DaySevenAdsDelay()
	{
		GameData.Instance._adsManager.RemoveBannerAds();
		yield return new WaitForSecondsRealtime(0.3f);
		_adsDaySeven.Mid();
	}

	/// <summary>
	/// Replays the level change with the levels stored when the ad path deferred it.
	/// </summary>
	public void CallChangeFamousLevel()
	{
		ChangeFamousLevel(famousLevelTempLast, famousLevelTemp);
	}

	//손님 오는 시간
	public void CliendComeTimerSet()
	{
		float time = clientComTimer 
					 * GameData.Instance._orderMN._timerForDayAndNight 
					 * GameData.Instance._storeMN.StoreSkin_Skill2()
					 * GameData.Instance._orderMN._mValue
					 * GameData.Instance._feverTimer;
		GameData.Instance._uiMN._labelList[20].text = ((time * 0.75f).ToString("N1") + "~" + time.ToString("N1"));
	}

	/// <summary>
	/// Returning a tenth of the gap makes the easing step depend on the frame rate. Under 0.1 it
	/// snaps and returns 0, so Update sees no gap and stops.
	/// </summary>
	public float ChangeValue()
	{
		float v = 0.0f;

		float diff = Mathf.Abs(_currentExp - GameData.Instance._playerData.totalFameExp);

		if(diff < 0.1f)
		{
			_currentExp = GameData.Instance._playerData.totalFameExp;
		}
		else
		{
			v = diff * 0.1f;
		}
		return v;
	}

	public void FameReset()
	{
		_expGaze.fillAmount = 0.0f;
		_changeExpGaze.fillAmount = 0.0f;
		_changeDecreaseExpGaze.fillAmount = 0.0f;
	}

	/// <summary>
	/// Shows the badge if any level from 1 up is achieved but unclaimed. Index 0 is skipped,
	/// matching FamousObjMN, which never offers a reward for level 0.
	/// </summary>
	public void FamouseGradeChk()
	{
		bool receiveChk = false;
		for (int i = 1; i < _famousObjList.Count; i++)
		{
			FamousObjMN famous = _famousObjList[i].GetComponent<FamousObjMN>();
			if(famous._achieveChk && famous._getRewardChk == false)
			{
				receiveChk = true;
				break;
			}
		}
		_newFamousReward.gameObject.SetActive(receiveChk);
	}

	public int CurrentMaxClientOrderCount()
	{
		int maxCount = 0;

		maxCount = _limitClientOrderCount[GameData.Instance._playerData.playerFameLevel];
		
		return maxCount;
	}

	/// <summary>
	/// Marks levels 0 through currentLevel achieved and saves them, fills the popup, hides the
	/// grade sprites and sets the direction. Achievements above are never cleared here, even on a
	/// drop.
	/// </summary>
	public void ChangeFamousLevel(int lastLevel, int currentLevel)
	{
		Debug.Log("지난 레벨 " + lastLevel + " 현재 레밸 " + currentLevel);
		_timerObj.SetActive(false);

		GameData.FameData lastFamous = GameData.Instance._fameDataDic[lastLevel];
		GameData.FameData currentFamous = GameData.Instance._fameDataDic[currentLevel];

		for(int i = 0; i < currentLevel + 1; ++i)
		{
			_famousObjList[i].GetComponent<FamousObjMN>().SaveFamousObj(true);
		}
		_famousObjList[currentLevel].GetComponent<FamousObjMN>().SaveFamousObj(true);

		//직원 테스트

		if(currentLevel == 5 && GameData.Instance._playerData.staffSalaryChk == false)
		{
			string text = Localization.Get("UI_TITLE_242");

			GameData.Instance._uiMN.NoticePopupOpen (NOTICE_POPUP_TYPE.TYPE_0, text, null, "CloseAllNoticePopup", 0);

			GameData.Instance._playerData.staffSalaryChk = true;

			GameData.Instance.SaveData();
		}
		
		_famousPopupInfoLabel[0].text = Localization.Get(lastFamous.fameTitleCode);
		_famousPopupInfoLabel[1].text = lastFamous.clientCome +  Localization.Get("UI_TITLE_23");
		_famousPopupInfoLabel[2].text = string.Format("{0:n0}", lastFamous.sellPrice);

		_famousPopupInfoLabel[3].text = Localization.Get(currentFamous.fameTitleCode);
		_famousPopupInfoLabel[4].text = currentFamous.clientCome +  Localization.Get("UI_TITLE_23");
		_famousPopupInfoLabel[5].text = string.Format("{0:n0}", currentFamous.sellPrice);

		_famousPopupInfoLabel[8].text = Localization.Get(currentFamous.fameTitleCode);
		_famousPopupInfoLabel[9].text = currentFamous.clientCome +  Localization.Get("UI_TITLE_23");
		_famousPopupInfoLabel[10].text = string.Format("{0:n0}", currentFamous.sellPrice);

		for (int i = 0; i < _gradeChangeObj.Count; i++)
		{
			// Resetting while enabled and then disabling leaves each sprite invisible at its tween
			// start until played later.
			TweenAlpha alpha = _gradeChangeObj[i].GetComponent<TweenAlpha>();
			

			alpha.enabled = true;
			alpha.ResetToBeginning();
			_gradeChangeObj[i].alpha = 0.0f;
			alpha.enabled = false;
		}

		_exitBtn.SetActive(false);

		// A drop sends the arrow to y 120 and plays sound 8; a rise sends it to y -130 and plays
		// sound 9.
		if(lastLevel > currentLevel)
		{
			_famousPopupInfoLabel[6].text = Localization.Get("FAMOUS_DOWN");
			_famousPopupInfoLabel[7].text = Localization.Get("FAMOUSE_DOWN_MENT");
			_gradeChangeBox[0]._endPos = new Vector3(0.0f, 120.0f, 0.0f);
			_showDirection = false;
			GameData.Instance._soundMN.ClickSOund(8);
		}
		else
		{
			_famousPopupInfoLabel[6].text = Localization.Get("FAMOUS_UP");
			_famousPopupInfoLabel[7].text = Localization.Get("FAMOUSE_UP_MENT");
			_gradeChangeBox[0]._endPos = new Vector3(0.0f, -130.0f, 0.0f);
			_showDirection = true;
			GameData.Instance._soundMN.ClickSOund(9);
		}

		
		

		// Boxes 1 and 2 go back to their start positions before each showing.
		_gradeChangeBox[1].transform.localPosition = new Vector3(0.0f, 120.0f, 0.0f);
		_gradeChangeBox[2].transform.localPosition = new Vector3(0.0f, -130.0f, 0.0f);
		//Arrow side Animation
		_gradeChangeBox[0].TweeneStart(_gradeChangeBox[0].gameObject);

		GameData.Instance._uiMN.OpenFamouseLevelChangePopup();
		
	}

	/// <summary>
	/// True for a rise and false for a drop; ShowFamouseChange reads it.
	/// </summary>
	public bool _showDirection = false;
	
	int famousLevelTempLast;
	int famousLevelTemp;

	/// <summary>
	/// Second stage of the popup: orients the arrow, plays the matching box and emotion animation,
	/// shows exit and restarts the countdown from 0.
	/// </summary>
	public void ShowFamouseChange()
	{
		bool boolean = true;

		_godEmotion.InitTexture();
		if(_showDirection == false)
		{
			_directionIcon.transform.localRotation = Quaternion.identity;
			_gradeChangeBox[2].TweeneStart(_gradeChangeBox[2].gameObject);
			_godEmotion.InitAnimation(3);
		}
		else if(_showDirection == boolean)
		{
			_directionIcon.transform.localRotation = new Quaternion(0, 0, 180, 0);
			_godEmotion.InitAnimation(2);
			_gradeChangeBox[1].TweeneStart(_gradeChangeBox[1].gameObject);
		}
		
		_exitBtn.SetActive(true);

		_gradeChangeBox[3].TweeneStart(_gradeChangeBox[3].gameObject);
		_gradeChangeBox[4].TweeneStart(_gradeChangeBox[4].gameObject);
		//Arrow side Animation

		_timerObj.SetActive(true);
		timerStart = true;
		timer = 0;
	}

	public void ResetTimer()
	{
		_timerObj.SetActive(false);
		timer = 0;
		timerStart = false;
	}

	/// <summary>
	/// Refreshes every entry's button state, for instance after the current level changes.
	/// </summary>
	public void FamousTitleGroupUIApply()
	{
		for (int i = 0; i < _famousObjList.Count; i++)
		{
			_famousObjList[i].GetComponent<FamousObjMN>().ApplyUI();
		}
	}

	public void IncreaseLevel()
	{
		CalculatePlayerFameous(400);

	}

	public void DecreaseLevel()
	{
		CalculatePlayerFameous(-400);
	}

	#region 명성 세이브 및 로드
	/// <summary>
	/// Resources.Load is synchronous; yielding the asset waits one frame, then parsing runs.
	/// Callers can yield on this to wait for the table.
	/// </summary>
	public IEnumerator LoadFameData()
	{
		TextAsset textAsset = (TextAsset)Resources.Load(fileName, typeof(TextAsset));

		yield return textAsset;
		
		yield return StartCoroutine(GetFameData(textAsset.text));
	}

	IEnumerator GetFameData(string jsonString)
	{
		// Each array element is one level. Values go through ToString before parsing, so numeric
		// and string JSON both convert.
		_jsonList = JsonMapper.ToObject(jsonString);
		for (int i = 0; i < _jsonList.Count; i++)
        {

			GameData.Instance._fameData.fameLevel = System.Convert.ToInt32(_jsonList[i]["fameLevel"].ToString());
			GameData.Instance._fameData.fameTitle = (string)_jsonList[i]["fameTitle"];
			GameData.Instance._fameData.fameTitleCode = (string)_jsonList[i]["fameTitleCode"];
			GameData.Instance._fameData.promotionPower = System.Convert.ToInt64(_jsonList[i]["promotionPower"].ToString());
			GameData.Instance._fameData.clientCome = System.Convert.ToInt32(_jsonList[i]["clientCome"].ToString());
			GameData.Instance._fameData.sellPrice = float.Parse(_jsonList[i]["sellPrice"].ToString());
            GameData.Instance._fameData.maxOrder = System.Convert.ToInt32(_jsonList[i]["maxOrder"].ToString());
            GameData.Instance._fameData.maxCreadit = System.Convert.ToInt32(_jsonList[i]["maxCreadit"].ToString());
            GameData.Instance._fameData.reopenHelpGold = System.Convert.ToInt32(_jsonList[i]["reopenHelpGold"].ToString());
			GameData.Instance._fameData.reopenHelpDia = System.Convert.ToInt32(_jsonList[i]["reopenHelpDia"].ToString());

			//new fish type data
			GameData.Instance._fameData.maxTypeCount = System.Convert.ToInt32(_jsonList[i]["maxTypeCount"].ToString());
			GameData.Instance._fameData.typeOrderRate = float.Parse(_jsonList[i]["typeOrderRate"].ToString());
			GameData.Instance._fameData.fishTypeRange = System.Convert.ToInt32(_jsonList[i]["fishTypeRange"].ToString());
			
			// When a fameLevel repeats, the first row is kept and later ones are ignored.
			if(!GameData.Instance._fameDataDic.ContainsKey(GameData.Instance._fameData.fameLevel))
                GameData.Instance._fameDataDic.Add(GameData.Instance._fameData.fameLevel, GameData.Instance._fameData);
        }

		yield return null;
		
	}
	#endregion
}
