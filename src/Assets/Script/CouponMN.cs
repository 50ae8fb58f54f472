/*
 * Redeems coupon codes typed into a UI input. A short local check either shows an error or passes
 * the code to the server manager's CouponChk coroutine. ConfirmCouponUse then shows a localized
 * confirmation whose callback name selects one of the GetCouponReward_ methods. couponValue
 * carries the amount or key from ConfirmCouponUse to that callback, so the confirmation has to
 * come before the reward call. Each reward method clears the input and calls Done on GameData's
 * reward object when one is set, and ErrorRespon reports failures and switches off the loading
 * indicator that ChkCoupon turned on.
 */
using UnityEngine;

public class CouponMN : MonoBehaviour
{
    public UIInput _codeInput;

    /// <summary>
    /// Amount or key remembered from the last ConfirmCouponUse: a gold or diamond count for types 0
    /// and 1, a staff table key for type 2, the value passed to StaffClass for type 3, and a store
    /// key and list index for type 4.
    /// </summary>
    public int couponValue;
    private void Awake()
    {
        // Registers this instance in the GameData singleton so other managers can reach it.
        GameData.Instance._couponMN = this;
    }

    public void ChkCoupon() 
    {
        // The loading indicator is turned on first; the error path turns it off again in
        // ErrorRespon.
        GameData.Instance._loadingDelay.LoadingOnOff(true);

        // Codes of four characters or fewer are rejected as invalid (code 921) without contacting
        // the server.
        if (_codeInput.value.Length > 4)
        {
            // Input that still equals the localized COUPON_INPUT text is treated as though nothing
            // had been typed.
            if (_codeInput.value == Localization.Get("COUPON_INPUT"))
            {
                ErrorRespon(921);
            }
            else 
            {
                StartCoroutine(GameData.Instance._serverMN.CouponChk(_codeInput.value));
            }
        }
        else 
        {
            ErrorRespon(921);
        }

    }

    /// <summary>
    /// couponType picks both the message and the reward method. Types 0 and 1 show a localized
    /// title with couponCount, 2 shows a staff name, 3 shows a grade letter from StaffClass, and 4
    /// shows a store name. Any other type leaves the message empty.
    /// </summary>
    public void ConfirmCouponUse(int couponType, int couponCount, bool rewardChk = true)
    {
        string _temp = string.Empty;
        switch (couponType) 
        {
            case 0:
                _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_SUCCES_0"), Localization.Get("UI_TITLE_97"), couponCount.ToString());
                break;

            case 1:
                _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_SUCCES_0"), Localization.Get("UI_TITLE_96"), couponCount.ToString());
                break;

            case 2:
                GameData.StaffLoadData _staffLoadData = GameData.Instance._staffLoadDataDic[couponCount];
                _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_SUCCES_1"), Localization.Get(_staffLoadData.nameCode));
                break;

            case 3:
                GameData.StaffLoadData _staffLoadData1 = GameData.Instance._staffLoadDataDic[couponCount];
                _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_SUCCES_2"), StaffClass(couponCount));
                break;

            case 4:
                GameData.StoreLoadData _storeLoadData = GameData.Instance._storeLoadDataDic[couponCount];
                _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_SUCCES_3"), Localization.Get(_storeLoadData.nameCode));
                break;
        }

        // Stored before the popup opens so the chosen GetCouponReward_ method can read it when the
        // popup fires its callback.
        couponValue = couponCount;

        // The callback name is built from the type, e.g. type 2 gives "GetCouponReward_2", which
        // has to match one of the methods below on this gameObject.
        GameData.Instance._uiMN.NoticePopupOpen(1, _temp, this.gameObject, "GetCouponReward_" + couponType, 0);
    }

    /// <summary>
    /// Builds the same per-type wording as ConfirmCouponUse from the REWARD_EXPLAIN keys and
    /// returns it without storing anything or opening a popup; unknown types return an empty
    /// string.
    /// </summary>
    public string RewardExplain(int rewardType, int rewardValue) 
    {
        string _explain = string.Empty;

        switch (rewardType) 
        {
            case 0:
                _explain = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("REWARD_EXPLAIN_0"), Localization.Get("UI_TITLE_97"), rewardValue.ToString());
                break;

            case 1:
                _explain = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("REWARD_EXPLAIN_0"), Localization.Get("UI_TITLE_96"), rewardValue.ToString());
                break;

