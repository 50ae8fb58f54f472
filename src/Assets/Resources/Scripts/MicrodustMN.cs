/*
 * Tracks the player's microdust pollution and a separate real-world dust monitor.
 * ApplyMicrodustState turns the microDust value into a grade against the ascending _microdustState
 * thresholds, updates labels, toasts grade changes and tweens a cloud. InitMicrodust fills the
 * grade table and then calls it. The gold, ad and diamond actions lower microDust through the tax
 * manager, and only the gold path refreshes the table itself. The monitor side fills shared grade
 * and region tables in GameData and stores the chosen region in player data; while _nowDustUse is
 * set, Update polls the server at an interval, and DefineGrade maps the fetched value to one of
 * five grades.
 */
using System.Collections.Generic;
using UnityEngine;

public class MicrodustMN : MonoBehaviour {
    public UILabel _currentMicrodust;
    public UILabel _currentMicorodustTitle;

    /// <summary>
    /// Ascending microdust thresholds, one per grade row. Index 6 is also the top limit checked in
    /// ApplyMicrodustState, so the list needs at least seven entries.
    /// </summary>
    public List<int> _microdustState = new List<int>();
    public List<string> _title = new List<string>();
    public List<int> _goldPerSec = new List<int>();

    public List<GameObject> _select = new List<GameObject>();

    public List<UILabel> _indexLabel = new List<UILabel>();
    public List<UILabel> _titleLabel = new List<UILabel>();
    public List<UILabel> _microdustRangeLabel = new List<UILabel>();
    public List<UILabel> _goldPerSecLabel = new List<UILabel>();

    public UILabel _adReduseMicrodustLabel;
    public UILabel _diaReduseMicrodustLabel;
    public UILabel _currentMicrodustGradeNum;

    /// <summary>
    /// Grade index computed by ApplyMicrodustState and used to index _title and _select.
    /// tempCurrentGrade keeps the previous result so that a change can be toasted.
    /// </summary>
    public int currnetGrade;
    public int tempCurrentGrade;

    public TweenPosition _cloudObj;

    /// <summary>
    /// Seconds since the last server poll of the dust monitor; a poll fires once this passes
    /// _timerForMonitorLim.
    /// </summary>
    public float _timerForMonitor;
    public float _timerForMonitorLim;

    void Awake() {
        // Registers in GameData so that other managers can call it through GameData.Instance.
        GameData.Instance._microdustMN = this;
    }

	// Use this for initialization
	void Start () {
        // Applies grade 0 from the shared table if it is already filled, and refreshes the monitor
        // UI.
        InitGrade();
    }
	
	// Update is called once per frame
	void Update () {
        // Counts only while the monitor is on. When it is off, the timer is parked at the limit,
        // so turning the monitor on triggers a poll within two frames.
        if (GameData.Instance._nowDustUse) {
            if (_timerForMonitor > _timerForMonitorLim) {
                _timerForMonitor = 0f;
                GameData.Instance._serverMN.GetMicroDust();
            }
            else if (Time.timeScale == 0f) {
                _timerForMonitor += Time.unscaledDeltaTime;
            }
            else {
                _timerForMonitor += Time.deltaTime;
            }
        }
        else {
            _timerForMonitor = _timerForMonitorLim;
        }
	}

