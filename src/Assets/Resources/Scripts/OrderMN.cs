/*
 * Spawns and restores the restaurant's queue of client orders. Update adds a client through
 * AddOrderObj on a timer while fewer than ten are waiting. AddOrderObj rolls a normal or special
 * guest, takes an object from _clientWaitingPool through OrderListChk and configures its OrderObj.
 * Normal clients are written to player data by SaveOrderData, keyed by queue position, and
 * InitClient rebuilds them from that data at load; special guests are not saved. Challenge mode
 * stops spawning and sends normal clients away.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OrderMN : MonoBehaviour {
    public List<GameObject> _currentOrderList = new List<GameObject>();
    public List<Transform> _clientWaitingPoint = new List<Transform>();
    public OrderObj _currentOrderObj;
    public List<string> _clientTitle = new List<string>();
    public List<int> _orderCount = new List<int>();
    public List<int> _orderCount_Max = new List<int>();
    public List<float> _waitingTimer = new List<float>();
    public List<float> _waitingTimer_Max = new List<float>();
    public List<int> _skillPoint = new List<int>();
    public List<int> _tasteSensitive = new List<int>();
    public List<int> _rewardGold = new List<int>();


    public GameObject _orderObjPrefab;
    public CollectionMN _collectionMN;

    public Transform _clientParent;
    public Transform _exitePoint;
    public Transform _exitPosition;

    /// <summary>
    /// Client ids treated as special guests; each one gets a trust entry in SpecialGuestInfo.
    /// </summary>
    public List<int> _sClassIndex = new List<int>();
    /// <summary>
    /// Texture indexes reserved for special guests; OrderTexture never gives one of these to a
    /// normal client.
    /// </summary>
    public List<int> _sClassDesigonIndex = new List<int>();

    public UIScrollView _scroll;
    public UIGrid _grid;

    public float _saveTimerLimit;

    /// <summary>
    /// Spawn delay factor: 1 normally and 0.8 when the daily check is set, so clients arrive
    /// faster.
    /// </summary>
    public float _timerForDayAndNight = 1f;

    public float _timerLimit;
    public float _respawnDelay;
    public float _timer;

    private float _saveTimer;

    public bool _nowChallengeMode;

    public List<GameObject> _clientWaitingPool = new List<GameObject>();
    public Transform _clientPoolParent;

    /// <summary>
    /// Last computed manager factor applied to the spawn delay.
    /// </summary>
    public float _mValue;



    void Awake() {
        GameData.Instance._orderMN = this;
    }

    // Use this for initialization
    void Start() {
        // Random.Range with ints excludes the maximum, so this is 10 to 19.
        _timerLimit = UnityEngine.Random.Range(10, 20);
    }

    public void TimerReset() {
        _timer = 0f;
    }

    // Update is called once per frame
    void Update() {
        // Spawning runs only in loading state 4, with fewer than ten clients and outside challenge
        // mode.
        if (GameData.Instance._gameLoadingState == 4) {
            if (_currentOrderList.Count < 10) {
                if (!_nowChallengeMode) {
                    _timer += Time.deltaTime;
                    if (!GameData.Instance._gm._dailyChk) {
                        _timerForDayAndNight = 1f;
                    }
                    else {
                        _timerForDayAndNight = 0.8f;
                    }
                    GameData.Instance._uiMN._labelList[24].text = (_respawnDelay).ToString();

                    _mValue = 1 - GameData.Instance._staffBuffMN.ManagerResult(2) * 0.01f;
                    // The delay is base delay × day factor × store skin factor × manager factor ×
                    // fever factor. For example, base 10, day factor 0.8, skin 1, manager value 10
                    // (factor 0.9) and fever 1 give 7.2 seconds.
                    if (_timer > GameData.Instance._currentClientComeDelay * _timerForDayAndNight * GameData.Instance._storeMN.StoreSkin_Skill2() * _mValue * GameData.Instance._feverTimer) {
                        AddOrderObj();
                        _timer = 0f;
                    }
                }
            }
        }
    }


    public void GiveUpSpecialGuest() {
        // Zeroes the waiting timer of the currently selected client.
        OrderObj orderObj = _currentOrderList[GameData.Instance._currentSelectClientOrder].GetComponent<OrderObj>();
        orderObj.TimerZero();
    }

    public void EndChallengeMode() {
        GameData.Instance._uiMN.CloseAllPopup();
        _nowChallengeMode = false;
    }

    /// <summary>
    /// Picks a random character texture that is not a special guest design. On a hit it rerolls and
    /// sets i to -1, so the scan restarts from the first entry.
    /// </summary>
    public int OrderTexture() {
        int index = 0;
        index = UnityEngine.Random.Range(0, GameData.Instance._staffMN._characterTexture.Count);
        for (int i = 0; i < _sClassDesigonIndex.Count; i++) {
            if (index == _sClassDesigonIndex[i]) {
                index = UnityEngine.Random.Range(0, GameData.Instance._staffMN._characterTexture.Count);
                i = -1;
            }
        }
        return index;
    }

    public void SpecialGuestInfo() {
        // Creates the dictionary if saved data had none, then adds a trust-0 entry for every
        // special guest id not yet present; existing trust levels are kept.
        if (GameData.Instance._playerData._specialGuestData == null) {
            GameData.Instance._playerData._specialGuestData = new Dictionary<int, GameData.SpecialGuest>();
        }
        for (int i = 0; i < _sClassIndex.Count; i++) {
            if (!GameData.Instance._playerData._specialGuestData.ContainsKey(_sClassIndex[i])) {
                GameData.Instance._specialGuest.index = _sClassIndex[i];
                GameData.Instance._specialGuest.trustLevel = 0;
                GameData.Instance._playerData._specialGuestData.Add(_sClassIndex[i], GameData.Instance._specialGuest);
            }
        }
    }

    /// <summary>
    /// Returns true when a special guest must not be spawned: during the tutorial, during fever, or
    /// while one is already waiting. This keeps special guests to one at a time.
    /// </summary>
    public bool SpecialGuestChk() {
        bool result = false;
        if (!GameData.Instance._isNowTutorial) {
            if (!GameData.Instance._gm._feverStartChk) {
                for (int i = 0; i < _currentOrderList.Count; i++) {
                    if (_currentOrderList[i].GetComponent<OrderObj>()._specicalGuest) {
                        result = true;
                        break;
                    }
                }
            }
            else {
                result = true;
            }
        }
        else {
            result = true;
        }
        return result;
    }


    public void AddOrderObj() {
        int textureIndex = 0;

        int fameIndex = GameData.Instance._playerData.playerFameLevel;
        GameData.FameData _current = GameData.Instance._fameDataDic[fameIndex];

        List<int> orderType = new List<int>();
        List<int> orderCount = new List<int>();

        float remainTime = 0f;

        // Random.Range with floats includes both ends, and the int call below gives 1 to maxOrder
        // inclusive.
        float randomParamType = UnityEngine.Random.Range(0f, 1f);

        int randomParamOrderCount = UnityEngine.Random.Range(1, _current.maxOrder + 1);

        // A roll at or above the fame level's typeOrderRate, or any blocking condition, gives a
        // normal client who orders fish type 0 in the rolled count.
        if (randomParamType >= _current.typeOrderRate || SpecialGuestChk()) {
            textureIndex = OrderTexture();

            orderType.Add(0);
            orderCount.Add(randomParamOrderCount);
        }
        else {
            int index = UnityEngine.Random.Range(0, _sClassDesigonIndex.Count);

            textureIndex = _sClassDesigonIndex[index];

            // Special guest: the candidates are the first fishTypeRange + 1 fish in the
            // collection, and maxTypeCount of them are drawn without repeats, each ordered
            // maxCreadit times.
            List<int> fishList = new List<int>();

            for (int i = 0; i < _current.fishTypeRange + 1; i++) {
                fishList.Add(_collectionMN._fishIndexList[i]);
            }

            int randomParamTypeCount = _current.maxTypeCount;
            int randomParamCountOrder = _current.maxOrder;

            for (int i = 0; i < randomParamTypeCount; i++) {
                int fishIndex = UnityEngine.Random.Range(0, fishList.Count);

                orderType.Add(fishList[fishIndex]);

                int randomOrderCount = _current.maxCreadit;

                orderCount.Add(randomOrderCount);

                fishList.Remove(fishList[fishIndex]);
            }
        }
        // Wait time shrinks by half a second per fame level and grows by 5 per rolled count plus
        // half the manager value; the count is added for special guests too. For example, fame 4,
        // count 3 and manager 10 give 23 to 28, plus 15, plus 5, so 43 to 48 seconds.
        float fameTimeCut = GameData.Instance._playerData.playerFameLevel * 0.5f;
        remainTime = UnityEngine.Random.Range(25f - fameTimeCut, 30f - fameTimeCut) + randomParamOrderCount * 5 + GameData.Instance._staffBuffMN.ManagerResult(2) * 0.5f;

        // The tutorial always uses a fixed 40 seconds.
        if (GameData.Instance._isNowTutorial) {
            remainTime = 40f;
        }

        // The new client's queue position is the count taken before it is added.
        int listIndex = _currentOrderList.Count;
        GameObject _orderObj = OrderListChk();
        _orderObj.transform.parent = _clientParent;
        OrderObj _current_orderObj = _orderObj.GetComponent<OrderObj>();

        bool dataReset = true;
        // Any order other than a single type-0 entry marks a special guest.
        if (orderType.Count > 1 || orderType[0] != 0) {
            dataReset = false;
            _current_orderObj._specicalGuest = true;
        }
        else {
            dataReset = true;
            _current_orderObj._specicalGuest = false;
        }



        _current_orderObj._orderMN = this;
        _current_orderObj.listOrder = listIndex;
        _current_orderObj.GetInfo(textureIndex, remainTime, 0, GameData.Instance._taxMN._currentSellCost, orderType, orderCount, remainTime, string.Empty);
        // The first client in an empty queue becomes the current order.
        if (_currentOrderList.Count == 0) {
            _currentOrderObj = _current_orderObj;
        }
        _orderObj.transform.localScale = new Vector3(1f, 1f, 1f);
        _currentOrderList.Add(_orderObj);

        // Only normal clients trigger a save; a special guest's arrival leaves the saved list
        // unchanged.
        if (dataReset) {
            SaveOrderData();
        }
    }

    /// <summary>
    /// Returns the first pooled client whose OrderObj reports _infoReset; if none does, pool entry
    /// 0 is reused. The object is activated before it is returned.
    /// </summary>
    public GameObject OrderListChk() {
        GameObject client = null;
        int index = 0;
        for (int i = 0; i < _clientWaitingPool.Count; i++) {
            if (_clientWaitingPool[i].GetComponent<OrderObj>()._infoReset) {
                index = i;
                break;
            }
        }
        client = _clientWaitingPool[index];
        client.SetActive(true);
        return client;
    }

    /// <summary>
    /// Empties the ovens, stops spawning and sends normal clients away without penalty; special
    /// guests stay.
    /// </summary>
    public void ChallengeModeStart() {
        GameData.Instance._kitchenMN.AllOvenEmpty(true);
        _nowChallengeMode = true;
        AllClientExit();
    }

    public void AllClientExit() {
        for (int i = 0; i < _currentOrderList.Count; i++) {
            if (!_currentOrderList[i].GetComponent<OrderObj>()._specicalGuest) {
                _currentOrderList[i].GetComponent<OrderObj>().ExitClientNotPenelty();
            }
        }
        GameData.Instance._uiMN.CloseAllPopup();
    }

    /// <summary>
    /// Rebuilds the saved client dictionary from scratch, keyed by queue position, so the keys skip
    /// positions held by special guests. The shared _clientData is filled for each client. Order
    /// slots 1 and 2 are written only when they exist, and orderTypeCount records how many slots
    /// are meaningful.
    /// </summary>
    public void SaveOrderData() {
        GameData.Instance._playerData._clientDataList.Clear();
        for (int i = 0; i < _currentOrderList.Count; i++) {
            OrderObj orderObj = _currentOrderList[i].GetComponent<OrderObj>();
            if (!orderObj._specicalGuest) {
                GameData.Instance._clientData.gold = orderObj.gold;
                GameData.Instance._clientData.type = orderObj.type;
                GameData.Instance._clientData.purhcaseCount = orderObj.purhcaseCount;
                GameData.Instance._clientData.remainWatingTime = orderObj.remainTime;
                GameData.Instance._clientData.taste = orderObj.taste;
                GameData.Instance._clientData.waitingTime = orderObj.waitingTime;
                GameData.Instance._clientData.orderType_0 = orderObj.orderTypeCount[0];
                if (orderObj.orderTypeCount.Count > 1) {
                    GameData.Instance._clientData.orderType_1 = orderObj.orderTypeCount[1];
                }
                if (orderObj.orderTypeCount.Count > 2) {
                    GameData.Instance._clientData.orderType_2 = orderObj.orderTypeCount[2];
                }
                GameData.Instance._clientData.orderCount_0 = orderObj.orderCount[0];
                if (orderObj.orderCount.Count > 1) {
                    GameData.Instance._clientData.orderCount_1 = orderObj.orderCount[1];
                }
                if (orderObj.orderCount.Count > 2) {
                    GameData.Instance._clientData.orderCount_2 = orderObj.orderCount[2];
                }
                GameData.Instance._clientData.orderTypeCount = orderObj.orderTypeCount.Count;

                GameData.Instance._playerData._clientDataList.Add(i, GameData.Instance._clientData);
            }
        }
        GameData.Instance.SaveData();
        GameData.Instance._uiMN.UIApply();
    }

    /// <summary>
    /// Coroutine run at load. If saved clients exist, the current clients are reset, and the queue
    /// is rebuilt from keys 0 to 9 in order with the saved type, wait, taste, gold, orders and
    /// remaining time.
    /// </summary>
    public IEnumerator InitClient() {
        if (GameData.Instance._playerData._clientDataList == null) {
            GameData.Instance._playerData._clientDataList = new Dictionary<int, GameData.ClientData>();
        }
        if (GameData.Instance._playerData._clientDataList.Count != 0) {
            for (int i = 0; i < _currentOrderList.Count; i++) {
                _currentOrderList[i].GetComponent<OrderObj>().ResetClient();
            }
            _currentOrderList.Clear();

            for (int i = 0; i < 10; i++) {
                if (GameData.Instance._playerData._clientDataList.ContainsKey(i)) {
                    if (_currentOrderList.Count <= 10) {
                        int order = _currentOrderList.Count;
                        var orderObj = OrderListChk();

                        List<int> _orderTypeTemp = new List<int>();
                        List<int> _orderCountTemp = new List<int>();

                        _orderTypeTemp.Clear();
                        _orderCountTemp.Clear();

                        GameData.ClientData clientData = GameData.Instance._playerData._clientDataList[i];
                        int totalOrderTypeCount = clientData.orderTypeCount;

                        // Reads only as many order slots as orderTypeCount says, matching what
                        // SaveOrderData wrote.
                        _orderTypeTemp.Add(GameData.Instance._playerData._clientDataList[i].orderType_0);
                        if (totalOrderTypeCount > 1) {
                            _orderTypeTemp.Add(GameData.Instance._playerData._clientDataList[i].orderType_1);
                        }
                        if (totalOrderTypeCount > 2) {
                            _orderTypeTemp.Add(GameData.Instance._playerData._clientDataList[i].orderType_2);
                        }

                        _orderCountTemp.Add(GameData.Instance._playerData._clientDataList[i].orderCount_0);
                        if (totalOrderTypeCount > 1) {
                            _orderCountTemp.Add(GameData.Instance._playerData._clientDataList[i].orderCount_1);
                        }
                        if (totalOrderTypeCount > 2) {
                            _orderCountTemp.Add(GameData.Instance._playerData._clientDataList[i].orderCount_2);
                        }

                        orderObj.transform.parent = _clientParent;

                        // An entry whose first order count is 0 or less is removed from the save
                        // instead of being restored.
                        if (_orderCountTemp[0] > 0) {
                            OrderObj _orderObj = orderObj.GetComponent<OrderObj>();
                            _orderObj._orderMN = this;
                            _orderObj.listOrder = order;
                            // Staggers each client's first appearance by half a second per saved
                            // key.
                            _orderObj._firstDelayTime = i * 0.5f;
                            _orderObj.GetInfo(GameData.Instance._playerData._clientDataList[i].type,
                            GameData.Instance._playerData._clientDataList[i].waitingTime,
                            GameData.Instance._playerData._clientDataList[i].taste,
                            GameData.Instance._playerData._clientDataList[i].gold,
                            _orderTypeTemp,
                            _orderCountTemp,
                            GameData.Instance._playerData._clientDataList[i].remainWatingTime, _clientTitle[0]);
                            if (order == 0) {
                                _currentOrderObj = _orderObj;
                            }
                            orderObj.transform.localScale = new Vector3(1f, 1f, 1f);
                            _currentOrderList.Add(orderObj);
                        }
                        else {
                            GameData.Instance._playerData._clientDataList.Remove(i);
                        }
                    }
                    else {
                        GameData.Instance._playerData._clientDataList.Remove(i);
                    }
                }
                // Waits 0.2 seconds of real time after every key, present or not, so a full
                // rebuild takes about 2 seconds, even while paused.
                yield return new WaitForSecondsRealtime(0.2f);
            }
        }

        // Runs even when there are no saved clients, so the special guest trust table always
        // exists.
        SpecialGuestInfo();
        yield return null;
    }
}