            case 2:
                GameData.StaffLoadData _staffLoadData = GameData.Instance._staffLoadDataDic[rewardValue];
                _explain = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("REWARD_EXPLAIN_1"), Localization.Get(_staffLoadData.nameCode));
                break;

            case 3:
                GameData.StaffLoadData _staffLoadData1 = GameData.Instance._staffLoadDataDic[rewardValue];
                _explain = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("REWARD_EXPLAIN_2"), StaffClass(rewardValue));
                break;

            case 4:
                GameData.StoreLoadData _storeLoadData = GameData.Instance._storeLoadDataDic[rewardValue];
                _explain = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("REWARD_EXPLAIN_3"), Localization.Get(_storeLoadData.nameCode));
                break;
        }

        return _explain;
    }
    /// <summary>
    /// Reward for type 0: reports couponValue, adds it as gold, then clears the input.
    /// </summary>
    public void GetCouponReward_0()
    {
        string _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_REWARD_0"), couponValue.ToString());
        GameData.Instance._uiMN.NoticePopupOpen(0, _temp, null, "CloseAllNoticePopup", 0);
        GameData.Instance._gm.GoldGet(couponValue);
        _codeInput.value = string.Empty;
        if (GameData.Instance._rewardObj != null) 
        {
            GameData.Instance._rewardObj.Done();
        }
    }

    /// <summary>
    /// Same as type 0, but grants couponValue diamonds through DiaGet.
    /// </summary>
    public void GetCouponReward_1()
    {
        string _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_REWARD_1"), couponValue.ToString());
        GameData.Instance._uiMN.NoticePopupOpen(0, _temp, null, "CloseAllNoticePopup", 0);

        GameData.Instance._gm.DiaGet(couponValue);
        _codeInput.value = string.Empty;
        Debug.Log(GameData.Instance._rewardObj);

        if (GameData.Instance._rewardObj != null)
        {
            GameData.Instance._rewardObj.Done();
        }
    }

    /// <summary>
    /// Closes the confirmation and hands the staff key to the staff manager; setting Time.timeScale
    /// to 0 pauses time-scaled updates.
    /// </summary>
    public void GetCouponReward_2() 
    {
        GameData.Instance._uiMN.CloseAllNoticePopup();

        GameData.Instance._staffMN.GetStaff(couponValue);
        Time.timeScale = 0;
        _codeInput.value = string.Empty;

        if (GameData.Instance._rewardObj != null)
        {
            GameData.Instance._rewardObj.Done();
        }
    }

    /// <summary>
    /// Passes couponValue, the same number StaffClass turned into a grade letter, to
    /// _gotchaMN.GetStaff_Index.
    /// </summary>
    public void GetCouponReward_3()
    {
        GameData.Instance._uiMN.CloseAllNoticePopup();
        GameData.Instance._gotchaMN.GetStaff_Index(couponValue);
        _codeInput.value = string.Empty;

        if (GameData.Instance._rewardObj != null)
        {
            GameData.Instance._rewardObj.Done();
        }
    }

    public void GetCouponReward_4()
    {
        // couponValue serves both as the index into _storeList and as the key into
        // _storeLoadDataDic below, so the two have to line up; the selected StoreObjMN also
        // becomes GameData's current _storeObjMN.
        GameData.Instance._storeObjMN = GameData.Instance._storeMN._storeList[couponValue].GetComponent<StoreObjMN>();
        _codeInput.value = string.Empty;

        if (GameData.Instance._rewardObj != null)
        {
            GameData.Instance._rewardObj.Done();
        }

        // Both flags are set before PurchaseStoreDone so that call runs with them already in
        // place.
        GameData.Instance._storeObjMN.closeForce = false;
        GameData.Instance._storeObjMN.notCost = true;
        GameData.Instance._storeObjMN.PurchaseStoreDone();

        GameData.StoreLoadData _storeLoadData = GameData.Instance._storeLoadDataDic[couponValue];
        string _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("UI_TITLE_257"), Localization.Get(_storeLoadData.nameCode));

        GameData.Instance._uiMN.NoticePopupOpen(0, _temp, null, "CloseAllNoticePopup", 0);
    }
   

    /// <summary>
    /// Maps 1 to 6 onto the letters E, D, C, B, A and S; any other value returns an empty string.
    /// </summary>
    public string StaffClass(int count) 
    {
        UnityEngine.Debug.Log("직원 등급" + count);
        string _temp  = string.Empty;
        switch (count) 
        {
            case 1:
                _temp = "E";
                break;

            case 2:
                _temp = "D";
                break;

            case 3:
                _temp = "C";
                break;

            case 4:
                _temp = "B";
                break;

            case 5:
                _temp = "A";
                break;

            case 6:
                _temp = "S";
                break;
        }
        return _temp;
    }

    /// <summary>
    /// Codes outside 921–924 leave the message empty but still open the popup.
    /// </summary>
    public void ErrorRespon(int type)
    {
        string _temp = string.Empty;
        switch (type) 
        {
            //유요하지 않은 코드
            case 921:
                _temp = Localization.Get("COUPONE_RETURN_0");
                break;

            //이미 사용된 코드
            case 922:
                _temp = Localization.Get("COUPONE_RETURN_1");
                break;

            //일치하는 보상타입 없음
            case 923:
                _temp = Localization.Get("COUPONE_RETURN_2");
                break;

            //데이터 베이스 체크 실패
            case 924:
                _temp = Localization.Get("COUPONE_RETURN_3");
                break;
        }

        GameData.Instance._uiMN.NoticePopupOpen(0, _temp, null, string.Empty, 1);
        // Whatever the code, the input is cleared and the loading indicator from ChkCoupon is
        // switched off.
        _codeInput.value = string.Empty;
        GameData.Instance._loadingDelay.LoadingOnOff(false);
    }
}
