/*
 * Drives the game-scene UI. On Awake it registers itself in the GameData singleton, and other
 * managers then call its methods to open, switch and close popups, fill labels and play NGUI
 * tweens. Most popups are entries of _tweenPos that slide in from an offset derived from their
 * index, through PopupChange and TweenPos. Groups of sibling objects where one is shown at a time
 * are toggled through ListOrder. Opening a popup usually sets _popupState or _noticePopupState and
 * sets Time.timeScale to 0. The close methods set the scale back to 1 only when both flags are
 * clear and their extra tutorial or loading checks pass, so labels, flags and list indices set
 * here are shared state across every popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIMN : MonoBehaviour {

	
	public GameObject _noticePopupGroup;						// 일반 공지 팝업

	public GameObject _toastPopup;								// 토스트 메시지 출력
	public GameObject _popupToastPopup;							// 팝업 토스트 메시지 출력

	public List<UILabel> _allUILabel = new List<UILabel> ();	//모든 UI 텍스트 관리

	public List<GameObject> _marketSwitchBtn = new List<GameObject>();
	
	/// <summary>
	/// Shown one at a time by NoticePopupOpen: entry 0 goes with _popUpBtn[0] and entry 1 with
	/// _popUpBtn[1]. CloseAllNoticePopup passes 100, which matches no index, so every entry is
	/// switched off.
	/// </summary>
	public List<GameObject> _noticePopupObjList = new List<GameObject>();		// 일반 팝업(공지팝업) 콜라이더 관리
	
	public List<GameObject> _noticePopupTypeIcon = new List<GameObject>();		// 일반 팝업(공지팝업) 우측 상단 아이콘들 관리 상점판매, 채집물 판매, 요리 판매, 분식점 개점, 하루 요리 제한...

	/// <summary>
	/// Parallel to _bottomAdsPopupPos_Standard: entry i of this list is moved relative to the
	/// stored y value at the same index, so both lists need matching order and length.
	/// </summary>
	public List<Transform> _bottomAdsPopupPos = new List<Transform>();			// 배너광고 광고 유무에 따른 팝업창 위치 변환
	public List<float> _bottomAdsPopupPos_Standard = new List<float>();			// 배너광고 광고 유무에 따른 팝업창 위치변환, 기존 위치 저장
	
	/// <summary>
	/// Addressed only by fixed indices throughout this class, for example 43 for the plain toast
	/// and 65 for the popup toast. Reordering entries in the inspector sends text to the wrong
	/// label.
	/// </summary>
	public List<UILabel> _labelList = new List<UILabel>();						// 일반적 텍스트
	public List<UILabel> _taxLabelList = new List<UILabel>();					// 세금지도
	
	/// <summary>
	/// NGUI UIButtonMessage components whose target and functionName NoticePopupOpen rewrites each
	/// time, so the same button can call a different method on each notice.
	/// </summary>
	public List<UIButtonMessage> _popUpBtn = new List<UIButtonMessage>();		// 일반 팝업창 예 아니오 버튼 함수 변경
	
	public GameObject _dragObj;										// 물고기 잡기 UI

	public BoxCollider _entireCollider;										// 켜지면 터치 불가

	public GameObject _restoreObj;

	public List<GameObject> _collectionGroup = new List<GameObject>();	// 채집물 아이콘 관리

	public List<GameObject> _ovenTypeIconGroup = new List<GameObject>();	// 화구 타입 아이콘 관리

	public GameObject _nowLoadingObj;										// 화면 터치 불가 "Now Loading" 텍스트 컨트롤

	/// <summary>
	/// Each index is one popup. TweenPos computes the off-screen start point from the index itself,
	/// so moving a popup to another index also changes where it slides from. CloseAllPopup skips
	/// the slide-out for index 4 only.
	/// </summary>
	public List<TweenPosition> _tweenPos = new List<TweenPosition>();		// 트윈 포지션들 관리

	public List<TweenPosition> _marketSwitch = new List<TweenPosition>();		//팝업창 안 상점 교체 (외국어)
	public List<TweenPosition> _staffMarketSwitch = new List<TweenPosition>();	//팝업창 안 상점 교체 스태프 (외국어)


	public List<TweenPosition> _bankSwitch = new List<TweenPosition>();			//팝업창 안 은행 교체
	public List<TweenAlpha> _uiTweenAlpha = new List<TweenAlpha> ();			// 걍 시간동안 fade out UI

	public List<TweenAlpha> _bgTweenAlpha = new List<TweenAlpha> ();			// 배경의 fade out UI
	public List<TweenScale> _valueChangeTween = new List<TweenScale>();		// 패스트 푸드 컨셉 값 변화

	public List<GameObject> _staffBottmTapBtn = new List<GameObject>();		// 스태프 정보 버튼
	
	public List<GameObject> _taxBtnGroup = new List<GameObject>();				// 세금 지도 버튼 오브젝트
	public List<GameObject> _staffNullIcon = new List<GameObject>();				// 스태프 정보 버튼

	public List<GameObject> _bankurupcyPopup = new List<GameObject>();				// 다시 개점 팝업


	public List<GameObject> _staffInfoBtn_grilledLisPopup = new List<GameObject>();
	public List<GameObject> _staffGrade_grilledLiestPopup = new List<GameObject>();
	public List<GameObject> _staffSkill_grilledListPopup = new List<GameObject>();
	public UILabel _staffSkillValue_grilledlistPopup;
	public SpriteAnim _ovenSpriteAnim_grilledListPopup;

	public List<GameObject> _remainClientCount = new List<GameObject>();		// 남은 손님 카운트 출력

	public List<GameObject> _mentAnswerEventTypeGroup = new List<GameObject>();	// 채용 간편지원 / 일반 지원
	public List<GameObject> _mentAnswerTypeGroup = new List<GameObject>();		// 채용 메세지 2가지 중 어떤걸로 출력할 것인가

	public List<GameObject> _staffGotChaGrade = new List<GameObject>();


	public List<Transform> _resultObjPoint = new List<Transform>();		// 채용 결과 옵젝 생성되는 위치
	public Transform _resultObjParent;
	
	/// <summary>
	/// Together with _popupState, this is checked before any close method sets Time.timeScale back
	/// to 1; if either flag is still true the game stays paused.
	/// </summary>
	public bool _noticePopupState;								// 팝업창 존재유무에 따른 타임스케일 컨트롤
	public bool _popupState;


	public GameObject _titleNameResultPopup;					// 마을 이름결정하고 생겨나는 팝업

	
	public SpriteAnim _findFish;								// 수중 발견 물고기
	public SpriteAnim _specialGuestFirst;
	public SpriteAnim _animTexutre;
	public TweenAlpha _findfishResult;							// 수중에서 물고기 찾았을 때
	
	public GameObject _pauseObj_FishList;						// 조리법 팝업 닫을 때 다른 키면 다다닥하고 닫혀버림

	public GameObject _staffPosIcon;							// 시나리오 도중 나오는 아이콘 ( 직원 위치로 가십시오. )

	public GameObject _nowGrilledBlock;							// 조리상태 띄워주는 팝업창을 막는 콜라이더

	public GameObject _feverPopup;

	public SpriteAnim _mentStaff;								// 조리실 채용시 스태프 스프라이트

	public SpriteAnim _specialGuest;
	public UILabel _specialGuestName;
	public UILabel _specialGuestTrust;
	public UILabel _specialGuestMent;
	public UILabel _specialGuestEffect;

	public List<GameObject> _emotionAnim = new List<GameObject>();

	public GameObject _specialGuestExplainPopup;

	public List<GameObject> _explainObj = new List<GameObject>();

	public UILabel _specialGuestExplainLabel;

	/// <summary>
	/// Step counter for SpecialGuestExplain, advanced only by SpecialGuestBtn. Steps 0 to 8 have
	/// actions; any larger value does nothing.
	/// </summary>
	public int specialGuestExplainCount;

	public List<GameObject> _specialGuestNextBtn = new List<GameObject>();

	public List<UILabel> _specialGuestInfo = new List<UILabel>();

	public GameObject _couponPopup;

	public GameObject _languagePopup;

	public List<GameObject> _languageSelectList = new List<GameObject>();
	public GameObject _languageChangeBtn;
	public UIGrid _optionIconGroup;

	/// <summary>
	/// Holds the last index passed to LanguageSelect and is used to pick the language name from its
	/// array.
	/// </summary>
	private int _languageNumber;

	public GameObject _socialCloudObj;
	public GameObject _socialCloudNew;


	//fish grilled multiple infomation
	public List<UILabel> _fishTypeName = new List<UILabel>();					

	/// <summary>
	/// These six-slot lists are split into groups by order size: a one-fish order uses slot 0, two
	/// fish use slots 1 and 2, and three fish use slots 3 to 5, matching the offsets 0, 1 and 3
	/// used in OpenSpecialGuestPopup.
	/// </summary>
	public List<UILabel> _fishGrillState_Front = new List<UILabel>();			
	public List<UILabel> _fishGrillState_Back = new List<UILabel>();			//굽기 텍스트
	
	public List<SpriteAnim> _fishSprite_Front = new List<SpriteAnim>();			
	public List<SpriteAnim> _fishSprite_Back = new List<SpriteAnim>();			//물고기 모습,상태에 따라 텍스쳐 입혀짐
	
	/// <summary>
	/// One child per order size. OpenSpecialGuestPopup shows entry count minus 1, so an order of
	/// three fish shows entry 2.
	/// </summary>
	public List<GameObject> _fishListSet = new List<GameObject>();				//물고기 갯수별 구분

	//tiwan
	public List<GameObject> _tiwanObj = new List<GameObject>();								//타이완 클라우드 유무

	/// <summary>
	/// Other scripts reach this UI only through GameData.Instance._uiMN. Unity runs Awake before
	/// any Start, so code in Start or later finds the reference already set.
	/// </summary>
	void Awake () {
		GameData.Instance._uiMN = this;			
			
	}

	/// <summary>
	/// Uses _popupToastPopup and label 65, while ToastPopup uses _toastPopup and label 43. The two
	/// toasts can therefore run at the same time without overwriting each other's text.
	/// </summary>
	public void PopupToast (string title) {		// 토스트 팝업
		GameData.Instance._soundMN.ClickSOund(2);
		ShowValueChangeTweenPosAndAlpha (_popupToastPopup);
		
		_labelList[65].text = title;
	}

	public void ToastPopup (string title) {		// 토스트 팝업

		GameData.Instance._soundMN.ClickSOund(2);
		ShowValueChangeTweenPosAndAlpha (_toastPopup);
		_labelList[43].text = title;
	}

	/// <summary>
	/// Clears the text of both toast labels but leaves their objects and tweens as they are.
	/// </summary>
	public void ResetToast () {

		_labelList[43].text = string.Empty;	
		_labelList[65].text = string.Empty;
	}
	
	/// <summary>
	/// Restarts scale tween order from its first frame so repeated value changes replay the pulse,
	/// even if the previous run has not finished.
	/// </summary>
	public void ValueChangeTween (int order) {		// 현재 SS와 관련함

		_valueChangeTween[order].ResetToBeginning ();
		_valueChangeTween[order].PlayForward();
		_valueChangeTween[order].enabled = true;

		return;
	}

	/// <summary>
	/// Moves every registered popup transform relative to its saved base y. True lifts it by 100
	/// units (a base of -300 becomes -200) and false restores the base; x is kept and z is forced
	/// to 0. Null entries are skipped, but the standard list must still hold a value at the same
	/// index.
	/// </summary>
	public void BannerPopupUpDown (bool direction) {

		for (int i = 0; i < _bottomAdsPopupPos.Count; i++) {
			if (_bottomAdsPopupPos[i] != null) {

				float standardPos = _bottomAdsPopupPos_Standard[i];
			
				if (direction == true) {
					_bottomAdsPopupPos[i].localPosition = new Vector3 (_bottomAdsPopupPos[i].localPosition.x, standardPos + 100, 0);
				}

				else {
					_bottomAdsPopupPos[i].localPosition = new Vector3 (_bottomAdsPopupPos[i].localPosition.x, _bottomAdsPopupPos_Standard[i], 0);
				}
			}
		}		
	}

	public void ChkNowGrilledState (bool chk) {
		_nowGrilledBlock.SetActive (chk);
	}





	// 게임 로딩 시 나타나는 UI컨트롤
	public void ReadyForLoadingUI () {
		// Sprites under fade tweens 1 and 2 are set fully transparent here so LoadingEndUISetting
		// can fade them in from 0.
		_uiTweenAlpha[1].GetComponent<UISprite>().alpha = 0;
		_uiTweenAlpha[2].GetComponent<UISprite>().alpha = 0;
		
		LoadingMN lm = GameData.Instance._loadingMN;
		
		// Loading panels 1 to 3 are parked at y -780 and panel 0 is put at the origin, so only the
		// first panel is in view when loading starts. The loading manager must hold at least four
		// panel tweens.
		for (int i = 1; i < 4; i++) {
			lm._loadingPanelTween[i].transform.localPosition = new Vector3 (0, -780, 0);
		}		
		
		lm._loadingPanelTween[0].transform.localPosition = new Vector3 (0, 0, 0);
	}

	// 게임 로딩 종료 시 나타나는 UI컨트롤
	public IEnumerator LoadingEndUISetting () {		
		// Only fade entries 1 and 2 get the shorter 0.3 second duration; the others keep their
		// inspector duration. Every entry is then faded from 0 to 1 through TweenAlpha.
		_uiTweenAlpha[1].duration = 0.3f;
		_uiTweenAlpha[2].duration = 0.3f;
		
		for (int i = 0; i < _uiTweenAlpha.Count; i++) {
			TweenAlpha (_uiTweenAlpha , i);
		}
		// A caller that yields on this coroutine waits one more second after the fades start.
		// WaitForSeconds counts scaled time, so it stays suspended while Time.timeScale is 0.
		yield return new WaitForSeconds (1f);
	}






	/// <summary>
	/// Shows the shared notice popup with a title, icon type and button callback, and pauses play.
	/// order 0 wires _popUpBtn[0] and order 1 wires _popUpBtn[1]; any other value sets the title
	/// and icon but wires no button and leaves the layouts untouched. With the defaults, pressing
	/// the button calls CloseAllNoticePopup on this object.
	/// </summary>
	public void NoticePopupOpen (int order , string title , GameObject obj = null, string functionName = "CloseAllNoticePopup" ,int type = 0) { 	// 일반적인 팝업창
		GameData.Instance._soundMN.ClickSOund(0);
		
		Time.timeScale = 0;

		_noticePopupState = true;
		_noticePopupGroup.SetActive (true);

		// Callers such as ShowSeasonAPopup pass string.Empty to mean the default. Without this
		// step the button would be sent a message with an empty method name.
		if (functionName == string.Empty) {
			functionName = "CloseAllNoticePopup";
		}

		// A null target falls back to this component's GameObject, so the default callback
		// resolves to CloseAllNoticePopup here.
		if (obj == null) {
			obj = gameObject;
		}

		_labelList[0].text = title;

		// The type picks which header icon is shown; a type with no matching entry hides every
		// icon.
		ListOrder (_noticePopupTypeIcon, type);

		switch (order) {
		case 0:
			if (obj != null) {
				_popUpBtn[0].target = obj;
				_popUpBtn[0].functionName = functionName;
			}
			else {
				_popUpBtn[0].target = gameObject;
				_popUpBtn[0].functionName = functionName;
			}
			
			ListOrder(_noticePopupObjList , 0);
			break;
		
		case 1:
			_popUpBtn[1].target = obj;
			_popUpBtn[1].functionName = functionName;
			
			ListOrder(_noticePopupObjList , 1);
			
			break;
		}
	}
	/// <summary>
	/// Clears only the notice flag. Play resumes only if no other popup is open and no tutorial is
	/// running, so closing a notice over an open popup keeps the game paused.
	/// </summary>
	public void CloseAllNoticePopup () {
		GameData.Instance._soundMN.ClickSOund(1);	
	
		_noticePopupState = false;

		if (!_popupState && !_noticePopupState && !GameData.Instance._isNowTutorial) {
			Time.timeScale = 1;
		}
		
		_noticePopupGroup.SetActive (false);
		ListOrder (_noticePopupObjList , 100);
		// After the notice closes, the bank manager is asked to readjust the bottom banner
		// placement.
		GameData.Instance._bankMN.SetBottomAds ();		// 하단 광고 조정
	}





	/// <summary>
	/// Opens the shared market popup (_tweenPos 2) on market tab 0 and selects button 0. The popup
	/// slides in before the purchase manager fills its contents.
	/// </summary>
	public void OpenPuhcasePopup () {	// 화덕 구입 팝업
		_popupState = true;
		GameData.Instance._soundMN.ClickSOund(0);

		PopupChange (_tweenPos , 2);
		PopupChange (_marketSwitch , 0);
		Time.timeScale = 0;

		ListOrder (_marketSwitchBtn , 0);

		GameData.Instance._purchaseMN.InitPurchasePopup ();
	}
	/// <summary>
	/// Same flow as OpenPuhcasePopup but on market tab 1, and it also asks the store manager to
	/// select the current store.
	/// </summary>
	public void OpenPuhcasePopup_1 () {	// 요리 구입 팝업
		_popupState = true;
		GameData.Instance._soundMN.ClickSOund(0);

		PopupChange (_tweenPos , 2);
		PopupChange (_marketSwitch , 1);
		Time.timeScale = 0;

		ListOrder (_marketSwitchBtn , 1);
		
		GameData.Instance._purchaseMN.InitPurchasePopup ();

		GameData.Instance._storeMN.SelectCurrentStore ();
	}
	

	public void OpenEmptySpacePopup () {	// 빈 화덕 팝업
		_popupState = true;
		GameData.Instance._soundMN.ClickSOund(0);
		
		PopupChange (_tweenPos , 0);
		
		Time.timeScale = 0;

		GameData.Instance._kitchenMN.Select_1 ();
	}
	
	/// <summary>
	/// Unlike most openers, this one plays no click sound; it only flags the popup, slides in entry
	/// 13 and pauses.
	/// </summary>
	public void OpenBankPopup () {	// 은행 구입 팝업
		_popupState = true;

		PopupChange (_tweenPos , 13);
		
		Time.timeScale = 0;
	}















	/// <summary>
	/// Each tab switch first lets the bank manager prepare that tab's contents, then slides in the
	/// matching _bankSwitch entry: 0 for diamonds, 1 for loans and 2 for sponsors.
	/// </summary>
	public void SwitchFinanceTap () {	// 다이아몬드 구입제 전환
		GameData.Instance._soundMN.ClickSOund(0);
		GameData.Instance._bankMN.DiaPurchaseTap ();

		PopupChange (_bankSwitch , 0);

	}

	public void SwitchLoanTap () {	// 대출 전환
		GameData.Instance._soundMN.ClickSOund(0);
		GameData.Instance._bankMN.InitLoanTap ();

		PopupChange (_bankSwitch, 1);

	}


	public void SwitchSponcerTap () {	// 후원 전환
		GameData.Instance._soundMN.ClickSOund(0);
		GameData.Instance._bankMN.InitSponcerTap ();

		PopupChange (_bankSwitch, 2);

	}











	//파산 팝업

	public void OpenBankurupcySelectPopup () {	// 파산시 게임 종료

		// Fills the select popup's texts before it slides in, so the labels are already set when
		// it appears.
		_labelList[57].text = Localization.Get("BANKURUPCY_ADSCHK");

		GameData.FameData fd = GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel];
		
		// The diamond amount is the fame level's base plus 20% of lifetime diamonds spent,
		// truncated. For example, a base of 30 with 57 spent gives 30 + (int)11.4 = 41. Gold is
		// shown with thousands separators.
		string param0 = (fd.reopenHelpDia + (int)(GameData.Instance._playerData.totalUsingDia * 0.2f)).ToString();
		_labelList[66].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("UI_TITLE_207"), param0, fd.reopenHelpGold.ToString("#,#"));
		
		PopupChange (_tweenPos , 20);
		
		_popupState = true;

		Time.timeScale = 0;
	}

	/// <summary>
	/// Runs one step of the special-guest tutorial, chosen by specialGuestExplainCount. Step 0
	/// opens the overlay and pauses, steps 1 to 7 change visibility and text, and step 8 saves the
	/// seen flag and closes the overlay.
	/// </summary>
	public void SpecialGuestExplain () {	// 특별 손님

		switch (specialGuestExplainCount) {
		case 0 :
			ListOrder (_specialGuestNextBtn , 0);
			_specialGuestExplainPopup.SetActive(true);
			_explainObj[0].SetActive(true);	//손
			_explainObj[1].SetActive(false);//텍스트
			_explainObj[2].SetActive(true);	//화살표


			// The hand pointer and the first next button are placed on the current order object,
			// so an order object must exist when step 0 runs.
			Transform transTemp = GameData.Instance._orderMN._currentOrderObj.transform;

			_explainObj[0].transform.position	= transTemp.position;
			_specialGuestNextBtn[0].transform.position = transTemp.position;
			GameData.Instance._backKeyMN.SpecialExp();
			Time.timeScale = 0;
			break;

		case 1 :
			ListOrder (_specialGuestNextBtn , 1);
			_explainObj[0].SetActive(false);
			_explainObj[1].SetActive (true);
			_explainObj[2].SetActive(true);
			
			_specialGuestExplainLabel.text = Localization.Get("SPECIAL_GEUST_EXP0");

			// Step 1 selects the current client for real, so the tutorial moves the game state
			// along with its text.
			GameData.Instance._orderMN._currentOrderObj.SelectCurrentClient ();


			break;

		case 2 :
			_explainObj[0].SetActive(true);
			_explainObj[0].transform.position = _specialGuestNextBtn[2].transform.position;


			_specialGuestExplainLabel.text = Localization.Get("SPECIAL_GEUST_EXP1");
			break;


		case 3 :

			_specialGuestExplainLabel.text = Localization.Get("SPECIAL_GEUST_EXP2");
			break;


		case 4 :

			_specialGuestExplainLabel.text = Localization.Get("SPECIAL_GEUST_EXP3");
			break;


		case 5 :

			_specialGuestExplainLabel.text = Localization.Get("SPECIAL_GEUST_EXP4");
			break;
			
		case 6 :
			
			_specialGuestExplainLabel.text = Localization.Get("SPECIAL_GEUST_EXP5");
			break;

		case 7 :
			_explainObj[0].SetActive(false);
			_specialGuestExplainLabel.text = Localization.Get("SPECIAL_GEUST_EXP6");

			break;
		
		case 8 :
			// Saving the flag here records the tutorial as seen; the save happens before the
			// overlay is hidden and the back key returns to normal.
			GameData.Instance._playerData._specialGuestExplain = true;
			GameData.Instance.SaveData ();
			_specialGuestExplainPopup.SetActive(false);
			GameData.Instance._backKeyMN.Normal ();


			break;
		}



	}

	/// <summary>
	/// Bound to the overlay's next buttons. The counter is advanced before the step runs, so the
	/// first press after step 0 runs step 1.
	/// </summary>
	public void SpecialGuestBtn () {
		specialGuestExplainCount++;
		SpecialGuestExplain ();
	}


	/// <summary>
	/// Set by SpecialGuestResult and read by SpecialGuestEnd, so the result popup must be filled
	/// before it is closed for the fever decision to match.
	/// </summary>
	bool specialGuestResult;

	/// <summary>
	/// Fills the special-guest order popup. index selects the guest's data and staff entry,
	/// designNum selects the portrait texture, and the order's fish are laid out in the slot group
	/// that matches their count.
	/// </summary>
	public void OpenSpecialGuestPopup (OrderObj orderObj , int index , int designNum) {	// 특별 손님이 찾아왔습니다.

		GameData.SpecialGuest specialGuest = GameData.Instance._playerData._specialGuestData[index];

		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[index];

		_specialGuestFirst._texture = GameData.Instance._staffMN._characterTexture[designNum];
		_specialGuestFirst.InitTexture ();
		_specialGuestFirst.InitAnimation (1);

		_specialGuestInfo[0].text = Localization.Get(staffLoadData.nameCode);
		_specialGuestInfo[1].text = Localization.Get("ORDER_FIRST_" + index.ToString());
		_specialGuestInfo[2].text = specialGuest.trustLevel.ToString();




		// Shows only the slot group for this order size. Order sizes outside 1 to 3 show no group
		// and fill no slots in the loop below.
		ListOrder (_fishListSet , orderObj.orderTypeCount.Count - 1);	//주문 갯수에 맞게 갯수정보 키기


		for (int i = 0; i < orderObj.orderTypeCount.Count; i++) {
			GameData.FishLoadData fishLoadData = GameData.Instance._fishLoadDataList[orderObj.orderTypeCount[i]];
			
			// The switch depends on the total count, not on i, so every fish of one order lands in
			// the same group: slot i, i+1 or i+3.
			switch (orderObj.orderTypeCount.Count) {
			case 1 : 
				_fishTypeName[i].text = Localization.Get (fishLoadData.nameCode) + orderObj.orderCount[i] + Localization.Get("UI_TITLE_265");					//이름 텍스트
				
				_fishGrillState_Front[i].text = orderObj.GrilledStateToLabel (orderObj._grilledState_Front[i]);		//굽기 텍스트
				_fishGrillState_Back[i].text = orderObj.GrilledStateToLabel (orderObj._grilledState_Back[i]);			//굽기 텍스트
				
				
				// Fish textures are indexed by fish type minus one, so fish types are expected to
				// start at 1.
				_fishSprite_Front[i]._texture = GameData.Instance._collectionMN._fishTexture [orderObj.orderTypeCount[i] -1];		//굽기 스프라이트
				_fishSprite_Front[i].InitTexture ();
				
				// A grilled state of -1 plays animation 3 and 0 plays animation 2. Any other value
				// leaves the sprite's current animation unchanged.
				switch (orderObj._grilledState_Front[i]) {
				case -1 :
					_fishSprite_Front[i].InitAnimation (3);		// 탄 후
					break;
				case 0 :
					_fishSprite_Front[i].InitAnimation (2);		// 구워진 후
					break;
				}
				
				_fishSprite_Back[i]._texture = GameData.Instance._collectionMN._fishTexture [orderObj.orderTypeCount[i] -1];		//굽기 스프라이트
				_fishSprite_Back[i].InitTexture ();
				
				switch (orderObj._grilledState_Back[i]) {
				case -1 :
					_fishSprite_Back[i].InitAnimation (3);		// 탄 후
					break;
				case 0 :
					_fishSprite_Back[i].InitAnimation (2);		// 구워진 후
					break;
				}
				
				break;
				
			case 2 :
				_fishTypeName[i+1].text = Localization.Get(fishLoadData.nameCode) + orderObj.orderCount[i] + Localization.Get("UI_TITLE_265");						//이름 텍스트
				
				_fishGrillState_Front[i+1].text = orderObj.GrilledStateToLabel (orderObj._grilledState_Front[i]);	//굽기 텍스트
				_fishGrillState_Back[i+1].text = orderObj.GrilledStateToLabel (orderObj._grilledState_Back[i]);		//굽기 텍스트
				
				
				_fishSprite_Front[i+1]._texture = GameData.Instance._collectionMN._fishTexture [orderObj.orderTypeCount[i] -1];	//굽기 스프라이트
				_fishSprite_Front[i+1].InitTexture ();
				
				switch (orderObj._grilledState_Front[i]) {
				case -1 :
					_fishSprite_Front[i+1].InitAnimation (3);		// 탄 후
					break;
				case 0 :
					_fishSprite_Front[i+1].InitAnimation (2);		// 구워진 후
					break;
				}
				
				_fishSprite_Back[i+1]._texture = GameData.Instance._collectionMN._fishTexture [orderObj.orderTypeCount[i] -1];		//굽기 스프라이트
				_fishSprite_Back[i+1].InitTexture ();
				
				switch (orderObj._grilledState_Back[i]) {
				case -1 :
					_fishSprite_Back[i+1].InitAnimation (3);		// 탄 후
					break;
				case 0 :
					_fishSprite_Back[i+1].InitAnimation (2);		// 구워진 후
					break;
				}
				
				break;
				
			case 3 :
				Debug.Log("배열 길이 "+orderObj._grilledState_Front.Count);
				_fishTypeName[i+3].text = Localization.Get(fishLoadData.nameCode) + orderObj.orderCount[i] + Localization.Get("UI_TITLE_265");						//이름 텍스트
				
				_fishGrillState_Front[i+3].text = orderObj.GrilledStateToLabel (orderObj._grilledState_Front[i]);	//굽기 텍스트
				_fishGrillState_Back[i+3].text = orderObj.GrilledStateToLabel (orderObj._grilledState_Back[i]);		//굽기 텍스트
				
				
				_fishSprite_Front[i+3]._texture = GameData.Instance._collectionMN._fishTexture [orderObj.orderTypeCount[i] -1];	//굽기 스프라이트
				_fishSprite_Front[i+3].InitTexture ();
				
				switch (orderObj._grilledState_Front[i]) {
				case -1 :
					_fishSprite_Front[i+3].InitAnimation (3);		// 탄 후
					break;
				case 0 :
					_fishSprite_Front[i+3].InitAnimation (2);		// 구워진 후
					break;
				}
				
				_fishSprite_Back[i+3]._texture = GameData.Instance._collectionMN._fishTexture [orderObj.orderTypeCount[i] -1];		//굽기 스프라이트
				_fishSprite_Back[i+3].InitTexture ();

				switch (orderObj._grilledState_Back[i]) {
				case -1 :
					_fishSprite_Back[i+3].InitAnimation (3);		// 탄 후
					break;
				case 0 :
					_fishSprite_Back[i+3].InitAnimation (2);		// 구워진 후
					break;
				}

				break;
			}
		}

		// Slides in popup 28 only after every slot is filled, then flags it and pauses.
		PopupChange (_tweenPos , 28);
		_popupState = true;

		Time.timeScale = 0;

	}

	public void FeverPopupOnOff (bool direction) {
		_feverPopup.SetActive (direction);
	}

	/// <summary>
	/// Applies a special guest's verdict. On success, trust rises by one up to 10 and fame is
	/// rewarded in proportion to trust; on failure, trust drops by one down to 0 and a fixed fame
	/// penalty applies. The popup then shows the outcome and pauses.
	/// </summary>
	public void SpecialGuestResult (int index , bool pass) {
		
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[index];
		GameData.SpecialGuest specialGuest = GameData.Instance._playerData._specialGuestData[index];

		float fameousValue = GameData.Instance._playerData.totalFameExp;

		_specialGuest._texture = GameData.Instance._staffMN._characterTexture[staffLoadData.design];
		_specialGuest.InitTexture ();

		if (pass == true) {

			specialGuest.trustLevel++;

			if (specialGuest.trustLevel > 10) {
				specialGuest.trustLevel = 10;
			}

			// The reward is total fame experience times trust over ten. With 500 total and trust
			// going from 3 to 4, the reward is 500 * 0.4 = 200.
			fameousValue *=  (specialGuest.trustLevel * 0.1f);
			
			//첫 요리 평판 보너스
			GameData.Instance._famouesMN.CalculatePlayerFameous ((int)fameousValue);

			ListOrder (_emotionAnim , 0);
			_specialGuestMent.text = Localization.Get("ORDER_SUCCESS_" + index.ToString());
			_specialGuestEffect.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("ORDER_EFFECT_SUCCESS"), Localization.Get(staffLoadData.nameCode), fameousValue.ToString("N0"));
			_specialGuest.InitAnimation (2);

			specialGuestResult = true;
		}

		else {

			specialGuest.trustLevel--;

			if (specialGuest.trustLevel < 0) {
				specialGuest.trustLevel = 0;
			}

			// Failure always costs 10 fame, whatever the trust level or total fame.
			fameousValue = -10;
			//첫 요리 평판 보너스
			GameData.Instance._famouesMN.CalculatePlayerFameous ((int)fameousValue);

			ListOrder (_emotionAnim , 1);
			_specialGuestMent.text = Localization.Get("ORDER_FAIL_" + index.ToString());
			_specialGuestEffect.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("ORDER_EFFECT_FAIL"), Localization.Get(staffLoadData.nameCode), fameousValue.ToString("N0"));
			_specialGuest.InitAnimation (3);

			specialGuestResult = false;
		}

		// Storing the updated guest back by index keeps the trust change, whether the entry type
		// is a class or a struct.
		GameData.Instance._playerData._specialGuestData[index] = specialGuest;
		_specialGuestName.text = Localization.Get("ORDER_" + index.ToString());
		_specialGuestTrust.text = specialGuest.trustLevel.ToString();

		PopupChange (_tweenPos , 27);
		_popupState = true;
		// Marks the result popup as open in the game manager. SpecialGuestEnd clears this flag and
		// the popup timer.
		GameData.Instance._gm._specialGuestPopupChk = true;
		Time.timeScale = 0;

	}

	/// <summary>
	/// Closes every tweened popup, then starts fever time only if the last SpecialGuestResult was a
	/// pass.
	/// </summary>
	public void SpecialGuestEnd () {		//피버타임 시작
		CloseAllPopup ();
		GameData.Instance._gm._specialGuestPopupTimer = 0;
		GameData.Instance._gm._specialGuestPopupChk = false;

		if (specialGuestResult == true) {
			GameData.Instance._gm._feverTimeChk = true;
			GameData.Instance._gm.FeverOnOff ();
		}
	}

	/// <summary>
	/// Toggles the coupon popup based on whether it is currently active. Closing resumes play only
	/// when no other popup flag is set; opening pauses but sets no popup flag.
	/// </summary>
	public void OnOffCouponPopup () {
		if (_couponPopup.activeInHierarchy) {
			_couponPopup.SetActive (false);
			if (!_popupState && !_noticePopupState) {
				Time.timeScale = 1;
			}
		}

		else {
			Time.timeScale = 0;
			_couponPopup.SetActive (true);
		}

		Debug.Log ("쿠폰창 켜지거나 꺼지거나하는 메소드");
	}

	/// <summary>
	/// Starts bankruptcy: it stops the select timer, shows the left info page and the reopen staff
	/// list, fills the reopen labels through BankurucyApply, stops the timer sound, plays sound 12,
	/// and then slides in popup 14 and pauses.
	/// </summary>
	public void OpenBankurupcyPopup () {		//파산하는 상황 처음으로 뜸

		GameData.Instance._gm._bankurupcySelectTimerChk = false;

		OpenBankurupcyInfoPopup ();

		GameData.Instance._staffMN.ShowReopenStaffGetList (true);

		_popupState = true;

		BankurucyApply ();

		GameData.Instance._soundMN.TimerSound (false);

		GameData.Instance._soundMN.ClickSOund (12);		// 파산 음향

		PopupChange (_tweenPos, 14);

		Time.timeScale = 0;
	}













	/// <summary>
	/// Opens the social popup on the Facebook tab (tab 1), after the login state is refreshed, and
	/// then asks the server manager to run its presenter check.
	/// </summary>
	public void SocialSharePopup () {			// 소셜 팝업 처음
		_popupState = true;
		PopupChange(_tweenPos , 24);
		Time.timeScale = 0;
		GameData.Instance._soundMN.ClickSOund (0);		// 클릭 음향
		FacebookTap ();

		GameData.Instance._serverMN.PresenterChk ();
	}

	public List<GameObject> _socialTap = new List<GameObject>();
	public List<GameObject> _socialTapShadow = new List<GameObject>();

	/// <summary>
	/// The tab and shadow lists are indexed the same way, so each tab's shadow changes together
	/// with it.
	/// </summary>
	public void SwitchSocialShare (int index) {	// 탭 전환
		ListOrder(_socialTap , index);
		ListOrder(_socialTapShadow , index);
	}

	public void RewardTap () {
		SwitchSocialShare(0);
		GameData.Instance._serverMN.ShowReward ();

		// The first visit to the reward tab is saved once; later visits skip the save.
		if (GameData.Instance._playerData.firstEnterSocialBtn == false) {
			GameData.Instance._playerData.firstEnterSocialBtn = true;
			GameData.Instance.SaveData ();
 		}
	}

	public void FacebookTap () {
		GameData.Instance._faceBookMN.LoginState ();
		SwitchSocialShare(1);
	}

	public void RecommandRewardList () {
		SwitchSocialShare(2);
	}


	/// <summary>
	/// The two bankruptcy pages share _bankurupcyPopup: page 0 is the info side and page 1 the
	/// staff list. Each also sets its own back-key state.
	/// </summary>
	public void OpenBankurupcyInfoPopup () {			// 파산 갯수 초기화 때 좌측
		GameData.Instance._backKeyMN.Bankurupcy ();
		
		
		ListOrder (_bankurupcyPopup , 0);

		GameData.Instance._staffMN.InitReOpenStaffSlot ();
	}
	
	public void OpenReopenStaffList () {				// 파산 갯수 초기화 때 우측

		GameData.Instance._backKeyMN.Bankurupcy_Staff ();
		ListOrder (_bankurupcyPopup , 1);

		GameData.Instance._staffMN.InitReopenStaffGetSList ();
	}








	/// <summary>
	/// Closing every popup first also clears _popupState, which is set again straight after. The
	/// recipe popup therefore always opens alone.
	/// </summary>
	public void OpenRecipePopup () {	// 조리법 팝업
		CloseAllPopup ();
		_popupState = true;

		GameData.Instance._soundMN.ClickSOund (0);

		PopupChange (_tweenPos , 1);
		// Fills the selected oven's figures and staff panel before the recipe data is applied.
		OvenParameterApply ();		// the selected oven's figures

		for (int i = 0; i < GameData.Instance._collectionMN._recipeObj.Count; i++) {		// 레시피 검색 버튼 초기화
			GameData.Instance._collectionMN._recipeObj[i].BtnInit();
		}

		GameData.Instance._collectionMN.ApplyFishData ();


		_labelList[50].text = GameData.Instance._playerData.needForSearchFishDia.ToString();
		// The gold cost is scaled by the research discount and truncated. A base of 1000 with a
		// factor of 0.9 shows 900.
		_labelList[51].text = ((int)(GameData.Instance._playerData.needForSearchFishGold * GameData.Instance._researchCenterMN.CoinCostDcrease())).ToString ();

		Time.timeScale = 0;

		GameData.Instance._kitchenMN.InitScroll ();		// 광고 체크

	}















	
	
	
	
	/// <summary>
	/// Market tab switches reuse the full openers, so each switch also replays the popup slide and
	/// pauses again.
	/// </summary>
	public void SwitchFishMarket () {
		OpenPuhcasePopup ();
	}
	
	
	
	public void SwitchStoreMarket () {
		StorePurchaseList ();
	}



	/// <summary>
	/// Shows a staff member's hiring dialogue. With staffMent false the manager's index is used,
	/// and otherwise the staff object's type. If that index is 0, the popup is not opened and the
	/// staff object's dialog is hidden instead.
	/// </summary>
	public void ShowStaffMent (int type , bool staffMent = true) {

		bool roopActive = true;
		bool skipThis = false;

		if (staffMent == false) {
			if (GameData.Instance._managerMN.index != 0)  skipThis = true;
		}

		else if (staffMent == roopActive) {
			if (GameData.Instance._staffObjMN.type != 0)  skipThis = true;
		}

		if (skipThis == true) {
			PopupChange (_tweenPos , 11);
			Time.timeScale = 0;

			_popupState = true;

			GameData.StaffMentData staffMentData;	// 스태프 멘트

			// A missing dialogue key falls back to entry 1, so that key must always exist.
			if (GameData.Instance._staffMentDataDic.ContainsKey(type) == true)	{
				staffMentData = GameData.Instance._staffMentDataDic[type];
			}

			else {
				staffMentData = GameData.Instance._staffMentDataDic[1];
			}

			// Stays empty unless the dialogue is an event type with event 1 or 2. With an empty
			// value label 42 is cleared and no toast is shown.
			string _buff = string.Empty;

			//스태프 채용시 이벤트 타입에 따라 메세지 전환
			switch (staffMentData.type) {
			case 0 :
				ListOrder (_mentAnswerTypeGroup , 0);
				ListOrder (_mentAnswerEventTypeGroup , 100);
				break;
			case 1 :
				ListOrder (_mentAnswerTypeGroup , 1);
				ListOrder (_mentAnswerEventTypeGroup , 100);
				break;
			case 2 :
				ListOrder (_mentAnswerTypeGroup , 2);
				ListOrder (_mentAnswerEventTypeGroup , staffMentData.eventType - 1);

				// Event 1 shows the value rounded to a whole number. Event 2 shows it as a
				// percentage, so 0.15 is shown as 15.
				switch(staffMentData.eventType) {
				case 1 : 
					_buff = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("TOAST_TITLE_0"), Mathf.RoundToInt(staffMentData.eventValue).ToString());
					break;
				case 2 : 
					_buff = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("TOAST_TITLE_1"), (staffMentData.eventValue * 100).ToString());
					break;
				}


				break;
			}

			_labelList[39].text = Localization.Get(staffMentData.mentCode);
			
			// The same index chosen by the skip check above selects both the saved and the loaded
			// staff data.
			int staffIndex;		// 직원 인덱스 ( 게임데이터 엑셀로 계산하기 있음 )
			
			if (staffMent == false) {
				staffIndex = GameData.Instance._managerMN.index;
			}
			else {
				staffIndex = GameData.Instance._staffObjMN.type;
			}
			
			GameData.StaffSaveData staffSaveData =  GameData.Instance._playerData._staffDataList[staffIndex];
			GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[staffIndex];
			
			_labelList[41].text = Localization.Get(staffLoadData.nameCode);
			
			_labelList[40].text = staffSaveData.crush.ToString ();
			
			_labelList[42].text = _buff;
			
			if (_buff != string.Empty) {
				ToastPopup (_buff);
			}
			
			_mentStaff._texture = GameData.Instance._staffMN._characterTexture[staffLoadData.design];
			_mentStaff.InitTexture ();
			_mentStaff.InitAnimation (1);
		}
		
		else {
			GameData.Instance._staffObjMN.HideMentDialog (false);
		}
	}















	/// <summary>
	/// Both tax-paper openers do the same steps: flag, click sound, pause, then slide in popup 5.
	/// </summary>
	public void ShowTaxPaper () {
		_popupState = true;
		GameData.Instance._soundMN.ClickSOund (0);


		Time.timeScale = 0;

		PopupChange (_tweenPos , 5);
	}
	
	
	public void ShowTaxPaperInWeek () {
		
		_popupState = true;
		
		GameData.Instance._soundMN.ClickSOund (0);
		
		Time.timeScale = 0;
		
		PopupChange (_tweenPos , 5);
	}

	public void StorePurchaseList () {
		
		_popupState = true;
		GameData.Instance._soundMN.ClickSOund (0);
		
		PopupChange (_tweenPos , 2);
		PopupChange(_marketSwitch , 1);
		
		// The store object manager may not exist in this scene, so the click is forwarded only
		// when it is present.
		if (GameData.Instance._storeObjMN != null) {
			GameData.Instance._storeObjMN.ClickStoreObj ();
		}

		ListOrder (_marketSwitchBtn , 1);
		
		Time.timeScale = 0;
	}




	/// <summary>
	/// Fills the hire result for staff type and shows it through popup 4 directly, without
	/// PopupChange. Other popups therefore stay in place, and CloseInterViewPopup closes it on its
	/// own.
	/// </summary>
	public void OpenInterViewResultPopup (int type , string title) {		// 주방스탭 채용 성공시
		
		GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[type];
		GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[type];
		
		_popupState = true;
		
		Time.timeScale = 0;
		
		_labelList[8].text = title;

		_labelList[52].text = Localization.Get(staffLoadData.nameCode);

		// The four stats are combined by the staff manager and truncated to a whole number before
		// being inserted into the label text.
		int totalStat = (int)GameData.Instance._staffMN.CalculateTotalStatus(staffSaveData.sense , staffSaveData.exp , staffSaveData.crush , staffSaveData.fatigue);

		string param0 = totalStat.ToString();
		_labelList[53].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("STAFF_TOTALSTAT"), param0);

		// Grades start at 1, so grade 1 shows entry 0 of the grade icons.
		ListOrder (_staffGotChaGrade , staffLoadData.grade - 1);

		_animTexutre._texture = GameData.Instance._staffMN._characterTexture[staffLoadData.design];
		_animTexutre.InitTexture ();
		_animTexutre.InitAnimation (2);

		_tweenPos [4].gameObject.SetActive (true);

		TweenPos (_tweenPos , 4);
		
	}














	public void OpenMicrodustInfoPopup () {		// 미세먼지 정보 창
		_popupState = true;
		GameData.Instance._soundMN.ClickSOund (0);
		
		PopupChange (_tweenPos , 12);
		GameData.Instance._microdustMN.InitMicrodust ();
		
		Time.timeScale = 0;
	}



	/// <summary>
	/// Prepares and opens the staff popup (_tweenPos 3). Outside the tutorial it enables the
	/// interview blockers and the exit collider; during the tutorial it only resets the scroll
	/// view.
	/// </summary>
	public void OpenStaffInfoPopup () {		// 스태프 정보 창
		if (GameData.Instance._isNowTutorial == false) {
			for (int i = 0; i < GameData.Instance._staffMN._blockInterview.Count; i++) {
				GameData.Instance._staffMN._blockInterview[i].enabled = true;
			}
			GameData.Instance._staffMN._exitBtnCollider.enabled = true;
		}
		else {
			GameData.Instance._staffMN._staffScrollView.ResetPosition ();
		}

		// Index 100 matches no icon, so every empty-slot icon starts hidden.
		ListOrder (_staffNullIcon, 100);	//medium 중립

		_popupState = true;
		GameData.Instance._soundMN.ClickSOund (0);
		
		PopupChange (_tweenPos , 3);
		GameData.Instance._staffMN.InitStaffDictionary ();
		GameData.Instance._staffMN.InitManagerInfo ();


		// Only when the first bottom tab is active: a non-empty staff list keeps every empty icon
		// hidden, while an empty list passes enable false, which turns every icon on.
		if (_staffBottmTapBtn[0].activeInHierarchy) {

			if (GameData.Instance._staffMN._getStaffList.Count > 0) {
				ListOrder (_staffNullIcon, 100);	//medium 중립
			}

			else {
				ListOrder (_staffNullIcon, 100, false);	//medium 중립
			}
		}

		Time.timeScale = 0;
	}



	/// <summary>
	/// ListOrder runs after OpenStaffInfoPopup, so the tab-0 check inside that method sees
	/// whichever tab was active before this call.
	/// </summary>
	public void OpenStaffPopup () {		// 스태프 정보 창
		OpenStaffInfoPopup ();
		ListOrder (_staffBottmTapBtn , 0);
	}



	/// <summary>
	/// Same as OpenStaffPopup but also allows staff to be placed.
	/// </summary>
	public void OpenStaffPopup_Route0 () {		// 스태프 정보 창
		OpenStaffInfoPopup ();
		ListOrder (_staffBottmTapBtn , 0);
		GameData.Instance._staffMN._canPositionStaff = true;
	}




	/// <summary>
	/// Opens on bottom tab 2 with staff switch entry 1 and disallows staff placement.
	/// </summary>
	public void OpenStaffPopup_Route1 () {			// 직원 포지션 스킬 팝업 띄워주기
		OpenStaffInfoPopup ();

		//외국어 구분
		PopupChange (_staffMarketSwitch, 1);

		ListOrder (_staffBottmTapBtn , 2);
		GameData.Instance._staffMN._canPositionStaff = false;
	}



	/// <summary>
	/// Tab 1 is selected before OpenStaffInfoPopup runs, so its tab-0 check is false and the
	/// empty-slot icons stay hidden.
	/// </summary>
	public void OpenStaffPopup_Route2 () {			// 직원 미적격 눌렀을 때 팝업 띄워주기

		ListOrder (_staffBottmTapBtn , 1);

		OpenStaffInfoPopup ();

		//외국어 구분
		PopupChange (_staffMarketSwitch, 1);
	}







	
	
	/// <summary>
	/// Slides the chosen entry in and activates it, and asks every other entry to slide out.
	/// Entries not resting at the origin are left alone, and other entries are never deactivated
	/// here.
	/// </summary>
	public void PopupChange (List<TweenPosition> _tweenPosList , int order) {		// 팝업창 전환
		
		for (int i = 0; i < _tweenPosList.Count; i++) {
			if (i == order) {
				TweenPos (_tweenPosList , i);
				_tweenPosList[i].gameObject.SetActive (true);
			}
			else {
				TweenPos (_tweenPosList , i , false);
			}
		}
	}















	/// <summary>
	/// Shows the result after a fish is found: it replays the fade, blocks the fish list behind it,
	/// fills the name, level, description and effect labels, and slides in popup 15.
	/// </summary>
	public void ShowSearchFishResult (int type) {
		
		_findfishResult.ResetToBeginning ();
		_findfishResult.PlayForward ();
		_findfishResult.enabled = true;
		
		_pauseObj_FishList.SetActive (false);

		GameData.Instance._soundMN.ClickSOund (7); // newness 물고기 발견 음향
		
		GameData.FishLoadData fishLoadData = GameData.Instance._fishLoadDataList[type];
		GameData.FishSaveData fishSaveData = GameData.Instance._playerData._fishDataList[type];
		
		// Recipe textures are indexed by fish type minus one, so fish types start at 1.
		_findFish._texture = GameData.Instance._collectionMN._recipyTexture[type - 1];
		_findFish.InitTexture ();
		_findFish.InitAnimation (0);

		_labelList[48].text = Localization.Get(fishLoadData.nameCode);
		// Shows the level step just gained. A saved level of 3 reads "Lv 2-> Lv 3".
		_labelList[49].text = "Lv " + (fishSaveData.level - 1).ToString() + "-> Lv "+ fishSaveData.level;

		_labelList[54].text = Localization.Get(fishLoadData.explainCode);
		_labelList[55].text = "-";


		// Only one effect is shown, in this order of precedence: dust reduction, then a gold
		// change, then fame gain. With none of these, the label stays "-". Values are shown as
		// percentages, so 0.1 is shown as 10.
		if (fishLoadData.microdustDC > 0) {
			_labelList[55].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT0"), (fishLoadData.microdustDC * 100).ToString());
		}

		else if (fishLoadData.goldAdd != 0) {
			// Fish type 10 uses a different text key with two values, the first always "0".
			if(type != 10){
				_labelList[55].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT1"), (fishLoadData.goldAdd * 100).ToString());
			}
			else{
				_labelList[55].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT2"), "0", (fishLoadData.goldAdd * 100).ToString());
			}
		}

		else if (fishLoadData.fameExpUp > 0) {
			_labelList[55].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT3"), (fishLoadData.fameExpUp * 100).ToString());
		}

		_tweenPos[15].gameObject.SetActive (true);
		TweenPos (_tweenPos , 15);
	}



	/// <summary>
	/// Undoes what ShowSearchFishResult did: it re-enables the fish-list object and hides popup 15.
	/// </summary>
	public void CloseSerchFishResultPopup () {
		_pauseObj_FishList.SetActive (true);
		_tweenPos[15].gameObject.SetActive (false);
		TweenPos (_tweenPos , 15 , false);
	}




	/// <summary>
	/// Prepares the option popup: the restore object is hidden, the cloud section is shown only
	/// when _oneStore is false, and the new-cloud badge is always hidden. Label 73 shows the
	/// current language.
	/// </summary>
	public void OpenOptionPopup () {
		_restoreObj.SetActive (false);

		if (GameData.Instance._inappPurchaseMN._oneStore == false) {		//원스토어 유저는 비활성화 상태
			_socialCloudObj.SetActive(true);
			GameData.Instance._socialMN.CloudSaveInfo ();
		}

		_socialCloudNew.SetActive (false);			// 모든 플랫폼에서 비활성화 상태

		//외국어 구분
		_labelList [73].text = GameData.Instance._playerData._language;
		// The language change button is hidden whenever _dayChk is true.
		if (GameData.Instance._inappPurchaseMN._dayChk == true) {
			_languageChangeBtn.SetActive (false);
		} else {
			_languageChangeBtn.SetActive (true);
		}
		_optionIconGroup.enabled = false;
		_optionIconGroup.enabled = true;
		GameData.Instance._soundMN.ClickSOund(0);
		PopupChange (_tweenPos , 6);

		_popupState = true;


		Time.timeScale = 0;
	}






	public void OpenFamouseLevelChangePopup () {
		PopupChange (_tweenPos, 8);
		Time.timeScale = 0;
		_popupState = true;
	}



	public void OpenFamousLevelTitlePopup () {
		GameData.Instance._famouesMN.FamousTitleGroupUIApply();

		PopupChange (_tweenPos, 9);
		Time.timeScale = 0;
		_popupState = true;
	}






	public void OpenManagerInfoPopup () {
		PopupChange (_tweenPos , 10);
		Time.timeScale = 0;

		
	}


	public void ShowSelectStaffPos () { 	// 담당 직원 선택

		Time.timeScale = 0;
		_popupState = true;

		PopupChange (_tweenPos , 19);
	}


	// 창업자 백화점팝업
	public void OpenGodBlessPopup () {

		Time.timeScale = 0;
		PopupChange (_tweenPos , 16);

		GameData.Instance._godBlessMN.GodBlessSetting ();

		_popupState = true;
	}


	// 신상품 개발 팝업
	public void OpenResearchCenterPopup () {
		Time.timeScale = 0;
		PopupChange (_tweenPos , 17);

		GameData.Instance._researchCenterMN.ResearchCenterUIApply ();

		_popupState = true;
	}


	// 업적 팝업
	public void OpenAchievementPopup () {
		Time.timeScale = 0;
		GameData.Instance._achievementMN.InitAchievemnt ();
		PopupChange (_tweenPos , 18);
		_popupState = true;
	}
	
	/// <summary>
	/// Returns to the staff popup on route 0 instead of resuming play, and keeps the game paused.
	/// </summary>
	public void CloseManagerInfoPopup () {
		OpenStaffPopup_Route0 ();
		Time.timeScale = 0;
	}
	
	
	
	public void OpenPartTimeJobPopup () {		// 알바 구인 광고
		PopupChange (_tweenPos , 7);
		Time.timeScale = 0;
	}

	/// <summary>
	/// Like the star-score opener below, this activates and slides in its entry directly. Other
	/// popups are not slid out.
	/// </summary>
	public void OpenSpecialPackage () {
		_popupState = true;

		_tweenPos[22].gameObject.SetActive (true);
		TweenPos (_tweenPos , 22);

		Time.timeScale = 0;
	}


	public void OpenStarScorePopup () {
		_popupState = true;

		_tweenPos[25].gameObject.SetActive (true);
		TweenPos (_tweenPos , 25);

		Time.timeScale = 0;

	}



	public void OpenRankList () {		// 순위 리스트
		_popupState = true;
		
		PopupChange (_tweenPos , 23);
		
		Time.timeScale = 0;
	}








	/// <summary>
	/// Closes only the interview popup (index 4). Play resumes only if no popup flag is set and
	/// _gameLoadingState equals 4.
	/// </summary>
	public void CloseInterViewPopup () {

		_tweenPos[4].gameObject.SetActive (false);
		TweenPos (_tweenPos , 4 , false);
		
		
		if (!_popupState && !_noticePopupState && GameData.Instance._gameLoadingState == 4) {
			Time.timeScale = 1;
		}
	}
	
	
	/// <summary>
	/// Closes every tweened popup and clears _popupState. The notice flag is left as it is and
	/// still blocks resuming.
	/// </summary>
	public void CloseAllPopup () {
		GameData.Instance._soundMN.ClickSOund(1);

		for (int i = 0; i < _tweenPos.Count; i++) {
			// Index 4 is never slid out here, only deactivated on the next line, so it does not
			// play a slide-out animation.
			if (i != 4) {
				TweenPos (_tweenPos , i , false);
			}

			// Null entries are skipped for deactivation; TweenPos already ignores null entries on
			// its own.
			if (_tweenPos[i] != null) {
				_tweenPos[i].gameObject.SetActive (false);
			}
		}
		
		_popupState = false;
		
		if (!_popupState && !_noticePopupState && GameData.Instance._gameLoadingState == 4) {
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Closes notices and popups, in that order, then resets the back-key state to normal.
	/// </summary>
	public void HomeScene () {
		CloseAllNoticePopup ();
		CloseAllPopup ();

		GameData.Instance._backKeyMN.Normal ();		// 뒤로가기
	}
	
	
	
	
	/// <summary>
	/// Makes entry num the only one set to enable; every other entry gets the opposite. A num
	/// outside the list, such as 100, affects no entry directly: with enable true everything is
	/// hidden, and with enable false everything is shown.
	/// </summary>
	public void ListOrder (List<GameObject> obj , int num , bool enable = true) {		// 리스트로 수많은 오브젝트를 제어
		for (int i = 0; i < obj.Count; i++) {
			if (i == num) {
				obj[i].SetActive (enable);
			}
			
			else {
				obj[i].SetActive (!enable);
			}
		}
	}

	/// <summary>
	/// Shows entry num at full scale and shrinks all others to zero, so objects stay active while
	/// hidden.
	/// </summary>
	public void ListOrderScale (List<GameObject> obj , int num , bool enable = true) {		// 리스트로 수많은 오브젝트를 제어
		for (int i = 0; i < obj.Count; i++) {
			if (i == num) {
				obj[i].transform.localScale = new Vector3 (1 , 1 , 1);
			}
			
			else {
				obj[i].transform.localScale = new Vector3 (0 , 0 , 0);
			}
		}
	}


	/// <summary>
	/// Replays the slide and fade tweens of a toast. The object must carry both a TweenPosition and
	/// a TweenAlpha.
	/// </summary>
	public void ShowValueChangeTweenPosAndAlpha (GameObject obj , bool copy = false , Transform pos = null) {	// 토스트 스케일 트윈 + Fade Out
		TweenPosition _tweenPosition;
		TweenAlpha _tweenAlpha;

		if (copy == false) {
			obj.SetActive (true);
			_tweenPosition = obj.GetComponent<TweenPosition>();
			_tweenAlpha = obj.GetComponent<TweenAlpha>();
		}

		else {
			// With copy true, a clone is made under pos instead and destroyed after 2 seconds, so
			// several toasts can overlap. Its local position is reset after parenting so it sits
			// at pos's origin.
			GameObject copyObj = Instantiate (obj);
			copyObj.transform.localScale = new Vector3 (0.0015626f , 0.0015626f , 0.0015626f);
			copyObj.transform.parent = pos;
			copyObj.transform.localPosition = new Vector3 (0 , 0 , 0);

			_tweenPosition = copyObj.GetComponent<TweenPosition>();
			_tweenAlpha = copyObj.GetComponent<TweenAlpha>();

			Destroy (copyObj , 2.0f);
		}

		_tweenPosition.ResetToBeginning ();
		_tweenPosition.PlayForward ();
		_tweenPosition.enabled = true;

		_tweenAlpha.ResetToBeginning ();
		_tweenAlpha.PlayForward ();
		_tweenAlpha.enabled = true;
		
		return;
	}

	/// <summary>
	/// Turns on the first num entries and turns off the rest. num 3 on five entries shows 0 to 2;
	/// num 0 or less hides all.
	/// </summary>
	public void ListShowProgress (List<GameObject> obj , int num , bool direction = true) {
		for (int i = 0; i < obj.Count; i++) {
			if (i < num) {
				obj[i].SetActive (true);
			}
			
			else {
				obj[i].SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// Popups rest at the origin and hide at a diagonal offset that grows with the index: index 2
	/// slides from (5400, -3600, 0) to (0, 0, 0).
	/// </summary>
	public void TweenPos (List<TweenPosition> _tweenList , int order , bool direction = true) {	// 전환(Tween Position)
		
		TweenPosition tweenPos = _tweenList[order];
		
		if (tweenPos != null) {
			if (direction == true) {
				tweenPos.from = new Vector3 ((order + 1) * 1800 , (order + 1) * -1200 , 0);
				tweenPos.to = new Vector3 (0,0,0);
				tweenPos.ResetToBeginning ();
				tweenPos.PlayForward ();
				tweenPos.enabled = true;
			}
			
			else {
				// Slide-out runs only for a popup resting exactly at the origin. One that is
				// hidden or still moving is left alone, so no slide-out replays from the hidden
				// spot.
				if (tweenPos.transform.localPosition == new Vector3 (0,0,0)) {
					tweenPos.from = new Vector3 (0,0,0);
					tweenPos.to = new Vector3 ((order + 1) * 1800 , (order + 1) * -1200 , 0);
					tweenPos.ResetToBeginning ();
					tweenPos.PlayForward ();
					tweenPos.enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Unlike TweenPos, there is no null check here, so every entry passed must exist.
	/// </summary>
	public void TweenAlpha (List<TweenAlpha> _tweenlist , int order , bool direction = true) {
		TweenAlpha tweenAlpha = _tweenlist [order];

		if (direction == true) {
			tweenAlpha.from = 0;
			tweenAlpha.to = 1;
			tweenAlpha.ResetToBeginning ();
			tweenAlpha.PlayForward ();
			tweenAlpha.enabled = true;
		}

		else {
			tweenAlpha.from = 1;
			tweenAlpha.to = 0;
			tweenAlpha.ResetToBeginning ();
			tweenAlpha.PlayForward ();
			tweenAlpha.enabled = true;
		}
	}
	
	/// <summary>
	/// Refreshes the main HUD: the grilled-fish stock, the waiting-customer marker, gold, diamonds
	/// and dust, along with the one-time cloud badge and the notification label.
	/// </summary>
	public void UIApply () {	// UI 를 새로 그려줍니다.
		
		int remainCount = 0;


		_labelList[1].text = GameData.Instance._kitchenMN._grilledFishStack.Count.ToString();		// 물고기 보유량
		


		// Five orders fit on screen; the marker index is the overflow. Seven orders select marker
		// 2, and five or fewer select marker 0.
		if (GameData.Instance._orderMN._currentOrderList.Count > 5 ) {		// 카운트
			remainCount = GameData.Instance._orderMN._currentOrderList.Count - 5;
		}
		else {
			remainCount = 0;
		}
		
		ListOrder (_remainClientCount, remainCount);		// 대기인원 숫자 존재 에러
		
		_labelList[4].text = GameData.Instance._unitChangeMN.ChangeUnit (GameData.Instance._playerData.gold);
		_labelList[5].text = GameData.Instance._playerData.diamond.ToString();
		_labelList[6].text = GameData.Instance._playerData.microDust.ToString("N1");
		
		// The cloud badge is shown the first time this runs on a device; the stored key keeps it
		// from being shown again.
		if (PlayerPrefs.HasKey ("CloudSaveICon") == false) {
			_socialCloudNew.SetActive(true);
			PlayerPrefs.SetInt ("CloudSaveICon" , 1);
		}
		SerNotifiText (); 
	}

	/// <summary>
	/// With the season item on sale and not yet bought, the season popup opens and pauses play. If
	/// it was already bought, or the season has ended, a notice with the matching text is shown
	/// instead.
	/// </summary>
	public void ShowSeasonAPopup () {
		if (GameData.Instance._bankMN._seasonItemEnable) {
			if (GameData.Instance._playerData._seasonItemB_Taiwan == false) {
				Time.timeScale = 0;
				GameData.Instance._gm.SeasonPopupTimerSet (true);
				// The season popup is placed straight at the origin without a slide, and its own
				// timer and back-key state are set.
				_tweenPos[26].gameObject.SetActive(true);
				_tweenPos[26].transform.localPosition = new Vector3 (0 , 0 , 0);
				GameData.Instance._backKeyMN.SeasonA();
				Debug.Log ("시즌팝업");


			}
			else {

				// Passing string.Empty as the function name makes NoticePopupOpen fall back to
				// CloseAllNoticePopup.
				string param0 = Localization.Get("SEASON_ITEM_PURCHASED");
				NoticePopupOpen(1 , param0 , null , string.Empty , 1);
			}
		}

		else {
			string param0 = Localization.Get("SEASON_END");
			NoticePopupOpen(1 , param0 , null , string.Empty , 1);
		}


	}

	/// <summary>
	/// Closing the season popup goes on to the notice manager's popup unless the staff salary info
	/// has already been seen.
	/// </summary>
	public void CloseSeasonAPopup () {
		_tweenPos[26].gameObject.SetActive(false);
		if (GameData.Instance._playerData.staffSalaryFirstInfo == false) {
			GameData.Instance._noticeMN.ShowNoticePopup ();
		}
	}

	
	/// <summary>
	/// Logs a bankruptcy event and fills the reopen labels from the current fame level's data.
	/// </summary>
	public void BankurucyApply () {		// 다시개점 팝업창
		GameData.Instance._firebaseMN.LogEvent ("bankruptcy" , string.Empty);
		
		GameData.FameData fameData = GameData.Instance._fameDataDic[GameData.Instance._playerData.playerFameLevel];
		
		_labelList[44].text = Localization.Get(fameData.fameTitleCode);
		_labelList[45].text = "-";
		_labelList[46].text = fameData.reopenHelpGold.ToString();


		// Uses the same formula as OpenBankurupcySelectPopup: base diamonds plus 20% of lifetime
		// diamonds spent, truncated.
		string param0 = (fameData.reopenHelpDia + (int)(GameData.Instance._playerData.totalUsingDia * 0.2f)).ToString();
		_labelList[47].text = param0;
	}

	public void TaxUIApply (bool nextWeek = true) {
		
	}

	/// <summary>
	/// Fills the selected oven's details. _typeOven values from 1 to 99 are single ovens, and 100
	/// or more is the whole-kitchen view. 0 or less changes none of the oven labels, though the
	/// staff panel below is still updated.
	/// </summary>
	public void OvenParameterApply () {
		
		EmptyOvenMN _eom = GameData.Instance._emptyOvenMN;

		if (_eom._typeOven > 0 && _eom._typeOven < 100) {
			
			if (_eom != null) {
				
				// The icon list uses _typeOven directly, while titles and dust grades are indexed
				// from zero, so oven 1 uses title 0 and icon 1.
				int index = _eom._typeOven - 1;				
				
				ListOrder (_ovenTypeIconGroup , _eom._typeOven);

				_labelList[14].text = Localization.Get(GameData.Instance._kitchenMN._title[index]);

				OvenItmeMN _om = GameData.Instance._emptyOvenMN._ovenItem;

				// The total time is the sum of the three doneness limits. For example, 1.5 + 2 +
				// 2.25 gives "5.75".
				float total_Grilled_Time = _om._rareTimerLimit + _om._mediumTimerLimit + _om._wellDoneTimerLimit;
					
				_labelList[10].text = total_Grilled_Time.ToString ("N2");		//30분마다 미세먼지 발생
				_labelList[11].text = _eom._microDustOccurGrade[index] + "%";
			}
		}

		else if (_eom._typeOven >= 100) {
			ListOrder (_ovenTypeIconGroup , 0);	// 전체관리					

			_labelList[14].text = Localization.Get(GameData.Instance._kitchenMN._title[3]);
			_labelList[9].text = "-";	
			_labelList[10].text = "-";		//30분마다 미세먼지 발생
			_labelList[11].text = "-" + _eom.cleanerTotal + "%";
		}

		// A working type of 1 shows the assigned staff's grade, skill and portrait and selects
		// them in the staff list. Any other value clears the panel and plays animation 6.
		if (_eom._ovenItem._staffObjMN.workingType == 1) {
			GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[_eom._ovenItem._staffObjMN.type];
			ListOrder (_staffGrade_grilledLiestPopup, staffLoadData.grade - 1);
			ListOrder (_staffSkill_grilledListPopup, staffLoadData.skillType);
			_staffSkillValue_grilledlistPopup.text = staffLoadData.skillTypeValue.ToString ();
			_ovenSpriteAnim_grilledListPopup._texture = GameData.Instance._staffMN._characterTexture[_eom._ovenItem._staffObjMN.design];
			_ovenSpriteAnim_grilledListPopup.InitTexture ();
			_ovenSpriteAnim_grilledListPopup.InitAnimation (1);
			GameData.Instance._staffMN.SelectStaffListObjFromIndex (staffLoadData.index);
		}

		else {
			ListOrder (_staffGrade_grilledLiestPopup, 100);
			ListOrder (_staffSkill_grilledListPopup, 100);
			_staffSkillValue_grilledlistPopup.text = string.Empty;
			_ovenSpriteAnim_grilledListPopup._texture = null;
			_ovenSpriteAnim_grilledListPopup.InitTexture ();
			_ovenSpriteAnim_grilledListPopup.InitAnimation (6);
		}
	}

	/// <summary>
	/// Shows a two-digit count with digit objects: 47 shows tens entry 4 and ones entry 7. 100 or
	/// more leaves no tens entry shown.
	/// </summary>
	public void StringToSprite (List<GameObject> _ten , List<GameObject> _one , int count) {
		int tens = (int)Mathf.Floor (count * 0.1f);

		ListOrder (_ten , tens);
		ListOrder (_one , count % 10);
	}

	/// <summary>
	/// Clears the back-key state so back cannot close the name input, then pauses and slides in
	/// popup 21.
	/// </summary>
	public void OpenInputNamePopup () {
		GameData.Instance._backKeyMN._backKeyState = BackKeyMN.BackKeyState.none;
		Time.timeScale = 0;
		_tweenPos[21].gameObject.SetActive (true);
		TweenPos (_tweenPos , 21);
	}

	/// <summary>
	/// Resumes play unless a tutorial is running, without checking the popup flags.
	/// </summary>
	public void CloseInputNamePopup () {

		if (!GameData.Instance._isNowTutorial)		Time.timeScale = 1;

		_tweenPos[21].gameObject.SetActive (false);
		TweenPos (_tweenPos , 21 , false);
	}

	/// <summary>
	/// Type 0 and type 1 choose the result message; any other type leaves the previous message and
	/// just shows the popup.
	/// </summary>
	public void ShowInputResultPopup (int type = 0) {

		switch (type) {
		case 0:
			_labelList[61].text = Localization.Get("UI_TITLE_162");
			break;
		case 1:
			_labelList[61].text = Localization.Get("UI_TITLE_166");
			break;
		}

		_titleNameResultPopup.SetActive (true);
	}

	public void CloseInputResultPopup () {
		_titleNameResultPopup.SetActive (false);
	}

	public void PasteText () {
		UniClipboard.GetText();
	}
	
	public void CopyText (string text) {
		UniClipboard.SetText(text);
	}




	/// <summary>
	/// Puts the placeholder dust texts in place before any dust value is known.
	/// </summary>
	public void UIApplyForMDInit() {
		_labelList[69].text = Localization.Get("UI_TITLE_244");
		_labelList[70].text = Localization.Get("UI_TITLE_245");	
		_labelList[71].text = Localization.Get("UI_TITLE_246");	
	}



	/// <summary>
	/// Redraws the three dust labels from the current dust grade and optionally shows a toast. The
	/// _toastPopup parameter hides the field of the same name inside this method.
	/// </summary>
	public void UIApplyForMD (bool change = false , bool _toastPopup = true) {
		Debug.Log ("미세먼지 수치를 새로 그려줍니다.");

		GameData.DustGradeValue dgv = GameData.Instance._nowDustGradeValue;

		// Grade 0 shows fixed texts. Other grades show the region, the quoted comment, and the
		// value with its grade and buff.
		if (dgv.grade == 0) {
			_labelList[69].text = Localization.Get("UI_TITLE_247");
			_labelList[70].text = Localization.Get("UI_TITLE_248");	
			_labelList[71].text = Localization.Get("UI_TITLE_249");	
		}

		else {
			string toString;
			
			toString = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("MICRODUST_EFFET0"), GameData.Instance._dustLocalText[GameData.Instance._nowDustLocalCode]);
			_labelList[69].text = toString;

			toString = "\" " + dgv.ment + " \"";
			_labelList[70].text = toString;

			string buff = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("MICRODUST_EFFET1"), (dgv.buff * 100).ToString("N0"));
			// For example, a value of 35.456 with a buff of 0.1 reads "35.46 : grade : " followed
			// by the buff sentence built with 10.
			toString = GameData.Instance._nowDustValue.ToString("N2") + " : " + dgv.gradeText+ " : " + buff;
			_labelList[71].text = toString;
		}
		
		// change true uses the grade-changed message; otherwise the current-grade message is
		// shown.
		if (_toastPopup == true) {
			if (change == true) {
				string param0 = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("MICRODUST_EFFET2"), dgv.gradeText);
				ToastPopup (param0);
			}
			
			else {
				string param0 = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("MICRODUST_EFFET3"), dgv.gradeText);
				ToastPopup (param0);
			}
		}
	}




	public GameObject _mdLocalPopObj;
	/// <summary>
	/// Opening and closing the dust-region popup also switches the back-key state, so back closes
	/// it while it is open.
	/// </summary>
	public void PopUpMDLocal () {
		_mdLocalPopObj.SetActive (true);

		GameData.Instance._backKeyMN.MicrodustRegion ();
	}

	public void PopCloseMDLocal () {
		_mdLocalPopObj.SetActive (false);

		GameData.Instance._backKeyMN.Normal ();
	}



	/// <summary>
	/// Toggles notifications. Turning them off sets local topic 99; turning them on sets topic 0
	/// and shows a confirmation notice. The label is refreshed in both cases.
	/// </summary>
	public void SetNotification () {
		
		bool enabled = true;
		
		if (GameData.Instance._playerData._notification == enabled) {
			
			
			GameData.Instance._firebaseMN.SetLocalTopic(99);
			
			GameData.Instance._playerData._notification = false;
		}

		else {			
			GameData.Instance._firebaseMN.SetLocalTopic(0);
			GameData.Instance._playerData._notification = true;
			ShowNotificationSet ();
		}

		SerNotifiText ();
	}





	public void ShowNotificationSet () {

		string param0 = Localization.Get("NOTIFICATION_ON");
		NoticePopupOpen(0 , param0 , null , "CloseAllNoticePopup" , 0);
	}





	/// <summary>
	/// Sets label 72 from the saved notification flag.
	/// </summary>
	public void SerNotifiText () {
		bool enabled = true;
		
		if (GameData.Instance._playerData._notification == false) {
			_labelList[72].text = "Notification\nOFF";
		}

		else if (GameData.Instance._playerData._notification == enabled) {
			_labelList[72].text = "Notification\nON";
		}
	}

	/// <summary>
	/// Marks the saved language in the selector. Its index mapping must match the names array in
	/// LanguageSelect; any unknown name falls back to entry 1.
	/// </summary>
	public void OpenLangugeSet () {
		_languagePopup.SetActive (true);
		switch (GameData.Instance._playerData._language) {
		case "Korean":
			ListOrder (_languageSelectList, 0);
			break;
		case "ChineseTraditional":
			ListOrder (_languageSelectList, 3);
			break;
		case "English":
			ListOrder (_languageSelectList, 1);
			break;
		case "Japanese":
			ListOrder (_languageSelectList, 2);
			break;
		case "ChineseSimplified":
			ListOrder (_languageSelectList, 4);
			break;
		default:
			ListOrder (_languageSelectList, 1);
			break;
		}
	}

	// 언어 선택 (0 Korean, 1 English, 2 Japanese, 3 ChineseTraditional, 4 ChineseSimplified, as in OpenLangugeSet)
	public void LanguageSelect (int num) {
		// An index outside 0 to 4 throws on the array access before anything is saved.
		_languageNumber = num;
		string[] names = { "Korean", "English", "Japanese", "ChineseTraditional", "ChineseSimplified" };
		// The chosen name is written to player data, to PlayerPrefs and to the active
		// localization, and then the fame list and the recommend code are refreshed in the new
		// language.
		GameData.Instance._playerData._language = names[_languageNumber];
		PlayerPrefs.SetString ("LanguageChange", names[_languageNumber]);
		Localization.language = names[_languageNumber];
		GameData.Instance._famouesMN.LanguageChangeFamouseList ();
		GameData.Instance._serverMN.ChangeRecommandCodeLan ();
	}

	/// <summary>
	/// Label 73 is updated only here, so the option popup shows the new language once the selector
	/// is closed.
	/// </summary>
	public void CloseLanguagePopup () {
		_labelList [73].text = GameData.Instance._playerData._language;
		_languagePopup.SetActive (false);
	}
}
