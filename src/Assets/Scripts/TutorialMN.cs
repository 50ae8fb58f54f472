/*
 * Runs a guided tutorial as a state machine that Update advances once per frame, keyed by an outer
 * type (0 to 5) and an inner progress number, with an optional explanation sequence that runs
 * first. Each case does its setup once while tutorialInit is false and then sets it true. After
 * that it either waits for the next button, whose NextTutorialProgress increments progress and
 * clears tutorialInit, or polls game state and moves on by itself. Game state here means panel
 * tween positions, oven item states, the order list and scaled-time timers. ColliderOnOff and
 * ObjShowManage decide which tutorial buttons accept clicks and which overlays show, and most
 * cases also set Time.timeScale. Progress is shared through GameData.Instance: TutorialReward
 * writes the step and the completion flags, and SetTutorailList returns to the step list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Linq;

/// <summary>
/// Other code reaches several public methods by name as strings: the next button's functionName is
/// set to "NextTutorialProgress", and the notice popups call back "TutorialStartDone" and
/// "EndTutorialDone". Renaming any of them breaks those callbacks without a compile error.
/// </summary>
public class TutorialMN : MonoBehaviour {

	/// <summary>
	/// One counter per tutorial step. A value above zero means the step's reward was already given
	/// (TutorialReward) and its list entry shows as cleared (SetTutorailList). InitTutorial syncs
	/// it with the player data, and TutorialReward indexes it by step number.
	/// </summary>
	public List<int> _tutorialChk = new List<int>();
	
	/// <summary>
	/// Screen-wide collider that is switched off during the staff-hire cases of type 1 (24 and 44)
	/// and switched back on when those cases finish.
	/// </summary>
	public BoxCollider _entireCollider;

	/// <summary>
	/// Dimming background that ObjShowManage passes to TweenAlphaSingle: a true blockBg fades it
	/// out, a false one fades it back in.
	/// </summary>
	public TweenAlpha _blockBgAlpha;
	public GameObject _tutorialPopup;
	public GameObject _skipBtn;
	/// <summary>
	/// Pointer for the deep tutorial. Action cases copy a target button's localPosition into it, so
	/// the pointer and the buttons have to share a parent space for the pointer to land on the
	/// button.
	/// </summary>
	public GameObject _pointObj;
	/// <summary>
	/// Disabled whenever SetTutorailList runs and again by EndTutorialDone.
	/// </summary>
	public BoxCollider _tutorialBoxEntire;

	
	/// <summary>
	/// Its GameObject is shown for the talking phases, where ObjShowManage's first argument is
	/// true, and hidden for the action phases.
	/// </summary>
	public SpriteAnim _spriteAnim;

	/// <summary>
	/// Update does nothing until InitTutorial sets this to true.
	/// </summary>
	public bool _tutorialState;

	/// <summary>
	/// Selects the outer switch in Update (0 to 5). InitTutorial loads it from the saved
	/// tutorialStep and NextTutorialStep reloads it. SkipTutorial and TutorialReward change only
	/// the saved step, not this field.
	/// </summary>
	public int _currentTutorialType;
	/// <summary>
	/// Selects the inner case, both in the explanation sequence and in each type.
	/// NextTutorialProgress increments it, polling cases assign it directly, and SetTutorailList
	/// and SkipTutorial reset it to 0.
	/// </summary>
	public int _currentTutorialProgress;

	/// <summary>
	/// Accumulates Time.deltaTime, which is scaled, so it only advances in cases that first set
	/// Time.timeScale to 1.
	/// </summary>
	public float _tutorialTimer;
	/// <summary>
	/// Threshold for _tutorialTimer, set by each timed case when it starts: an oven's rare timer
	/// plus one second, or a fixed 1, 2, 4, 5 or 28 seconds.
	/// </summary>
	public float _tutorialTimerLimit;
    public LocalizationBuilder lb;

	/// <summary>
	/// NGUI panel manager. InitTutorial replaces the serialized reference with the one held by
	/// GameData.Instance.
	/// </summary>
	[SerializeField]
	public UIMN _uiMN;

	/// <summary>
	/// Parallel to _listClearTutorial and indexed by step. SetTutorailList shows exactly one of the
	/// pair for each step, depending on that step's completion counter.
	/// </summary>
	public List<GameObject> _listTodoTutorial = new List<GameObject>();
	public List<GameObject> _listClearTutorial = new List<GameObject>();
	public List<BoxCollider> _todoTutorialEnabel = new List<BoxCollider>();

	/// <summary>
	/// Tutorial click targets, indexed by number in the Update cases and driven by ColliderOnOff.
	/// Index 0 is the area behind the next button. The cases reference indices up to 37, so the
	/// list needs at least 38 entries.
	/// </summary>
	public List<BoxCollider> _tutorialBtn = new List<BoxCollider>();

	/// <summary>
	/// Per-step reward amounts. Only _rewardDia is read in this class, to format the reward message
	/// in TutorialReward.
	/// </summary>
	public List<int> _rewardGold = new List<int>();
	public List<int> _rewardDia = new List<int>();


	/// <summary>
	/// Oven item cached from a kitchen oven slot when a case starts, then polled for its _ovenState
	/// by the same or a later case. Type 0 case 20 polls the value cached by case 15, so cases that
	/// read it depend on the earlier assignment.
	/// </summary>
	private OvenItmeMN ovenItem;
	

	public List<Transform> _animParent = new List<Transform>(); 

	/// <summary>
	/// Passed to _uiMN.ListOrder with an index. This class uses 0 when a step starts, 1 for the
	/// step list, 2 when the explanation starts and 3 when it ends or is skipped.
	/// </summary>
	public List<GameObject> _tutorialGroup = new List<GameObject>();

	/// <summary>
	/// Pointer targets for the explanation sequence. Cases 2 to 19 read indices 0 to 17, so at
	/// least 18 entries are needed.
	/// </summary>
	public List<Transform> _pointPos = new List<Transform> ();

	/// <summary>
	/// Pointer and label for the explanation sequence, kept apart from _pointObj and _mentLabel
	/// used by the deep tutorial.
	/// </summary>
	public GameObject _pointObj_Simple;
	public UILabel _mentLabel_Simple;


	/// <summary>
	/// Debounce for the next button. While _btnClick is true, NextTutorialProgress ignores clicks.
	/// Update clears it after _btnDelayTimer exceeds _btnDelayTimerLimit, counted in unscaled time.
	/// </summary>
	public float _btnDelayTimer;
	public float _btnDelayTimerLimit;
	public bool _btnClick;

	[SerializeField]
	public UIButtonMessage _nextBtn;
	

	
	[SerializeField]
	public UILabel _mentLabel;
	/// <summary>
	/// False means the current case still has to run its one-time setup. True means the setup is
	/// done and the case is waiting for the next button or polling for its exit condition. Every
	/// progress change clears it so that the new case's setup runs.
	/// </summary>
	public bool tutorialInit;
	/// <summary>
	/// When true, Update runs the explanation sequence instead of the typed tutorial.
	/// </summary>
	public bool tutorialExplainInit;

	/// <summary>
	/// Enabled only during the staff-hire cases of type 1, while every tutorial button and the
	/// screen-wide collider are off.
	/// </summary>
	public BoxCollider _topBlockCollider;

	/// <summary>
	/// One-shot flag for type 5 case 9. The setup sets it, and the pointer is placed on button 37
	/// only the first time the panel at _tweenPos[20] is seen active.
	/// </summary>
	private bool banckurupcyChk;
	/// <summary>
	/// Sub-state for type 1. Case 39 uses it to split its setup (0) from waiting for the fish to be
	/// placed (1) while tutorialInit is still false. Case 38 resets it to 0 before case 39 starts.
	/// </summary>
	private int progress;


	/// <summary>
	/// Registers this instance on the GameData singleton. Awake runs before any Start, so other
	/// components can reach it from their own Start.
	/// </summary>
	void Awake(){
		GameData.Instance._tutorialMN = this;
		return;
	}

	/// <summary>
	/// Prepares the tutorial UI. It syncs completion counters with the save data, wires the manager
	/// references, restores the saved step and progress, and chooses between the step list (easy
	/// mode) and the explanation sequence with a skip button. Call it before Update needs to do
	/// anything, because _tutorialState starts false.
	/// </summary>
	public void InitTutorial()
	{

		// With saved counters present, the local list is overwritten entry by entry, so it must
		// have at least as many entries as the saved list. With none saved, the inspector defaults
		// seed the save data instead.
		if (GameData.Instance._playerData._tutorialChk.Count > 0) {
			for (int i = 0; i < GameData.Instance._playerData._tutorialChk.Count; i++) {
				_tutorialChk[i] = GameData.Instance._playerData._tutorialChk[i];
			}
		} else {
			for (int i = 0; i < _tutorialChk.Count; i++) {
				GameData.Instance._playerData._tutorialChk.Add (_tutorialChk [i]);
			}
		}

        _uiMN = GameData.Instance._uiMN;
        lb = GameData.Instance._localizationBuilder;
		_tutorialState = true;
		// Clearing this makes the first case reached in Update run its setup.
		tutorialInit = false;

		_currentTutorialType = GameData.Instance._playerData.tutorialStep;

		// The saved progress also becomes the starting case of the explanation sequence when that
		// path is taken below.
		_currentTutorialProgress = GameData.Instance._playerData.tutorialProgress;

		_tutorialPopup.SetActive(true);


		// The easy flag skips the explanation sequence and opens the step list straight away.
		// Otherwise group 2 is shown and Update runs the explanation sequence.
		if(GameData.Instance._playerData._tutorialEasy) {
			SetTutorailList();

			_uiMN.ListOrder(_tutorialGroup, 1, true);
			tutorialExplainInit = false;
		} else {
			_skipBtn.SetActive(true);
			_uiMN.ListOrder(_tutorialGroup, 2, true);
			tutorialExplainInit = true;
		}

		_nextBtn.target = gameObject;
	}

	/// <summary>
	/// Returns to the step list. It resets progress to 0, unlocks the next button, hides the skip
	/// button and the top blocker, and then marks each step's list entry as to-do or cleared from
	/// the saved counters. The loop runs over _listTodoTutorial but indexes the saved counters, so
	/// the saved list must be at least as long. With no saved counters, the entries keep their
	/// current visibility.
	/// </summary>
	public void SetTutorailList() {
		_currentTutorialProgress = 0;
		

		_btnClick = false;
		_skipBtn.SetActive(false);

		_topBlockCollider.enabled = false;

		
		int chk = GameData.Instance._playerData.tutorialStep;
		if(GameData.Instance._playerData._tutorialChk.Count > 0) {
			for(int i=0;i<_listTodoTutorial.Count;i++) {
				// A counter above zero (TutorialReward adds 1) shows the cleared entry. Zero shows
				// the to-do entry.
				if(GameData.Instance._playerData._tutorialChk[i] > 0) {
					_listTodoTutorial[i].SetActive(false);
					_listClearTutorial[i].SetActive(true);
				} else {
					_listTodoTutorial[i].SetActive(true);
					_listClearTutorial[i].SetActive(false);
				}
				
			}
		}
		// Type-ending cases call this method every frame because tutorialInit stays false there.
		_tutorialBoxEntire.enabled = false;
	}


	/// <summary>
	/// Drives the tutorial each frame while _tutorialState is true. It first runs the next-button
	/// debounce and the back-key hook, then runs the current case of the explanation sequence or of
	/// the current tutorial type.
	/// </summary>
	void Update() {
		if(!_tutorialState) { return; }

		// Unscaled delta is used because most cases set Time.timeScale to 0. With scaled time the
		// lock would never expire during those cases. For example, with a limit of 0.5 the button
		// stays locked for about half a real second after any advance.
		if(_btnClick) {
			_btnDelayTimer += Time.unscaledDeltaTime;
			if(_btnDelayTimer > _btnDelayTimerLimit) {
				_btnClick = false;
				_btnDelayTimer = 0f;
			}
		}


		// Back-key handling is delegated to the back-key manager every frame while the tutorial is
		// active.
		GameData.Instance._backKeyMN.Tutorial();

		// Explanation sequence: each case sets the simple label (and from case 2 on the simple
		// pointer) once and then waits for the next button. Case 21 hands over to the typed
		// tutorial.
		if(tutorialExplainInit) {
			switch(_currentTutorialProgress) {
				case 0:
					if(!tutorialInit) {
						_pointObj_Simple.SetActive(false);
						// Pauses the game for the whole explanation sequence. No later explanation
						// case sets the time scale back.
						Time.timeScale = 0f;
						_mentLabel_Simple.text = Localization.Get("STOTU_1");
					
						tutorialInit = true;
					}
					break;
				case 1:
					if(!tutorialInit) {
						_pointObj_Simple.SetActive(false);
						_mentLabel_Simple.text = Localization.Get("STOTU_2");
					
						tutorialInit = true;
					}
					break;
				case 2:
					if(!tutorialInit) {
						// The rotation set here stays for cases 3 to 12 and is reset to zero in
						// case 13.
						_pointObj_Simple.transform.localRotation = Quaternion.Euler(0f,0f, 105.94f);
						_pointObj_Simple.transform.localPosition = _pointPos[0].localPosition;
						_pointObj_Simple.SetActive(true);
						_mentLabel_Simple.text = Localization.Get("STOTU_3");
					
						tutorialInit = true;
					}
					break;
				case 3:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[1].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_4");
					
						tutorialInit = true;
					}
					break;
				case 4:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[2].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_5");
					
						tutorialInit = true;
					}
					break;
				case 5:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[3].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_6");
					
						tutorialInit = true;
					}
					break;
				case 6:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[4].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_7");
					
						tutorialInit = true;
					}
					break;
				case 7:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[5].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_8");
					
						tutorialInit = true;
					}
					break;
				case 8:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[6].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_9");
					
						tutorialInit = true;
					}
					break;
				case 9:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[7].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_10");
					
						tutorialInit = true;
					}
					break;
				case 10:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[8].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_11");
					
						tutorialInit = true;
					}
					break;
				case 11:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[9].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_12");
					
						tutorialInit = true;
					}
					break;
				case 12:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[10].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_13");
					
						tutorialInit = true;
					}
					break;
				case 13:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localRotation = Quaternion.Euler(0f,0f, 0f);
						_pointObj_Simple.transform.localPosition = _pointPos[11].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_14");
					
						tutorialInit = true;
					}
					break;
				case 14:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[12].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_15");
					
						tutorialInit = true;
					}
					break;
				case 15:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[13].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_16");
					
						tutorialInit = true;
					}
					break;
				case 16:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[14].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_17");
					
						tutorialInit = true;
					}
					break;
				case 17:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[15].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_18");
					
						tutorialInit = true;
					}
					break;
				case 18:
					if(!tutorialInit) {
						// Case 18 reads index 17 and case 19 reads index 16, the reverse of the
						// order the other cases follow.
						_pointObj_Simple.transform.localPosition = _pointPos[17].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_19");
					
						tutorialInit = true;
					}
					break;
				case 19:
					if(!tutorialInit) {
						_pointObj_Simple.transform.localPosition = _pointPos[16].localPosition;
						_mentLabel_Simple.text = Localization.Get("STOTU_20");
					
						tutorialInit = true;
					}
					break;
				case 20:
					if(!tutorialInit) {
						_pointObj_Simple.SetActive(false);
						_mentLabel_Simple.text = Localization.Get("STOTU_21");
					
						tutorialInit = true;
					}
					break;
				// Leaves tutorialInit true on purpose. On the next frame the typed branch's case 0
				// for type 0 runs its true branch, which sets the label text and the next-button
				// function.
				case 21:
					if(!tutorialInit) {
						_currentTutorialProgress = 0;
						tutorialExplainInit = false;
						tutorialInit = true;
						_uiMN.ListOrder(_tutorialGroup, 3, true);
					}
					break;
			}
		} else {
			// Typed tutorial. The cases alternate between talking phases, which wait for the next
			// button, and action phases, which enable only the needed buttons and poll for the
			// player's result.
			switch(_currentTutorialType) {
			case 0:
				switch(_currentTutorialProgress) {
					case 0:
						if(!tutorialInit) {
							// ColliderOnOff(0, 1000) leaves only button 0, the next-button area,
							// active and enabled; 1000 matches no index. This talking-phase
							// pattern recurs throughout.
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE0_MENT0");
							_nextBtn.functionName = "NextTutorialProgress";
						}

						break;
					case 1:
						if(!tutorialInit) {
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;

							tutorialInit = true;

							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE0_MENT1");
						} 
						break;
					case 2:
						if(!tutorialInit) {
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE0_MENT2");
							
							tutorialInit = true;
						}
						break;
					// Lets one customer arrive. Loading state 4 with a 2-second delay brings a
					// client in. The polling branch then sets state 5 and a very large delay so no
					// more come, and it pauses and advances once the first order has arrived.
					case 3:
						if(!tutorialInit) {
							GameData.Instance._gameLoadingState = 4;
							GameData.Instance._currentClientComeDelay = 2f;
							Time.timeScale = 1f;
							ColliderOnOff(1, 1000);
							ObjShowManage(false, true, false);
							tutorialInit = true;
						} else if(tutorialInit == true) {
							if(GameData.Instance._orderMN._currentOrderList.Count > 0) {
								GameData.Instance._gameLoadingState = 5;
								GameData.Instance._currentClientComeDelay = 100000f;
								if(GameData.Instance._orderMN._currentOrderList[0].GetComponent<OrderObj>()._arrivedChk) {
									Time.timeScale = 0f;
									tutorialInit = false;
									_btnClick = true;
									// Unlike most polling cases, this one increments progress
									// instead of assigning a fixed number, so here it goes from 3
									// to 4.
									_currentTutorialProgress++;
								}
							}
							
						}

						break;
					case 4:
						if(!tutorialInit) {
							// Talking phase: the character is shown, the background is not dimmed
							// and the pointer is hidden.
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE1_MENT0");
							Time.timeScale = 0f;
							tutorialInit = true;
						}
						break;
					case 5:
						if(!tutorialInit) {
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE1_MENT1");
							tutorialInit = true;
						}
						break;
					case 6:
						if(!tutorialInit) {
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE1_MENT2");
							tutorialInit = true;
						}
						break;
					case 7:
						if(!tutorialInit) {
							
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE1_MENT3");
							tutorialInit = true;
						}
						break;
					case 8:
						if(!tutorialInit) {
							// Action phase: the background is dimmed, the pointer sits on button
							// 2, and ColliderOnOff(1, 2) hides button 0 and enables only buttons 1
							// and 2.
							ObjShowManage(false, true, true);
							_pointObj.transform.localPosition = _tutorialBtn[2].transform.localPosition;
							ColliderOnOff(1, 2);
							tutorialInit = true;
						} else if(tutorialInit == true) {
							// Treats the panel at _tweenPos[1] reaching the origin as "opened".
							// This is an exact Vector3 comparison, so the tween has to finish
							// exactly at zero.
							if(_uiMN._tweenPos[1].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 9;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 9:
						if(!tutorialInit) {
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE2_MENT0");
							tutorialInit = true;
						}
					
						break;
					case 10:
						if(!tutorialInit) {
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE2_MENT1");
							tutorialInit = true;
						}
						break;
					case 11:
						if(!tutorialInit) {
							_pointObj.transform.localPosition = _tutorialBtn[3].transform.localPosition;
							ColliderOnOff(1, 3);
							ObjShowManage(false, true, true);
							tutorialInit = true;
							// Caches the item in the first oven slot, and the polling branch waits
							// for it to reach fishOn. Later cases of type 0 reuse this reference.
							ovenItem = GameData.Instance._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>()._ovenItem;
						} else if(tutorialInit == true) {
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishOn) {
								_currentTutorialProgress = 12;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						
						break;
					case 12:
						if(!tutorialInit){
							ColliderOnOff(0, 1000);
							ObjShowManage(false, false, false);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE3_MENT0");
							
							tutorialInit = true;
						}
						break;
					case 13:
						if(!tutorialInit) {
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE3_MENT1");
							tutorialInit = true;
						}
						break;
					case 14:
						if(!tutorialInit) {
							ColliderOnOff(1, 1000);
							ObjShowManage(false, true, false);
							tutorialInit = true;
							Time.timeScale = 1f;
							// Lets the fish cook in real game time. For example, a rare timer of 5
							// gives a limit of 6, so the case advances once more than 6 scaled
							// seconds have passed.
							_tutorialTimerLimit = GameData.Instance._kitchenMN._tempRareTimer[0] + 1f;
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								_currentTutorialProgress = 15;
								tutorialInit = false;
								_btnClick = true;
								Time.timeScale = 0f;
								_tutorialTimer = 0f;
							}
						}
						break;
					case 15:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE4_MENT0");

							_pointObj.transform.localPosition = _tutorialBtn[2].transform.localPosition;
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 2);
							Time.timeScale = 0f;	
							ovenItem = GameData.Instance._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>()._ovenItem;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							// Once the fish is turning, this switches clicks to button 0 alone.
							// Reaching fishGrilledBack then moves on to case 16.
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishRotate) {
								_tutorialBtn[0].enabled = true;
								_tutorialBtn[1].enabled = false;
								_tutorialBtn[2].enabled = false;
							}
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishGrilledBack) {
								tutorialInit = false;
								_btnClick = true;
								_currentTutorialProgress = 16;
							}	
						}
						break;
					case 16:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE5_MENT0");
							ObjShowManage(true, false, false);
							tutorialInit = true;
							ColliderOnOff(0, 1000);
						}
						break;
					case 17:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE5_MENT1");
							tutorialInit = true;
							ColliderOnOff(0, 1000);
						}
						break;
					case 18:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							Time.timeScale = 1f;
							ColliderOnOff(1, 1000);
							// The timer is reset here, unlike case 14, which relies on the reset
							// done when that case finished.
							_tutorialTimerLimit = GameData.Instance._kitchenMN._tempRareTimer[0] + 1f;
							_tutorialTimer = 0f;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								tutorialInit = false;
								_currentTutorialProgress = 19;
								Time.timeScale = 0f;
								_tutorialTimer = 0f;
								_btnClick = true;
							}
						}
						break;
					case 19:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE6_MENT0");
							tutorialInit = true;
						}
						break;
					case 20:
						if(!tutorialInit) {
							_pointObj.transform.localPosition = _tutorialBtn[2].transform.localPosition;
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 2);
							_tutorialTimer = 0f;
							_tutorialTimerLimit = 1f;
							tutorialInit = true;
							Time.timeScale = 0f;
							// The polling branch reads ovenItem as cached by case 15; this case
							// does not re-fetch it.
							GameData.Instance._managerMN.CountNeedFish();
							
						} else if(tutorialInit == true) {
							// When the fish is finished, all clicks come back and time resumes.
							// The case ends only once the order list is empty, meaning the
							// customer has been served.
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishFin) {
								ColliderOnOff(1, 1000);
								Time.timeScale = 1f;
							}

							if(GameData.Instance._orderMN._currentOrderList.Count == 0) {
								Time.timeScale = 0f;
								tutorialInit = false;
								_btnClick = true;
								_currentTutorialProgress = 21;
								_tutorialTimer = 0f;
							}

						}
						break;
					case 21:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							ColliderOnOff(1, 1000);
							Time.timeScale = 1f;
							tutorialInit = true;
							_tutorialTimer = 0f;
							// Lets the game run for 5 scaled seconds before the next talking
							// phase.
							_tutorialTimerLimit = 5f;
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								tutorialInit = false;
								_btnClick = true;
								_currentTutorialProgress = 22;
							}
						}
						break;
					case 22:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE7_MENT0");
							tutorialInit = true;
						}
						break;
					case 23:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							// SentenceBuild is applied to this key before display, unlike the
							// plain Localization.Get texts.
							_mentLabel.text = lb.SentenceBuild(Localization.Get("TUTO_STEP0_TYPE7_MENT1"));
							tutorialInit = true;

						}
						break;
					case 24:
						if(!tutorialInit) {
							_pointObj.transform.localPosition = _tutorialBtn[4].transform.localPosition;
							ObjShowManage(false, true, true);	
							ColliderOnOff(1, 4);
							Time.timeScale = 0f;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							// Case 24 waits for the panel at _tweenPos[9] to reach the origin, and
							// case 29 waits for the same panel to leave it.
							if(_uiMN._tweenPos[9].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 25;
								_btnClick = true;
								tutorialInit = false;
							}							
						}
						break;
					case 25:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE8_MENT0");
							tutorialInit = true;
						}
						break;
					case 26:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE8_MENT1");
							tutorialInit = true;
						}
						break;
					case 27:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE8_MENT2");
							tutorialInit = true;
						}
						break;
					case 28:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);	
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE8_MENT3");
							tutorialInit = true;
						}
						break;
					case 29:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							_pointObj.transform.localPosition = _tutorialBtn[5].transform.localPosition;
							Time.timeScale = 0f;
							ColliderOnOff(1, 5);
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[9].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 30;
								tutorialInit = false;
								_btnClick = true;
							}							
						}			
						break;
					case 30:
						if(!tutorialInit) {
							// Shows the reward text and records completion. The next-button press
							// that follows moves on to case 31.
							TutorialReward(0);
							tutorialInit = true;
						}
						break;
					case 31:
						// Returns to the step list. tutorialInit is not set here, and
						// SetTutorailList resets progress to 0, so on the next frame case 0 of
						// this type runs its setup again until another step is chosen.
						if(!tutorialInit) {
							
							_uiMN.ListOrder(_tutorialGroup, 1, true);
							SetTutorailList();
							// Set after SetTutorailList cleared it, so the next button stays
							// locked for one debounce period.
							_btnClick = true;
						}
						break;

				}
				break;
			case 1:
				switch(_currentTutorialProgress) {
					case 0:
						if(!tutorialInit) {
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE0_MENT0");
							tutorialInit = true;
							// Each type's case 0 reassigns the next-button function in case other
							// UI changed it.
							_nextBtn.functionName = "NextTutorialProgress";
						} 
						break;
					case 1:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE0_MENT1");
							tutorialInit = true;
						}
						break;
					case 2:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE0_MENT2");

							tutorialInit = true;
						}
						break;
					case 3:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE0_MENT3");
							tutorialInit = true;
						}
						break;
					case 4:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							Time.timeScale = 0f;
							ColliderOnOff(1, 6);
							_pointObj.transform.localPosition = _tutorialBtn[6].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[3].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 5;
								tutorialInit = false;
								_btnClick = true;
							}					
						}
						break;
					case 5:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE1_MENT0");
							tutorialInit = true;
						}
						break;
					case 6:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE2_MENT0");
							tutorialInit = true;
						}
						break;
					case 7:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE2_MENT1");
							// Adds 10000 gold through GoldGet with its second argument true.
							GameData.Instance._gm.GoldGet(10000, true);
							tutorialInit = true;
						}
						break;
					case 8:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ColliderOnOff(1, 8);
							ObjShowManage(false, true, true);
							_pointObj.transform.localPosition = _tutorialBtn[8].transform.localPosition;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							// Hiring has begun once an interviewer exists. All clicks are restored
							// and the case moves on.
							if(GameData.Instance._staffMN._listInterviewer.Count > 0) {
								ColliderOnOff(1, 1000);
								_currentTutorialProgress = 9;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 9:
						if(!tutorialInit) {
							// Has no setup branch and keeps polling each frame until the first
							// interviewer sits exactly at (-210, 0, 0), then moves on to case 10.
							if(GameData.Instance._staffMN._listInterviewer[0].transform.localPosition == new Vector3(-210f, 0f, 0f)) {
								_currentTutorialProgress = 10;
								tutorialInit = false;
								_btnClick = true;
							}

						} 
						break;
					case 10:
						if(!tutorialInit) {
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT0");
							tutorialInit = true;
						}
						break;
					case 11:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT1");
							tutorialInit = true;
						}
						break;
					case 12:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT2");
							tutorialInit = true;
						}
						break;
					case 13:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT3");
							tutorialInit = true;
						}
						break;
					case 14:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT4");
							tutorialInit = true;
							
						}
						break;
					case 15:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT5");
							tutorialInit = true;
						}
						break;
					case 16:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT6");
							tutorialInit = true;
						}
						break;
					case 17:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT7");
							tutorialInit = true;
						}
						break;
					case 18:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT8");
							tutorialInit = true;
						}
						break;
					case 19:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT9");
							tutorialInit = true;
						}
						break;

					case 20:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT10");
							tutorialInit = true;
						}
						break; 
					case 21:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT11");
							tutorialInit = true;
						}
						break;
					case 22:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT12");
							tutorialInit = true;
						}
						break;
					case 23:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE3_MENT13");
							tutorialInit = true;
						}
						break;
					case 24:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							_pointObj.transform.localPosition = _tutorialBtn[9].transform.localPosition;
							_topBlockCollider.enabled = true;
							// Passing 1000 twice disables every tutorial button and hides button
							// 0. With the screen-wide collider also off, only the top blocker and
							// the real game UI remain.
							ColliderOnOff(1000, 1000);
							_entireCollider.enabled = false;
							tutorialInit = true;
							// Clearing the list first means the count check below sees only hires
							// made during this case.
							GameData.Instance._staffMN._getStaffList.Clear();
						} else if(tutorialInit == true) {
							if(GameData.Instance._staffMN._getStaffList.Count > 0) {
								_pointObj.SetActive(false);
								// Waits until a staff member has been obtained and the popup at
								// _tweenPos[4] has closed, then restores the screen-wide collider.
								if(!_uiMN._tweenPos[4].gameObject.activeInHierarchy) {
									_currentTutorialProgress = 25;
									_entireCollider.enabled = true;
									tutorialInit = false;
									_btnClick = true;
								}
							}			
						}
						break;
					case 25:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_topBlockCollider.enabled = false;
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE4_MENT0");
							tutorialInit = true;
						}
						break;
					case 26:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE4_MENT1");
							tutorialInit = true;
						}
						break;
					case 27:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE4_MENT2");
							tutorialInit = true;
						}
						break;
					
					case 28:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE5_MENT0");
							tutorialInit = true;
						}
						break;
					case 29:
						if(!tutorialInit) {
							_mentLabel.text = lb.SentenceBuild(Localization.Get("TUTO_STEP1_TYPE5_MENT1"));
							tutorialInit = true;
						}
						break;
					case 30:
						if(!tutorialInit) {
							Time.timeScale = 0f;
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 10);
							_pointObj.transform.localPosition = _tutorialBtn[10].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							// Case 30 waits for the panel at _tweenPos[19] to open, and case 31
							// waits for it to close again.
							if(_uiMN._tweenPos[19].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 31;
								Time.timeScale = 0f;
								tutorialInit = false;
								_btnClick = true;
							}							
						}			
						break;
					case 31:
						if(!tutorialInit) {

							ColliderOnOff(1, 11);
							_pointObj.transform.localPosition = _tutorialBtn[11].transform.localPosition;
							tutorialInit = true;
							progress = 0;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[19].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								progress = 1;
								_currentTutorialProgress = 32;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	

						break;
					case 32:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE6_MENT0");
							tutorialInit = true;
						}
						break;

					case 33:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							ColliderOnOff(1, 1000);
							GameData.Instance._gameLoadingState = 4;
							GameData.Instance._currentClientComeDelay = 2f;
							Time.timeScale = 1f;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							if(GameData.Instance._orderMN._currentOrderList.Count > 0) {
								GameData.Instance._gameLoadingState = 5;
								// Stops further customers once one is present. The delay used here
								// is 10000, while the other arrival cases use 100000.
								GameData.Instance._currentClientComeDelay = 10000f;
								if(GameData.Instance._orderMN._currentOrderList[0].GetComponent<OrderObj>()._arrivedChk) {
									_currentTutorialProgress = 34;
									Time.timeScale = 0f;
									tutorialInit = false;
									_btnClick = true;
								}
							}
						
						}
						break;
					case 34:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 2);
							_pointObj.transform.localPosition = _tutorialBtn[2].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[1].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 35;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	

						break;
					case 35:
						if(!tutorialInit) {
							ColliderOnOff(1, 3);
							_pointObj.transform.localPosition = _tutorialBtn[3].transform.localPosition;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							// Advances when the panel at _tweenPos[2] is no longer at the origin,
							// which is the opposite of the check in case 33 of type 3.
							if(_uiMN._tweenPos[2].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								Time.timeScale = 0f;
								_currentTutorialProgress = 36;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 36:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE7_MENT0");
							tutorialInit = true;
						}
						break;
					case 37:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE7_MENT1");
							tutorialInit = true;
						}
						break;
					case 38:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE7_MENT2");
							tutorialInit = true;
							progress = 0;
						}
						break;
					case 39:
						if(!tutorialInit) {
							// Two sub-steps while tutorialInit is false. With progress 0 it points
							// at button 3 and caches oven slot 0. With progress 1 it waits for
							// fishOn and then starts a 28-second scaled timer with time running.
							if(progress == 0) {
								_pointObj.transform.localPosition = _tutorialBtn[3].transform.localPosition;
								ObjShowManage(false, true, true);	
								ColliderOnOff(1, 3);
								Time.timeScale = 0f;
								ovenItem = GameData.Instance._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>()._ovenItem;
								progress = 1;
							} else if(progress == 1) {
								if(ovenItem._ovenState == OvenItmeMN.OvenState.fishOn) {
									tutorialInit = true;
									ObjShowManage(false, true, false);
									ColliderOnOff(1, 1000);
									Time.timeScale = 1f;
									_tutorialTimer = 0f;
									GameData.Instance._managerMN.CountNeedFish();

									_tutorialTimerLimit = 28f;
 								}								
							}
												
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								// After the timer ends, every current client leaves and oven slot
								// 0 is reset, clearing the board for the next explanation.
								for(int a=0; a<GameData.Instance._orderMN._currentOrderList.Count; a++) {
									OrderObj oo = GameData.Instance._orderMN._currentOrderList[a].GetComponent<OrderObj>();
									oo.ExitClient();
								}
								
								ovenItem = GameData.Instance._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>()._ovenItem;
								ovenItem.ResetOvenItem(false);
								_currentTutorialProgress = 40;
								_tutorialTimer = 0f;
								Time.timeScale = 0f;
								tutorialInit = false;
								_btnClick = true;
								
							}
						}	

						break;
					case 40:
						if(!tutorialInit){
							ObjShowManage(true, false, false);	
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE8_MENT0");
							tutorialInit = true;

						}
						break;

					case 41:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE8_MENT1");
							// Adds another 10000 gold through GoldGet with its second argument
							// true.
							GameData.Instance._gm.GoldGet(10000, true);
							tutorialInit = true;
						}
						break;
					case 42:
						if(!tutorialInit) {
							_pointObj.transform.localPosition = _tutorialBtn[6].transform.localPosition;
							ObjShowManage(false, true, true);	
							ColliderOnOff(1, 6);
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[3].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 43;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 43:
						if(!tutorialInit) {
							ColliderOnOff(1, 8);
							ObjShowManage(false, true, true);
							_pointObj.transform.localPosition = _tutorialBtn[8].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(GameData.Instance._staffMN._listInterviewer.Count > 0) {
								ColliderOnOff(1, 1000);
								_currentTutorialProgress = 44;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 44:
						if(!tutorialInit) {
							if(GameData.Instance._staffMN._listInterviewer[0].transform.localPosition == new Vector3(-210f, 0f, 0f)) {
								ObjShowManage(false, true, false);
								_pointObj.transform.localPosition = _tutorialBtn[9].transform.localPosition;

								ColliderOnOff(1000, 1000);
								_topBlockCollider.enabled = true;
								_entireCollider.enabled = false;
								tutorialInit = true;
							}

						} else if(tutorialInit == true) {
							// Case 24 cleared the list and this case does not, so a count of
							// exactly 2 means one earlier hire plus one new one. A third hire
							// would skip past 2 and never match.
							if(GameData.Instance._staffMN._getStaffList.Count == 2) {
								_pointObj.SetActive(false);
								if(!_uiMN._tweenPos[4].gameObject.activeInHierarchy) {
									_entireCollider.enabled = true;
									_topBlockCollider.enabled = false;
									_currentTutorialProgress = 45;
									tutorialInit = false;
									_btnClick = true;
								}

							}
						}
						break;
					case 45:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE9_MENT0");
							tutorialInit = true;
						}
						break;
					case 46:
						if(!tutorialInit) {
							ColliderOnOff(1, 13);
							ObjShowManage(false, true, true);
							_pointObj.transform.localPosition = _tutorialBtn[13].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							// Once the manager is hired, the staff info popup is opened and the
							// game is paused for the next explanation.
							if(GameData.Instance._managerMN.isManagerHire) {
								GameData.Instance._managerMN.OpenStaffInfoPopup();
								_currentTutorialProgress = 47;
								Time.timeScale = 0f;
								tutorialInit = false;
								_btnClick = true;
							} 									
						}
						break;
					case 47:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE10_MENT0");
							tutorialInit = true;
						}
						break;
					case 48:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE11_MENT0");
							tutorialInit = true;
						} 
						break;
					case 49:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE11_MENT1");
							tutorialInit = true;
						}
						break;
					case 50:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE11_MENT2");
							tutorialInit = true;
						}
						break;
					case 51:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE11_MENT3");
							tutorialInit = true;
						}
						break;
					case 52:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE11_MENT4");
							tutorialInit = true;
						}
						break;
					case 53:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE11_MENT5");
							tutorialInit = true;
						}
						break;
					case 54:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE11_MENT6");
							tutorialInit = true;
						}
						break;
					case 55:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);	
							// Button 35 is the target here, and the check waits for the panel at
							// _tweenPos[3] to leave the origin.
							ColliderOnOff(1, 35);
							_pointObj.transform.localPosition = _tutorialBtn[35].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[3].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 56;
								Time.timeScale = 0f;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 56:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP1_TYPE12_MENT0");
							tutorialInit = true;
						}
						break;
					case 57:
						if(!tutorialInit) {
							// Reward for step index 1, which TutorialReward logs as "tutorial2".
							TutorialReward(1);
							tutorialInit = true;
						}
						break;
					case 58:
						if(!tutorialInit) {
							
							_uiMN.ListOrder(_tutorialGroup, 1, true);
							SetTutorailList();
						}
						break;

				}
				break;
			case 2:
				switch(_currentTutorialProgress) {
					case 0:
						if(!tutorialInit) {
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE0_MENT0");
							tutorialInit = true;
							_nextBtn.functionName = "NextTutorialProgress";
						} 
						break;
					case 1:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE0_MENT1");
							tutorialInit = true;
						}
						break;
					case 2:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE0_MENT2");
							tutorialInit = true;
						}
						break;
					case 3:
						if(!tutorialInit){
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 16);
							// The pointer is rotated only while button 16 is the target, and case
							// 4 resets the rotation.
							_pointObj.transform.localRotation = Quaternion.Euler(0f,0f, 105.94f);
							_pointObj.transform.localPosition = _tutorialBtn[16].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[12].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								tutorialInit = false;
								_currentTutorialProgress = 4;
								_btnClick = true;
							}							
						}
						break;
					case 4:
						if(!tutorialInit) {

							ColliderOnOff(0, 1000);
							_pointObj.transform.localRotation = Quaternion.Euler(0f,0f, 0f);
							ObjShowManage(true, false, false);
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE1_MENT0");
							tutorialInit = true;
						}
						break;
					case 5:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE1_MENT1");
							tutorialInit = true;
						}
						break;
					case 6:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE1_MENT2");
							tutorialInit = true;
						}
						break;
					case 7:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE1_MENT3");
							tutorialInit = true;
						}
						break;
					case 8:
						if(!tutorialInit){
							// Shows the pointer over button 17 for this talking phase without
							// enabling it. The colliders still come from case 4's ColliderOnOff(0,
							// 1000).
							_pointObj.SetActive(true);
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE2_MENT0");
							_pointObj.transform.localPosition = _tutorialBtn[17].transform.localPosition;
							tutorialInit = true;
						}
						break;
					case 9:
						if(!tutorialInit){
							_pointObj.SetActive(false);
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE2_MENT1");
							tutorialInit = true;
						}
						break;
					case 10:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP2_TYPE2_MENT2");
							tutorialInit = true;
						}
						break;
					case 11:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 18);
							_pointObj.transform.localPosition = _tutorialBtn[18].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[12].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								tutorialInit = false;
								_currentTutorialProgress = 12;
								_btnClick = true;
							}							
						}	
						break;
					case 12:
						if(!tutorialInit){
							// Reward for step index 2; case 13 then returns to the list.
							TutorialReward(2);
							tutorialInit = true;
						}
						break;
					case 13:
						if(!tutorialInit){
							
							_uiMN.ListOrder(_tutorialGroup, 1, true);
							SetTutorailList();
						}
						break;

				}

				break;
			case 3:
				switch(_currentTutorialProgress) {
					case 0:
						if(!tutorialInit) {
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;

							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE0_MENT0");
							tutorialInit = true; 
							_nextBtn.functionName = "NextTutorialProgress";
						}
						break;
					case 1:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE0_MENT1");
							tutorialInit = true;
						}
						break;
					case 2:
						if(!tutorialInit){
							_pointObj.SetActive(false);
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE0_MENT2");
							tutorialInit = true;
						}
						break;
					case 3:
						if(!tutorialInit){
							ColliderOnOff(0, 1000);
							ObjShowManage(true, false, false);
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE1_MENT0");
							tutorialInit = true;

						} 
						break;
					case 4:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 34);
							// Adds 50000 gold through GoldGet with its second argument true.
							GameData.Instance._gm.GoldGet(50000, true);
							_pointObj.transform.localPosition = _tutorialBtn[34].transform.localPosition;
							
							tutorialInit = true;

						} else if(tutorialInit == true) {
							
							// Forces the pause every frame while waiting, so nothing that sets the
							// time scale to 1 can resume the game. The check reads the oven space
							// entry with key 2.
							Time.timeScale = 0f;
							if(GameData.Instance._playerData._ovenSpaceDataDic[2].purchased) {
								_currentTutorialProgress = 5;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 5:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE2_MENT0");
							tutorialInit = true;
							// Locks the next button at once, so the text cannot be skipped within
							// the debounce period.
							_btnClick = true;
						} else if(tutorialInit == true) {
							Time.timeScale = 0f;
						}
						break;

					case 6:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE2_MENT1");
							tutorialInit = true;
						}
						break;
					case 7:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 22);
							_pointObj.transform.localPosition = _tutorialBtn[22].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[0].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 8;
								tutorialInit = false;
								_btnClick = true;
							}							
						}		
						break;
					case 8:
						
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE2_MENT2");
							GameData.Instance._gm.GoldGet(50000, true);
							tutorialInit = true;
							_btnClick = true;
						}
						break;
					case 9:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 23);
							_pointObj.transform.localPosition = _tutorialBtn[23].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							// Moves on when the kitchen's currentSelectOvenItem is 1. Case 27
							// waits for 3 in the same way.
							if(GameData.Instance._kitchenMN.currentSelectOvenItem == 1) {
								_currentTutorialProgress = 10;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 10:
						if(!tutorialInit) {
							ColliderOnOff(1, 24);
							_pointObj.transform.localPosition = _tutorialBtn[24].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {

							if(_uiMN._tweenPos[0].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								Time.timeScale = 0f;
								_currentTutorialProgress = 11;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 11:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE3_MENT0");
							tutorialInit = true;
						}

						break;
					case 12:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							ColliderOnOff(1, 1000);
							Time.timeScale = 1f;
							GameData.Instance._gameLoadingState = 4;
							GameData.Instance._currentClientComeDelay = 2f;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							// Both conditions are in one test, so an empty order list never
							// reaches the indexer.
							if(GameData.Instance._orderMN._currentOrderList.Count >= 1 && GameData.Instance._orderMN._currentOrderList[0].GetComponent<OrderObj>()._arrivedChk) {
								GameData.Instance._currentClientComeDelay = 100000f;
								Time.timeScale = 0f;
								GameData.Instance._gameLoadingState = 5;
								_currentTutorialProgress = 13;
								tutorialInit = false;
								_btnClick = true;
							}
						}
						break;
					case 13:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							_pointObj.transform.localPosition = _tutorialBtn[36].transform.localPosition;
							ColliderOnOff(1, 36);
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[1].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 14;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 14:
						if(!tutorialInit) {
							_pointObj.transform.localPosition = _tutorialBtn[3].transform.localPosition;
							ColliderOnOff(1, 3);
							ObjShowManage(false, true, true);
							tutorialInit = true;
							// This step works with the second oven slot, index 1, not slot 0 as in
							// type 0.
							ovenItem = GameData.Instance._kitchenMN._ovenSpace[1].GetComponent<EmptyOvenMN>()._ovenItem;
						} else if(tutorialInit == true) {
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishOn) {
								_currentTutorialProgress = 15;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 15:
						if(!tutorialInit) {
							ColliderOnOff(1, 1000);
							ObjShowManage(false, true, false);
							tutorialInit = true;
							Time.timeScale = 1f;
							_tutorialTimerLimit = GameData.Instance._kitchenMN._tempRareTimer[1] + 1f; _tutorialTimer = 0f;
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								_currentTutorialProgress = 16;
								tutorialInit = false;
								_btnClick = true;
								Time.timeScale = 0f;
								_tutorialTimer = 0f;
							}
						}

						break;
					case 16:
						if(!tutorialInit) {
							// Reuses type 0's text key, with button 36 as the target.
							_mentLabel.text = Localization.Get("TUTO_STEP0_TYPE4_MENT0");

							_pointObj.transform.localPosition = _tutorialBtn[36].transform.localPosition;
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 36);
							Time.timeScale = 0f;	
							ovenItem = GameData.Instance._kitchenMN._ovenSpace[1].GetComponent<EmptyOvenMN>()._ovenItem;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishRotate) {
								_tutorialBtn[0].enabled = true;
								_tutorialBtn[1].enabled = false;
								_tutorialBtn[36].enabled = false;
								Time.timeScale = 1f;
							}
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishGrilledBack) {
								tutorialInit = false;
								_btnClick = true;
								_currentTutorialProgress = 17;
							}	
						}
						break;
					case 17:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							Time.timeScale = 1f;
							ColliderOnOff(1, 1000);
							_tutorialTimerLimit = GameData.Instance._kitchenMN._tempRareTimer[1] + 1f;
							_tutorialTimer = 0f;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								tutorialInit = false;
								_currentTutorialProgress = 18;
								Time.timeScale = 0f;
								_tutorialTimer = 0f;
								_btnClick = true;
								GameData.Instance._managerMN.CountNeedFish();
							}
						}

						break;
					case 18:
						if(!tutorialInit) {
							_pointObj.transform.localPosition = _tutorialBtn[36].transform.localPosition;
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 36);
							_tutorialTimer = 0f;
							_tutorialTimerLimit = 4f;
							tutorialInit = true;
							Time.timeScale = 0f;
							ovenItem = GameData.Instance._kitchenMN._ovenSpace[1].GetComponent<EmptyOvenMN>()._ovenItem;
							
						} else if(tutorialInit == true) {
							// Advances straight to case 19 without setting _btnClick. Case 19 then
							// runs a 2-second timed phase.
							if(ovenItem._ovenState == OvenItmeMN.OvenState.fishFin) {
								ColliderOnOff(1, 1000);
								tutorialInit = false;
								_currentTutorialProgress = 19;
								Time.timeScale = 1f;
							}
						}
						break;
					case 19:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							ColliderOnOff(1, 1000);
							Time.timeScale = 1f;
							tutorialInit = true;
							_tutorialTimer = 0f;
							_tutorialTimerLimit = 2f;
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								tutorialInit = false;
								_btnClick = true;
								_currentTutorialProgress = 20;
							}
						}

						break;
					case 20:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE4_MENT0");
							tutorialInit = true;
						}
						break;
					case 21:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE4_MENT1");
							tutorialInit = true;
							// Clients are reset only when an OrderObj is present, and then the
							// whole order list is cleared.
							for(int a=0; a<GameData.Instance._orderMN._currentOrderList.Count; a++) {
								if(GameData.Instance._orderMN._currentOrderList[a].GetComponent<OrderObj>() != null) {
									OrderObj oo = GameData.Instance._orderMN._currentOrderList[a].GetComponent<OrderObj>();
									oo.ResetClient();
								}
							}
							GameData.Instance._orderMN._currentOrderList.Clear();
						}
						break;
					case 22:
						if(!tutorialInit) {
							GameData.Instance._uiMN.CloseAllPopup();
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE5_MENT0");
							tutorialInit = true;

						}
						break;
					case 23:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE5_MENT1");
							tutorialInit = true;
						}
						break;
					case 24:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE5_MENT2");
							tutorialInit = true;
						}
						break;
					case 25:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE5_MENT3");
							GameData.Instance._gm.GoldGet(10000, true);
							tutorialInit = true;
						}
						break;
					case 26:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 25);
							_pointObj.transform.localPosition = _tutorialBtn[25].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[0].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 27;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 27:
						if(!tutorialInit) {
							ColliderOnOff(1, 26);
							_pointObj.transform.localPosition = _tutorialBtn[26].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(GameData.Instance._kitchenMN.currentSelectOvenItem == 3) {
								_currentTutorialProgress = 28;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 28:
						if(!tutorialInit) {
							ColliderOnOff(1, 24);
							_pointObj.transform.localPosition = _tutorialBtn[24].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {

							// Cases 28 and 29 both advance on the panel at _tweenPos[0] leaving
							// the origin; they differ in which button is enabled and targeted.
							if(_uiMN._tweenPos[0].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 29;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 29:
						if(!tutorialInit) {
							ColliderOnOff(1, 28);
							_pointObj.transform.localPosition = _tutorialBtn[28].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {

							if(_uiMN._tweenPos[0].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 30;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 30:
						
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE5_MENT4");
							tutorialInit = true;
						}
						break;
					case 31:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 28);
							_pointObj.transform.localPosition = _tutorialBtn[28].transform.localPosition;
							Time.timeScale = 1f;
							_tutorialTimer = 0f;
							// Time runs for 5 scaled seconds while the pointer stays on button 28,
							// then the game pauses.
							_tutorialTimerLimit = 5f;
							tutorialInit = true;
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								_tutorialTimer = 0f;
								Time.timeScale = 0f;
								_currentTutorialProgress = 32;
								tutorialInit = false;
								_btnClick = true;
							}
						}
						break;
					case 32:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE6_MENT0");
							tutorialInit = true;
						}
						break;
					case 33:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 19);
							_pointObj.transform.localPosition = _tutorialBtn[19].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[2].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 34;
								tutorialInit = false;
								_btnClick = true;
							}							
						}
						break;
					case 34:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE6_MENT1");
							tutorialInit = true;
						}
						break;
					case 35:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE6_MENT2");
							tutorialInit = true;
						}
						break;
					case 36:
						if(!tutorialInit){
							GameData.Instance._uiMN.CloseAllPopup();
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE7_MENT0");
							tutorialInit = true;
						}
						break;
					case 37:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP3_TYPE7_MENT1");
							tutorialInit = true;
						}
						break;
					case 38:
						if(!tutorialInit) {
							// Reward for step index 3; case 39 then returns to the list.
							TutorialReward(3);
							tutorialInit = true;
						}
						break;
					case 39:
						if(!tutorialInit) {
							
							_uiMN.ListOrder(_tutorialGroup, 1, true);
							SetTutorailList();
						}
						break;

				}
				break;
			case 4:
				switch(_currentTutorialProgress) {
					case 0:
						if(!tutorialInit) {
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP4_TYPE0_MENT0");
							tutorialInit = true;
							_nextBtn.functionName = "NextTutorialProgress";
						}
						break;
					case 1:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP4_TYPE0_MENT1");
							tutorialInit = true;
						}
						break;
					case 2:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 29);
							_pointObj.transform.localPosition = _tutorialBtn[29].transform.localPosition;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[13].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 3;
								tutorialInit = false;
								_btnClick = true;
							}							
						}	
						break;
					case 3:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							ColliderOnOff(0, 1000);
							Time.timeScale = 0f;
							_mentLabel.text = Localization.Get("TUTO_STEP4_TYPE1_MENT0");
							tutorialInit = true;
						}
						break;
					case 4:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP4_TYPE1_MENT1");
							tutorialInit = true;
						}
						break;
					case 5:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP4_TYPE2_MENT1");
							tutorialInit = true;
						}
						break;
					case 6:
						if(!tutorialInit) {
							// Open popups are closed before the reward text appears.
							_uiMN.CloseAllPopup();
							TutorialReward(4);
							tutorialInit = true;
						}
						break;
					case 7:
						if(!tutorialInit) {
							
							_uiMN.ListOrder(_tutorialGroup, 1, true);
							SetTutorailList();
						}
						break;

				}
				break;
			case 5:
				switch(_currentTutorialProgress) {
					case 0:
						if(!tutorialInit) {
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							// The label keys in this type use the prefix TUTO_STEP6, although it
							// is type 5.
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT0");
							tutorialInit = true;
							_nextBtn.functionName = "NextTutorialProgress";
						}
						break;
					case 1:
						if(!tutorialInit){
						
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT1");
							tutorialInit = true;
						}
						break;
					case 2:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT2");
							tutorialInit = true;
						}
						break;
					case 3:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT3");
							tutorialInit = true;
						}
						break;
					case 4:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT4");
							tutorialInit = true;
						}
						break;
					case 5:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT5");
							tutorialInit = true;
						}
						break;
					case 6:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT6");
							tutorialInit = true;
						}
						break;
					case 7:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT7");
							tutorialInit = true;
						}
						break;
					case 8:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							ColliderOnOff(1, 1000);
							Time.timeScale = 1f;
							GameData.Instance._gameLoadingState = 4;
							GameData.Instance._currentClientComeDelay = 1000000f;
							_tutorialTimer = 0f;
							_tutorialTimerLimit = 1f;
							tutorialInit = true;
							// Drains gold to zero. Gold is set to 10000 and 3000 is taken at once,
							// leaving 7000. Each scaled second takes 3000 more: 4000, 1000, then
							// -2000. At that point gold <= 0 and the case moves on to 9.
							GameData.Instance._playerData.gold = 10000;
							GameData.Instance._gm.GoldGet(-3000, true);
						} else if(tutorialInit == true) {
							_tutorialTimer += Time.deltaTime;
							if(_tutorialTimer > _tutorialTimerLimit) {
								GameData.Instance._gm.GoldGet(-3000, true);
								
								if(GameData.Instance._playerData.gold <= 0) {
									_currentTutorialProgress = 9;
									tutorialInit = false;
									_btnClick = true;
								}
								_tutorialTimer = 0f;
							}
						}
						break;
					case 9:
						if(!tutorialInit) {
							ObjShowManage(false, true, false);
							ColliderOnOff(1, 1000);
							Time.timeScale = 1f;
							GameData.Instance._gameLoadingState = 4;
							banckurupcyChk = true;
							tutorialInit = true;
							
						} else if(tutorialInit == true) {
							// The first time the panel at _tweenPos[20] is active, the pointer is
							// placed on button 37 and only buttons 1 and 37 are enabled.
							if(_uiMN._tweenPos[20].gameObject.activeInHierarchy && banckurupcyChk) {
								_pointObj.SetActive(true);
								ColliderOnOff(1, 37);
								_pointObj.transform.localPosition = _tutorialBtn[37].transform.localPosition;
								banckurupcyChk = false;
							}
							
							if(_uiMN._tweenPos[14].transform.localPosition == new Vector3(0f, 0f, 0f)) {
								// Jumps from 9 straight to 12; this type has no cases 10 and 11.
								_currentTutorialProgress = 12;
								tutorialInit = false;
								_btnClick = true;
							}						
						}
						break;
					case 12:
						if(!tutorialInit) {
							// TimerSound(false) is called in setup and again every frame while the
							// case waits.
							GameData.Instance._soundMN.TimerSound(false);
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT9");
							tutorialInit = true;
						} else if(tutorialInit == true) {
							GameData.Instance._soundMN.TimerSound(false);
						}
						break;
					case 13:
						if(!tutorialInit) {
							
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT10");
							tutorialInit = true;
						}
						break;
					case 14:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT11");
							tutorialInit = true;
						}
						break;
					case 15:
						if(!tutorialInit) {
							ObjShowManage(false, true, true);
							ColliderOnOff(1, 33);
							_pointObj.transform.localPosition = _tutorialBtn[33].transform.localPosition;
							// Cleared after ObjShowManage so no text shows during this action
							// phase.
							_mentLabel.text = string.Empty;
							tutorialInit = true;

						} else if(tutorialInit == true) {
							if(_uiMN._tweenPos[14].transform.localPosition != new Vector3(0f, 0f, 0f)) {
								_currentTutorialProgress = 16;
								tutorialInit = false;
								_btnClick = true;
								Time.timeScale = 0f;
							}							
						}	
						break;
					case 16:
						if(!tutorialInit){
							ObjShowManage(true, false, false);
							Time.timeScale = 0f;
							ColliderOnOff(0, 1000);
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT12");
							tutorialInit = true;
						}
						break;
					case 17:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT13");
							tutorialInit = true;
						}
						break;
					case 18:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT14");
							tutorialInit = true;
						}
						break;
					case 19:
						if(!tutorialInit){
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT15");
							tutorialInit = true;
						}
						break;
					case 20:
						if(!tutorialInit) {
							// This type shows its reward before a last text (case 21) and the
							// return to the list (case 22).
							TutorialReward(5);
							tutorialInit = true;
						}
						break;
					case 21:
						if(!tutorialInit) {
							_mentLabel.text = Localization.Get("TUTO_STEP6_TYPE0_MENT16");
							tutorialInit = true;
						}
						break;
					case 22:
						if(!tutorialInit){
							
							_uiMN.ListOrder(_tutorialGroup, 1, true);
							SetTutorailList();
						}
						break;

				}
				break;
			}
		}
		
	
	}

	/// <summary>
	/// Opens the step list directly and returns to its state, the same calls the typed cases make
	/// when they end.
	/// </summary>
	public void StartDeepTutorial() {
		_uiMN.ListOrder(_tutorialGroup, 1, true);
		SetTutorailList();
	}


	
	/// <summary>
	/// Skips the current part. It resets the ovens that the current type uses, sends away all
	/// clients and closes popups. Skipping the explanation sequence only switches to group 3.
	/// Skipping a typed step instead advances the saved step without a reward or completion counter
	/// and returns to the list. In both cases progress is reset and the game is paused.
	/// </summary>
	public void SkipTutorial(){
		tutorialInit = false;
		switch(_currentTutorialType) {
			case 0:
				GameData.Instance._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN> ()._ovenItem.ResetOvenItem(true);
				break;
			case 1:
				GameData.Instance._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN> ()._ovenItem.ResetOvenItem(true);
				break;
			case 2:
				break;
			case 3:
				
				// Oven slots 3 and 4 are reset only when their _typeOven is above zero, and
				// DelteItemDone is called on them as well.
				if(GameData.Instance._kitchenMN._ovenSpace[3].GetComponent<EmptyOvenMN>()._typeOven > 0) {
					GameData.Instance._kitchenMN._ovenSpace[3].GetComponent<EmptyOvenMN>()._ovenItem.ResetOvenItem(true);
					GameData.Instance._kitchenMN._ovenSpace[3].GetComponent<EmptyOvenMN>().DelteItemDone();
				}
				if(GameData.Instance._kitchenMN._ovenSpace[4].GetComponent<EmptyOvenMN>()._typeOven > 0) {
					GameData.Instance._kitchenMN._ovenSpace[4].GetComponent<EmptyOvenMN>()._ovenItem.ResetOvenItem(true);
					GameData.Instance._kitchenMN._ovenSpace[4].GetComponent<EmptyOvenMN>().DelteItemDone();
				}
				break;
			case 4:
				
				break;
			case 5:
				
				break;
		}

		// Each client is reset before the list is cleared, so no order object stays in the scene.
		if(GameData.Instance._orderMN._currentOrderList.Count > 0) {
			for(int i=0; i<GameData.Instance._orderMN._currentOrderList.Count; i++) {
				GameData.Instance._orderMN._currentOrderList[i].GetComponent<OrderObj>().ResetClient();
			}
			GameData.Instance._orderMN._currentOrderList.Clear();
		}
		
		_uiMN.CloseAllPopup();
		if(tutorialExplainInit) {
			_uiMN.ListOrder(_tutorialGroup, 3, true);
			tutorialExplainInit = false;
		} else {
			_uiMN.ListOrder(_tutorialGroup, 1, true);
			// Only the saved step moves forward here. _currentTutorialType keeps its value until
			// NextTutorialStep reloads it.
			GameData.Instance._playerData.tutorialStep++;
			GameData.Instance._playerData.tutorialProgress = 0;
			GameData.Instance._gameLoadingState = 0;
			SetTutorailList();
		}		

		

		_currentTutorialProgress = 0;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Asks for confirmation. The notice popup calls TutorialStartDone on this GameObject by name
	/// when confirmed.
	/// </summary>
	public void TutorialStart() {
        string str = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("TUTO_PROGRESS_CHK"));
		GameData.Instance._uiMN.NoticePopupOpen(1, str, gameObject, "TutorialStartDone", 0);
	}


	/// <summary>
	/// Enters tutorial mode. It hides a blessing tween, zeroes _tutorialDia, closes popups, resets
	/// events, saves, and reloads data in a coroutine.
	/// </summary>
	public void TutorialStartDone() {
		
		GameData.Instance._godBlessMN._godBlessTween [1].gameObject.SetActive (false);
		GameData.Instance._tutorialDia = 0;
		GameData.Instance._isNowTutorial  = true; //튜토리얼이 실행된다
		GameData.Instance._uiMN.CloseAllPopup(); //팝업을 종료한다
		GameData.Instance._uiMN.CloseAllNoticePopup(); //팝업을 종료한다
		GameData.Instance._gm.ResetAllEvent(); //모든 이벤트를 초기화 한다.
		GameData.Instance.SaveData();
		StartCoroutine(LoadOtherData()); //다른 정보들을 불러온다.
	}

	/// <summary>
	/// Shows the microDust value with one decimal (format N1), runs the bankruptcy reset, saves
	/// with SaveDataTuto, then grants 20000 gold and closes popups. The gold comes after the save,
	/// so the grant is not part of that saved state.
	/// </summary>
	public void InitTutorialData() {
		_uiMN._labelList [6].text = GameData.Instance._playerData.microDust.ToString ("N1");
		GameData.Instance._taxMN.Bankurupcy ();
		GameData.Instance.SaveDataTuto ();
		GameData.Instance._gm.GoldGet (20000, true);

		_uiMN.CloseAllPopup ();
	}

	/// <summary>
	/// Asks for confirmation. The notice popup calls EndTutorialDone on this GameObject by name
	/// when confirmed.
	/// </summary>
	public void EndTutorial() {
        string str = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("TUTO_END_CHK"));
		_uiMN.NoticePopupOpen(1, str, gameObject, "EndTutorialDone", 0);
	}


	/// <summary>
	/// Leaves tutorial mode. It pauses, stops customers, removes clients, carries up to 6 of the
	/// diamonds earned into _tutorialDia, zeroes the tutorial diamond balance, restores the scene,
	/// closes popups, saves and reloads.
	/// </summary>
	public void EndTutorialDone() {
		_tutorialBoxEntire.enabled = false;

		Time.timeScale = 0f;
		GameData.Instance._gameLoadingState = 0;
		if(GameData.Instance._orderMN._currentOrderList.Count > 0) {
		
			for(int i=0; i<GameData.Instance._orderMN._currentOrderList.Count; i++) {
				GameData.Instance._orderMN._currentOrderList[i].GetComponent<OrderObj> ().ResetClient ();
			}
			GameData.Instance._orderMN._currentOrderList.Clear ();
		}
		// The cast truncates and the value is capped at 6: 9 diamonds become 6, 4 stay 4.
		GameData.Instance._tutorialDia = (int)GameData.Instance._playerData.diamond;
		if(GameData.Instance._tutorialDia > 6){
			GameData.Instance._tutorialDia = 6;
		}
		//튜토리얼 관련 여러가지 값들을 초기화 시킨다.
		GameData.Instance._playerData.diamond = 0;


		GameData.Instance._isNowTutorial  = false; //튜토리얼이 종료된다
		GameData.Instance._taxMN.RestoreScene ();

		_uiMN.CloseAllPopup (); //팝업을 종료한다
		GameData.Instance._uiMN.CloseAllNoticePopup (); //팝업을 종료한다
		GameData.Instance.SaveDataTuto ();
		StartCoroutine (LoadOtherData ()); //다른 정보들을 불러온다.
	}

	/// <summary>
	/// Reloads game data behind a loading indicator. The realtime wait is needed because the time
	/// scale is 0 here, and a scaled WaitForSeconds would never finish.
	/// </summary>
	IEnumerator LoadOtherData() {
		yield return new WaitForSecondsRealtime (0.1f);
		Time.timeScale = 0f;
		
		GameData.Instance._loadingDelay.LoadingOnOff(true);
		// Waits for the whole LoadData coroutine before checking the blessing timer and hiding the
		// loading indicator.
		yield return StartCoroutine(GameData.Instance._gm.LoadData()); //다른 정보들을 불러온다.
		// Restarts the first blessing tween only when the timer object's x is exactly -338.
		if(GameData.Instance._godBlessMN._godBlessTimerObj.transform.localPosition.x == -338f){
			GameData.Instance._godBlessMN._godBlessTween[0].TweeneStart(GameData.Instance._godBlessMN._godBlessTimerObj,false);						

		}
		GameData.Instance._loadingDelay.LoadingOnOff(false);
	}

	//튜토리얼에서 모닥불을 첫번째 요리 선택하는 함수
	public void ModakFirstSelect() {
		// Time resumes only during progress 15, before the oven click is forwarded to oven slot 0.
		if(_currentTutorialProgress == 15) {
			Time.timeScale = 1f;
		}
		GameData.Instance._kitchenMN._ovenSpace[0].GetComponent<EmptyOvenMN>()._ovenItem.OvenClick();
	}

	//튜토리얼에서 생선구이 요리를 선택하는 함수
	public void FishSelect() {
		
		(GameData.Instance._collectionMN._recipeObj[0]).GetComponent<RecepiObj>().PurchaseAndGrilled();
	}
	
	/// <summary>
	/// Finishes a step. It logs "tutorial" plus step + 1 (step 0 gives "tutorial1"), switches to a
	/// talking phase, and shows either a repeat message or the reward message. Only on the first
	/// completion does it advance the saved step, increment the step's counter and grant one
	/// diamond.
	/// </summary>
	public void TutorialReward(int step) {

		GameData.Instance._firebaseMN.LogEvent ("tutorial" + (step + 1), "");
		ObjShowManage(true, false, false);
		Time.timeScale = 0f;
		ColliderOnOff(0,1000);

		
		// A counter above zero means the reward was already given, so only the message with the
		// step number is shown.
		if(GameData.Instance._playerData._tutorialChk[step] > 0) {
			_mentLabel.text = GameData.Instance._localizationBuilder.SentenceBuild (Localization.Get("UI_TITLE_327"), (step + 1).ToString());
		} else {
            // The message shows the step number and _rewardDia[step], while the grant below is
            // DiaGet(1).
            _mentLabel.text = lb.SentenceBuild(Localization.Get("TUTO_REWARD_MENT"), (step + 1).ToString(), _rewardDia[step].ToString());
            GameData.Instance._playerData.tutorialStep = step + 1;
			GameData.Instance._playerData._tutorialChk[step] +=1;
			Debug.Log ("튜토리얼 단계완료했을때 튜토리얼 상태 " + GameData.Instance._isNowTutorial);
			GameData.Instance._gm.DiaGet(1);
		}

	}

	/// <summary>
	/// Sets up a phase's overlays: the character animation, the dimming background and the pointer.
	/// A true blockBg also clears the deep tutorial label.
	/// </summary>
	public void ObjShowManage(bool god, bool blockBg, bool point) {
		_spriteAnim.gameObject.SetActive(god);
		TweenAlphaSingle(_blockBgAlpha, blockBg);
		if(blockBg) {
			_mentLabel.text = string.Empty;
		}
		_pointObj.SetActive(point);
	}

	/// <summary>
	/// Hides button 0 unless order0 is 0, then enables only the buttons whose index equals order0
	/// or order1. ColliderOnOff(1, 2) hides button 0 and enables buttons 1 and 2. ColliderOnOff(0,
	/// 1000) leaves only button 0. ColliderOnOff(1000, 1000) disables every button and hides button
	/// 0.
	/// </summary>
	public void ColliderOnOff(int order0, int order1 = 1000) {
		
		if(order0 != 0) {
			_tutorialBtn[0].gameObject.SetActive(false);
		} else {
			_tutorialBtn[0].gameObject.SetActive(true);
		}
		
		for(int i=0; i<_tutorialBtn.Count; i++) {
			if(i == order0 || i == order1) {
				_tutorialBtn[i].enabled = true;
			} else {
				_tutorialBtn[i].enabled = false;
			}
		}
	}


	/// <summary>
	/// Fades the given background. True always restarts a fade from 0.7058824 down to 0.05. False
	/// fades back up only when the sprite's alpha is below 0.1, so a background that is already
	/// visible is not restarted.
	/// </summary>
	public void TweenAlphaSingle(TweenAlpha _tweenlist, bool direction = true) {
		TweenAlpha _tw = _tweenlist;
		if(direction) {
			_tw.from = 0.7058824f;
			_tw.to = 0.05f;
			_tw.ResetToBeginning();
			_tw.PlayForward();
			_tw.enabled = true;
		} else {
			if(_tw.GetComponent<UISprite>().alpha < 0.1f) {
				_tw.from = 0.05f;
				_tw.to = 0.7058824f;
				_tw.ResetToBeginning();
				_tw.PlayForward();
				_tw.enabled = true;
			}
			
		}
	}

	/// <summary>
	/// Starts the step stored in the save data. Steps below 6 show the skip button and group 0,
	/// reset progress and tutorialInit, and call the bankruptcy reset. Any higher value only shows
	/// the step list.
	/// </summary>
	public void NextTutorialStep() {
		
		_currentTutorialType = GameData.Instance._playerData.tutorialStep;
		if(_currentTutorialType < 6) { //6이 목표 목록의 수
			_skipBtn.SetActive(true);
			_uiMN.ListOrder(_tutorialGroup, 0, true);
			_currentTutorialProgress = 0;
			tutorialInit = false;
			GameData.Instance._taxMN.Bankurupcy();	//튜토리얼 초기화
		} else {
			_uiMN.ListOrder(_tutorialGroup, 1, true);
			_skipBtn.SetActive(false);
			
		}
	}

	/// <summary>
	/// Each TutorialStep_N method stores step N with progress 0 and then calls NextTutorialStep.
	/// Steps 0 to 5 are all below the limit of 6 there.
	/// </summary>
	public void TutorialStep_0() {
		
		GameData.Instance._playerData.tutorialStep = 0;
		GameData.Instance._playerData.tutorialProgress = 0;
		NextTutorialStep();
	}

	public void TutorialStep_1() {
		
		GameData.Instance._playerData.tutorialStep = 1;
		GameData.Instance._playerData.tutorialProgress= 0;
		NextTutorialStep();
	}

	public void TutorialStep_2() {
		
		GameData.Instance._playerData.tutorialStep = 2;
		GameData.Instance._playerData.tutorialProgress = 0;
		NextTutorialStep();
	}

	public void TutorialStep_3() {
		
		GameData.Instance._playerData.tutorialStep = 3;
		GameData.Instance._playerData.tutorialProgress = 0;
		NextTutorialStep();
	}

	public void TutorialStep_4() {
		
		GameData.Instance._playerData.tutorialStep = 4;
		GameData.Instance._playerData.tutorialProgress = 0;
		NextTutorialStep();
	}

	/// <summary>
	/// Step 5 is the highest value that passes the check in NextTutorialStep.
	/// </summary>
	public void TutorialStep_5() {
		
		GameData.Instance._playerData.tutorialStep = 5;
		GameData.Instance._playerData.tutorialProgress = 0;
		NextTutorialStep();
	}



	/// <summary>
	/// Unless locked by the debounce, clears tutorialInit so the new case runs its setup on the
	/// next Update, moves to the next progress number, and locks the button until Update's unscaled
	/// timer releases it.
	/// </summary>
	public void NextTutorialProgress() {
		if(_btnClick) { return; }
		tutorialInit = false;
		//튜토리얼의 다음 단계로 넘어감. 조건에따라 Btnclick에서는 막음
		_currentTutorialProgress++;
		_btnClick = true;
	}

}