    public void InitMicrodust() {
        // Fills one row per title, so every label list must hold at least as many entries as
        // _title.
        for (int i = 0; i < _title.Count; i++) {
            _indexLabel[i].text = (i + 1).ToString();
            _titleLabel[i].text = Localization.Get(_title[i]);
            switch (i) {
                // Rows 0 and 6 show a single threshold with a suffix. Every other row shows the
                // range from the previous threshold to its own; thresholds of 2000 and 5000 would
                // give "2,000~5,000".
                case 0: case 6: {
                    if (i == 0) {
                        _goldPerSecLabel[i].text = string.Format("{0:n0}", _microdustState[i]) + Localization.Get("UI_TITLE_102");
                    }
                    else {
                        _goldPerSecLabel[i].text = string.Format("{0:n0}", _microdustState[i]) + Localization.Get("UI_TITLE_101");
                    }
                }
                    break;
                default: {
                    _goldPerSecLabel[i].text = string.Format("{0:n0}", _microdustState[i - 1]) + "~" + string.Format("{0:n0}", _microdustState[i]);
                }
                    break;
            }
            // The per-time gold amount goes into _microdustRangeLabel, while _goldPerSecLabel
            // above received the thresholds.
            _microdustRangeLabel[i].text = _goldPerSec[i] + "/" + Localization.Get("UI_TITLE_23");
        }
        // Shows the ad reduction as a percent: a base of 20 plus the research bonus fraction times
        // 100, so a bonus of 0.05 displays 25. The diamond line uses a base of 50.
        _adReduseMicrodustLabel.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("UI_TITLE_115"), ((20f + GameData.Instance._researchCenterMN.AdsMicrodustDecrease() * 100f)).ToString());
        _diaReduseMicrodustLabel.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("UI_TITLE_116"), ((50f + GameData.Instance._researchCenterMN.DiaMicrodustDecrease() * 100f)).ToString());

        ApplyMicrodustState();
    }

    /// <summary>
    /// Derives the grade from microDust and pushes it to the UI. The table should be filled first,
    /// which InitMicrodust does before calling this.
    /// </summary>
    public void ApplyMicrodustState() {

        // Below 2000 the grade is 0. Otherwise the thresholds are scanned from the top down, and
        // the first one that microDust exceeds sets the grade to its index plus one; if none is
        // exceeded, the previous grade stays.
        if (GameData.Instance._playerData.microDust >= 2000) {
            for (int i = _title.Count - 1; i >= 0; i--) {
                if (GameData.Instance._playerData.microDust > _microdustState[i]) {
                    // The guard reads the previous grade: if it was 7 or more, the new grade is
                    // held at 6 instead of i + 1.
                    if (currnetGrade < 7)
                        currnetGrade = i + 1;
                    else
                        currnetGrade = 6;
                    break;
                }
            }
        }
        else {
            currnetGrade = 0;
        }

        // Exceeding threshold 6 forces grade 6, sets gold to zero and advances the tax manager to
        // its next data.
        if (GameData.Instance._playerData.microDust > _microdustState[6]) {
            currnetGrade = 6;
            GameData.Instance._playerData.gold = 0;
            GameData.Instance._taxMN.NextTaxData();
        }
        // No toast is shown when the previous grade was 0, which also covers the first call. A
        // higher previous grade shows TOAST_TITLE_2 and a lower one shows TOAST_TITLE_3.
        if ((tempCurrentGrade != currnetGrade) && (tempCurrentGrade != 0)) {
            if (tempCurrentGrade > currnetGrade) {
                string toastPopUp = Localization.Get("TOAST_TITLE_2");
                GameData.Instance._uiMN.ToastPopup(toastPopUp);
            }
            else {
                string toastPopUp = Localization.Get("TOAST_TITLE_3");
                GameData.Instance._uiMN.ToastPopup(toastPopUp);
            }
        }
        // Displays the grade one-based.
        _currentMicrodustGradeNum.text = (currnetGrade + 1).ToString();
        tempCurrentGrade = currnetGrade;
        // Maps microDust linearly onto a y position, starting at 135 and dropping 0.011 per unit:
        // 1000 gives 124, 10000 gives 25, and anything from about 20455 up clamps at -90.
        float cloudPos = (float)(135 - (135 + 85) * GameData.Instance._playerData.microDust * 0.00005f);
        if (cloudPos <= -90f) {
            cloudPos = -90f;
        }
        // The tween restarts from the cloud's current y, so repeated calls move it smoothly from
        // wherever it is instead of jumping.
        _cloudObj.from = new Vector3(0, _cloudObj.transform.localPosition.y, 0);
        _cloudObj.to = new Vector3(0, cloudPos, 0);
        _cloudObj.ResetToBeginning();
        _cloudObj.PlayForward();
        _cloudObj.enabled = true;

        // Highlights the row that matches the grade among the _select objects.
        GameData.Instance._uiMN.ListOrder(_select, currnetGrade, true);
        _currentMicrodust.text = GameData.Instance._playerData.microDust.ToString("N2");
        _currentMicorodustTitle.text = Localization.Get(_title[currnetGrade]);
    }


    /// <summary>
    /// Costs 1000 gold and needs microDust above 0; either shortfall opens a one-button notice
    /// instead.
    /// </summary>
    public void DecreaseMicrodust_Gold() {
		if (GameData.Instance._playerData.gold >= 1000) {
            if (GameData.Instance._playerData.microDust > 0) {
                DecreaseMicrodust_Gold_Done();
                GameData.Instance._firebaseMN.LogEvent("dustCoin", string.Empty);
            }
            else {
                string warningText = Localization.Get("UI_TITLE_222");
                GameData.Instance._uiMN.NoticePopupOpen(0, warningText, null, string.Empty, 1);
            }
        }
        else {
            string warningText = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("GOLD_LACK"));
            GameData.Instance._uiMN.NoticePopupOpen(0, warningText, null, string.Empty, 1);
        }
	}
	/// <summary>
	/// Takes the gold, lowers microDust by a flat 500 through the tax manager, then rebuilds the
	/// table and the grade display. It is public and does none of the checks above.
	/// </summary>
	public void DecreaseMicrodust_Gold_Done() {
		GameData.Instance._gm.GoldGet (-1000, true);
        GameData.Instance._taxMN.ApplyTaxData(2, 0, -500);
        InitMicrodust ();
        GameData.Instance._uiMN.CloseAllNoticePopup();
    }
    /// <summary>
    /// The ad manager handles the popup and the reduction.
    /// </summary>
    public void DecreaseMicrodust_Ads() {
        GameData.Instance._adsManager.PopupDecreaseMicrodust();
    }
    /// <summary>
    /// Needs one diamond and some microDust, then asks for confirmation. The popup calls
    /// DecreaseMicrodust_Dia_Done on this object by name, so renaming that method breaks the
    /// confirm button.
    /// </summary>
    public void DecreaseMicrodust_Dia() {
        if (GameData.Instance._playerData.diamond >= 1) {
            if (GameData.Instance._playerData.microDust > 0) {
                string warningText = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("DIA_DC_MICRODUST"), "1", ((50f + GameData.Instance._researchCenterMN.DiaMicrodustDecrease() * 100f)).ToString());
                GameData.Instance._uiMN.NoticePopupOpen(1, warningText, gameObject, "DecreaseMicrodust_Dia_Done", 0);
            }
            else {
                string warningText = Localization.Get("UI_TITLE_222");
                GameData.Instance._uiMN.NoticePopupOpen(0, warningText, null, string.Empty, 1);
            }
        }
        else {
            string warningText = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("DIA_LACK"));
            GameData.Instance._uiMN.NoticePopupOpen(0, warningText, null, string.Empty, 1);
        }
    }
    public void DecreaseMicrodust_Dia_Done() {
        GameData.Instance._firebaseMN.LogEvent("dustDia", string.Empty);
        GameData.Instance._gm.DiaGet(-1);
        // Removes (0.5 + research bonus) of the current microDust, so 4000 with a 0.1 bonus drops
        // by 2400. Unlike the gold path, it does not call InitMicrodust here.
        GameData.Instance._taxMN.ApplyTaxData(2, 0, (float)GameData.Instance._playerData.microDust * (-0.5f - GameData.Instance._researchCenterMN.DiaMicrodustDecrease()));
        GameData.Instance._uiMN.CloseAllNoticePopup();
    }

    /// <summary>
    /// Fills the shared grade and region text tables. Keys that are already present are kept, so
    /// calling it again does not overwrite earlier entries.
    /// </summary>
    public void InitDustValue() {
        // Five monitor grades, 0 to 4, each with a localized name, a description and a buff;
        // DefineGrade indexes this table directly by 0 to 4.
        for (int i = 0; i < 5; i++) {
            GameData.DustGradeValue value = default(GameData.DustGradeValue);
            switch (i) {
                case 0: {
                        value.grade = 0;
                        value.gradeText = Localization.Get("MICRODUST_STATE0");
                        value.ment = Localization.Get("MICRODUST_STATE_EXP0");
                        value.buff = 0f;
                        break;
                    }
                case 1: {
                        value.grade = 1;
                        value.gradeText = Localization.Get("MICRODUST_STATE1");
                        value.ment = Localization.Get("MICRODUST_STATE_EXP1");
                        value.buff = 0.2f;
                        break;
                    }
                case 2: {
                        value.grade = 2;
                        value.gradeText = Localization.Get("MICRODUST_STATE2");
                        value.ment = Localization.Get("MICRODUST_STATE_EXP2");
                        value.buff = 0.1f;
                        break;
                    }
                case 3: {
                        value.grade = 3;
                        value.gradeText = Localization.Get("MICRODUST_STATE3");
                        value.ment = Localization.Get("MICRODUST_STATE_EXP3");
                        value.buff = 0.02f;
                        break;
                    }
                case 4: {
                        value.grade = 4;
                        value.gradeText = Localization.Get("MICRODUST_STATE4");
                        value.ment = Localization.Get("MICRODUST_STATE_EXP4");
                        value.buff = 0f;
                        break;
                    }
            }

            if (!GameData.Instance._dustGradeValueDic.ContainsKey(value.grade)) {
                GameData.Instance._dustGradeValueDic.Add(value.grade, value);
            }
        }

        // Region names keyed by codes 0 to 13, taken from the matching localization keys.
        for (int i = 0; i < 14; i++) {
            string local = string.Empty;

            switch (i) {
                case 0: {
                        local = Localization.Get("KOR_REGION_0");
                        break;
                    }
                case 1: {
                        local = Localization.Get("KOR_REGION_1");
                        break;
                    }
                case 2: {
                        local = Localization.Get("KOR_REGION_2");
                        break;
                    }
                case 3: {
                        local = Localization.Get("KOR_REGION_3");
                        break;
                    }
                case 4: {
                        local = Localization.Get("KOR_REGION_4");
                        break;
                    }
                case 5: {
                        local = Localization.Get("KOR_REGION_5");
                        break;
                    }
                case 6: {
                        local = Localization.Get("KOR_REGION_6");
                        break;
                    }
                case 7: {
                        local = Localization.Get("KOR_REGION_7");
                        break;
                    }
                case 8: {
                        local = Localization.Get("KOR_REGION_8");
                        break;
                    }
                case 9: {
                        local = Localization.Get("KOR_REGION_9");
                        break;
                    }
                case 10: {
                        local = Localization.Get("KOR_REGION_10");
                        break;
                    }
                case 11: {
                        local = Localization.Get("KOR_REGION_11");
                        break;
                    }
                case 12: {
                        local = Localization.Get("KOR_REGION_12");
                        break;
                    }
                case 13: {
                        local = Localization.Get("KOR_REGION_13");
                        break;
                    }
                case 99: {
                        local = Localization.Get("KOR_REGION_99");
                        break;
                    }
            }

            if (!GameData.Instance._dustLocalText.ContainsKey(i)) {
                GameData.Instance._dustLocalText.Add(i, local);
            }
        }
    }

    /// <summary>
    /// Restores the monitor from saved player data at load. The grade table is filled first because
    /// later grade lookups read it.
    /// </summary>
    public void InitMDmonitor() {
        InitDustValue();
        if (GameData.Instance._playerData._useMDMonitor) {
            GameData.Instance._nowDustUse = true;
            GameData.Instance._nowDustLocalCode = GameData.Instance._playerData._useMDMonitorLocalCode;
            GameData.Instance._uiMN.UIApplyForMDInit();

            if (GameData.Instance._playerData._notification) {
                if (GameData.Instance._firebaseMN._tokenResult) {
                    // Only when notifications are on and the token request has succeeded, the push
                    // topic is set to the region code plus one, so region 0 subscribes to topic 1.
                    int localCode = GameData.Instance._nowDustLocalCode + 1;
                    GameData.Instance._firebaseMN.SetLocalTopic(localCode);
                }
            }
        }
        else {
            GameData.Instance._nowDustUse = false;
            InitGrade();
        }
    }

    public void InitGrade() {
        // Guarded so that an unfilled table leaves the current grade value as it is.
        if (GameData.Instance._dustGradeValueDic.ContainsKey(0)) {
            GameData.Instance._nowDustGradeValue = GameData.Instance._dustGradeValueDic[0];
        }

        GameData.Instance._uiMN.UIApplyForMD(false, false);
    }

    /// <summary>
    /// Maps the fetched dust value to a grade: above 151 is 4, above 81 is 3, above 31 is 2, 0 or
    /// below is 0, and anything else is 1. So 31 gives 1 and 100 gives 3. The table must be filled,
    /// or the dictionary lookup throws.
    /// </summary>
    public void DefineGrade() {
        int currentGrade = GameData.Instance._nowDustGradeValue.grade;
        bool showToast = false;

        double value = GameData.Instance._nowDustValue;
        int valueIndex = 0;

        if (value > 151) {
            valueIndex = 4;
        }
        else if (value > 81) {
            valueIndex = 3;
        }
        else if (value > 31) {
            valueIndex = 2;
        }
        else if (value <= 0) {
            valueIndex = 0;
        }
        else {
            valueIndex = 1;
        }
        GameData.Instance._nowDustGradeValue = GameData.Instance._dustGradeValueDic[valueIndex];

        // Toasts only when the grade has actually changed since the last result.
        if (currentGrade != GameData.Instance._nowDustGradeValue.grade) {
            showToast = true;
        }

        GameData.Instance._uiMN.UIApplyForMD(showToast, true);
    }

    public void SetDustMonitor() {
        // Region choice is limited by a flag that is stored as 1 after a choice; while it is 1, a
        // notice is shown instead of the region picker.
        if (GameData.Instance._playerData._oneDaySelectRegionMicrodust != 1) {
            GameData.Instance._uiMN.PopUpMDLocal();   
        }
        else {
            string message = Localization.Get("UI_TITLE_251");
            GameData.Instance._uiMN.NoticePopupOpen(0, message, null, "CloseAllNoticePopup", 0);
        }
    }

    /// <summary>
    /// Called by the region picker with the chosen code.
    /// </summary>
    public void SetDustLocalChoose(int value) {
        GameData.Instance._uiMN.PopCloseMDLocal();

        GameData.Instance._nowDustLocalCode = value;
        SetDustMonitorDone();
    }

    public void SetDustMonitorDone() {
        GameData.Instance._nowDustUse = true;
        GameData.Instance._playerData._oneDaySelectRegionMicrodust = 1;
        GameData.Instance._playerData._useMDMonitor = true;
        GameData.Instance._playerData._useMDMonitorLocalCode = GameData.Instance._nowDustLocalCode;
        GameData.Instance._uiMN.UIApplyForMDInit();

        string tempText = Localization.Get("MICRODUST_RESULT");
        GameData.Instance._uiMN.NoticePopupOpen(0, tempText, null, "CloseAllNoticePopup", 0);

        // Set high so that the next Update passes the limit and polls the server for the new
        // region right away, as long as the limit is below 1800.
        _timerForMonitor = 1800f;

        if (GameData.Instance._playerData._notification) {
            if (GameData.Instance._firebaseMN._tokenResult) {
                int localCode = GameData.Instance._nowDustLocalCode + 1;
                GameData.Instance._firebaseMN.SetLocalTopic(localCode);
            }
        }
    }

    /// <summary>
    /// Closing the picker without choosing turns the monitor off for this session only; the saved
    /// _useMDMonitor is not cleared.
    /// </summary>
    public void SetDustMonitorCancle() {
        GameData.Instance._uiMN.PopCloseMDLocal();

        GameData.Instance._nowDustUse = false;
        InitGrade();
    }
}
