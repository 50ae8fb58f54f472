/*
 * Runs one customer order slot: GetInfo loads a new order into this pooled object, Update walks
 * the customer to a waiting point and drains the wait timer, and grilled fish from the kitchen's
 * shared stack are matched against the order and paid out. A delivery goes GetFishWait →
 * OrderComplete → OrderListChk, and then either RemoveOneGrilledFish while more fish are owed or
 * GetReward for the last one. ArriveFish then plays the result animation. The customer leaves
 * through ExitClient or WaitEnd, then EndWaitClient and ReArrange, which renumber the remaining
 * orders; reaching the exit point calls RemoveClinet, which returns the object to the pool. State
 * is shared through GameData.Instance: the kitchen's grilled fish stack, the current order list
 * and the selected client index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OrderObj : MonoBehaviour
{
    /// <summary>
    /// Shown by SettingOrder when any slot has type 0, which matches any fish.
    /// </summary>
    public GameObject _anyFish;
    public OrderMN _orderMN;
    public TweenPosition _tweenPosition;

    public GameObject _clientAnim;
    public GameObject _emotionAnim;
    /// <summary>
    /// Fill ratio is remainTime / waitingTime, so 15 seconds left of 30 shows half full.
    /// </summary>
    public UISprite _timerGaze;
    /// <summary>
    /// Element 0 is the order panel: it is scaled to 1.0 when this client is selected and 0.7
    /// otherwise, and BackWalk hides it.
    /// </summary>
    public List<GameObject> _showClientInfo = new List<GameObject>();
    public List<GameObject> _grilledCount = new List<GameObject>();
    /// <summary>
    /// Tint applied to the character while it walks away; GetInfo restores _originColor when the
    /// object is reused.
    /// </summary>
    public Color _bakcColor;
    public Color _originColor;
    /// <summary>
    /// Created lazily by SetAnimation and kept across pooled reuse; GetInfo only re-textures it.
    /// </summary>
    public GameObject currentAnim;
    public GameObject backAnim;

    /// <summary>
    /// Parallel lists indexed by order slot; SettingOrder expects at least as many entries as
    /// orderTypeCount has.
    /// </summary>
    public List<GameObject> _orderTypeInfoObj = new List<GameObject>();
    public List<Transform> _orderTypeCountPosition = new List<Transform>();
    public List<UI2DSprite> _orderTypeIcon = new List<UI2DSprite>();
    public List<UILabel> _orderCountLabel = new List<UILabel>();
    /// <summary>
    /// Indexed by fish type minus one, because type 0 means "any fish" and gets no icon.
    /// </summary>
    public List<Sprite> _orderTypeIconList = new List<Sprite>();

    /// <summary>
    /// Index 0 is used for results with an average grill above -2; index 1 is used for worse
    /// results and for timeouts.
    /// </summary>
    public List<Texture> _emotionTexutre = new List<Texture>();

    /// <summary>
    /// Element 0 is toggled by TotalGrilledCount.
    /// </summary>
    public List<GameObject> _btnType = new List<GameObject>();
    public UISprite _malpoongsunBg;

    /// <summary>
    /// Position in _orderMN._currentOrderList and index into _clientWaitingPoint; ReArrangeDone
    /// rewrites it when clients ahead leave.
    /// </summary>
    public int listOrder;
    /// <summary>
    /// Index into the character textures, also matched against the special guest design list.
    /// </summary>
    public int type;
    /// <summary>
    /// Maximum wait; RemoveOneGrilledFish caps remainTime to it.
    /// </summary>
    public float waitingTime;
    public int taste;
    public int gold;
    /// <summary>
    /// Fish still owed: the sum of orderCount at GetInfo, decremented once per accepted fish.
    /// </summary>
    public int purhcaseCount;
    public string clientTitle;
    private float timer;

    /// <summary>
    /// Per slot, the fish type wanted, where 0 accepts any type; orderCount holds how many remain
    /// for the same slot.
    /// </summary>
    public List<int> orderTypeCount = new List<int>();
    public List<int> orderCount = new List<int>();
    public float remainTime;
    public int purchaseCost;
    /// <summary>
    /// Sum of the grill states of delivered fish (0 is perfect, down to -4 in CalculateSellCost);
    /// divided by _totalOrderCount to get the average.
    /// </summary>
    public float _totalGrilledState;
    /// <summary>
    /// Fixed at GetInfo, unlike purhcaseCount, so the average stays over the full order.
    /// </summary>
    public int _totalOrderCount;
    /// <summary>
    /// Accumulated as a sum of fish taste and bonuses, then shown on the reputation result object.
    /// </summary>
    public int tasteAvr;

    /// <summary>
    /// True only between arrival (WaitToArrive) and leaving; while it is set Update drains the
    /// timer and pulls incoming fish in.
    /// </summary>
    public bool _dontBuy;
    /// <summary>
    /// Once set, Update sends any fish still flying toward this slot back to their ovens.
    /// </summary>
    public bool _leaveClient;
    public bool _infoReset;
    /// <summary>
    /// GetFishWait rejects fish until this is true, and ReArrangeDone only re-walks clients that
    /// have arrived.
    /// </summary>
    public bool _arrivedChk;

    public List<GameObject> _grilledFishObj = new List<GameObject>();                  // 구워진 생선이 날라오는 경우 -> 해당 스텍이 비워질 때 까지 보관해 놓는 스텍

    public float _grilledFishDelayTime;                 // 물고기가 다 구워진 뒤 손님이 떠나기 까지 딜레이 시간
    public float _waitDistanceLimit;                    // 딜레이 거리 차이

    /// <summary>
    /// Filled by GetReward with the reputation and coin objects; ArriveFish plays them and
    /// ResetClient destroys them.
    /// </summary>
    public List<GameObject> _resultObj = new List<GameObject>();

    #region FISH GET EFFECT
    /// <summary>
    /// Instantiated on each fish arrival and destroyed after 0.4 seconds; ShowGerFishEffect tweens
    /// this object directly.
    /// </summary>
    public GameObject _fishGetEffect;
    public float _fishGetEffectShowTimer;
    public float _fishGetEffectShowTimerLimit;
    public bool _waitFishGetEffect;
    #endregion

    public GameObject _coinResultObj;
    public GameObject _raputationResultObj;

    #region CHALLENGE MODE GUEST
    /// <summary>
    /// Challenge guest: it gets random grill targets per slot, and it leaves without penalty when
    /// fever starts.
    /// </summary>
    public bool _specicalGuest;
    /// <summary>
    /// Counted down before the entry walk begins.
    /// </summary>
    public float _firstDelayTime;
    #endregion

    public ClientMoveState _clientMoveState;
    public float orderobjTotalTimer;
    public float orderobjTotalTimerLimit;
    /// <summary>
    /// World units per second for all walking, set to 0.5 in Start.
    /// </summary>
    private float _speed;

    /// <summary>
    /// Three accumulators: 0 goes to ApplyTaxData, 1 is added to tasteAvr, and 2 is added to
    /// purchaseCost in GetReward.
    /// </summary>
    public List<float> _bonusEffect = new List<float>();
    /// <summary>
    /// Target front and back grill state per slot for special guests, compared in OrderListChk.
    /// </summary>
    public List<int> _grilledState_Front = new List<int>();
    public List<int> _grilledState_Back = new List<int>();
    /// <summary>
    /// Turned false for a slot once a delivered fish misses its targets; read by
    /// SpecialGuestResult.
    /// </summary>
    public List<bool> _grilledCorrectChk = new List<bool>();

    /// <summary>
    /// When false, a timeout exit through EndWaitClient costs 10 fame.
    /// </summary>
    public bool _notPenelty;
    private float orderResult;
    /// <summary>
    /// Adds the three bonus slots once per object; ResetBuffEffect only zeroes them, so pooled
    /// reuse keeps exactly three.
    /// </summary>
    private void Start()
    {
        for (int i = 0; i < 3; i++)
        {
            _bonusEffect.Add(0.0f);
        }
        _speed = 0.5f;
        _waitFishGetEffect = false;
    }

    private void Update()
    {
        // All logic is gated on the loading state being 4 or on the tutorial running.
        if (GameData.Instance._gameLoadingState == 4 || GameData.Instance._isNowTutorial)
        {
            if (_dontBuy)
            {
                remainTime -= Time.deltaTime;

                // Timer still running: update the gauge, the selection highlight and the incoming
                // fish.
                if (remainTime > 0)
                {
                    _timerGaze.fillAmount = remainTime / waitingTime;
                    if (listOrder == GameData.Instance._currentSelectClientOrder)
                    {
                        _showClientInfo[0].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        _malpoongsunBg.alpha = 1;
                    }
                    else
                    {
                        _showClientInfo[0].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        _malpoongsunBg.alpha = 0.7f;
                    }

                    if (_grilledFishObj.Count > 0)
                    {
                        for (int i = 0; i < _grilledFishObj.Count; i++)
                        {
                            if (_grilledFishObj[i] != null)
                            {
                                // Squared distance to the slot origin; the 3000 threshold is about
                                // 54.8 units of real distance.
                                float deltaDistance = (new Vector3(0, 0, 0) - _grilledFishObj[i].transform.localPosition).sqrMagnitude;

                                Vector3 dir = (new Vector3(0.0f, 0.0f, 0.0f) - _grilledFishObj[i].transform.localPosition).normalized;
                                // Movement is flattened to z = 0 so the fish stays in the UI
                                // plane.
                                dir = new Vector3(dir.x, dir.y, 0.0f);
                                if (deltaDistance > 3000)
                                {
                                    // In the tutorial unscaled time is used, so fish keep flying
                                    // even when Time.timeScale is 0.
                                    if (GameData.Instance._isNowTutorial)
                                    {
                                        _grilledFishObj[i].transform.localPosition += dir * Time.unscaledDeltaTime * 1000.0f;
                                    }
                                    else
                                    {
                                        _grilledFishObj[i].transform.localPosition += dir * Time.deltaTime * 1000.0f;
                                    }
                                
                                    _grilledFishObj[i].transform.localPosition = new Vector3(_grilledFishObj[i].transform.localPosition.x, _grilledFishObj[i].transform.localPosition.y, 0.0f);
                                }
                                else
                                {
                                    // On arrival, spawn the pickup effect as a child and destroy
                                    // it after 0.4 seconds.
                                    GameObject obj = Instantiate(_fishGetEffect, new Vector3(0, 0, 0), Quaternion.identity);
                                    obj.transform.parent = transform;
                                    obj.transform.localPosition = new Vector3(0, 0, 0);

                                    Destroy(obj, 0.4f);

                                    // The fish goes back to its oven and leaves the list; i--
                                    // keeps the loop from skipping the next element after the
                                    // removal.
                                    GameObject returnFish = _grilledFishObj[i];
                                    ReturnFish(returnFish, 0);
                                    _grilledFishObj.Remove(_grilledFishObj[i]);
                                    i--;

                                    ArriveFish();
                                }
                            }
                        }

                        // While fish are in flight the timer is held at 1 or more, so the customer
                        // can't time out before they land.
                        if (remainTime < 1.0f)
                        {
                            remainTime = 1.0f;
                        }
                    }

                    // An order with no fish at all is pushed to -1, so the next frame takes the
                    // expiry branch, where purhcaseCount 0 means nothing further happens.
                    if (_totalOrderCount == 0)
                    {
                        remainTime = -1;  //0이면 애니메이션이 돼버린다
                    }

                    switch (_clientMoveState)
                    {
                        case ClientMoveState.changeOrder:
                            // Sliding forward after a renumbering; it snaps to stay once within
                            // 0.001 squared, about 0.032 units.
                            float deltaDistance = (_orderMN._clientWaitingPoint[listOrder].position - transform.position).sqrMagnitude;

                            if (deltaDistance < 0.001f)
                            {
                                _clientMoveState = ClientMoveState.stay;
                                SpecialGuestExplainTrigger();
                            }
                            else
                            {
                                Vector3 dir = (transform.position - _orderMN._clientWaitingPoint[listOrder].position).normalized;
                                transform.position -= dir * Time.deltaTime * _speed;
                            }
                            break;
                    }
                }
                else
                {
                    // Timeout matters only while fish are still owed; WaitEnd plays the sad exit
                    // after one second.
                    if (purhcaseCount > 0)
                    {
                        _dontBuy = false;
                        remainTime = 0.0f;
                        GameData.Instance._uiMN.ListOrder(_showClientInfo, 100, true);
                        Debug.Log("대기시간이 초과함.");
                        StartCoroutine(WaitEnd());
                    }
                }
            }
            else
            {
                if (_leaveClient)
                {
                    // A leaving client returns every fish still flying toward it, then empties the
                    // list.
                    if (_grilledFishObj.Count > 0)
                    {
                        for (int i = 0; i < _grilledFishObj.Count; i++)
                        {
                            ReturnFish(_grilledFishObj[i], 2);
                        }
                        _grilledFishObj.Clear();
                    }
                }

                // When nothing is owed and no coins are pending (as after ResetBuffEffect), the
                // panel and emotion are hidden every frame.
                if (purchaseCost <= 0 && purhcaseCount <= 0)
                {
                    remainTime = 0.0f;
                    GameData.Instance._uiMN.ListOrder(_showClientInfo, 100, true);
                    _emotionAnim.SetActive(false);
                }
            }

            // Walking runs whether or not the client is waiting.
            switch (_clientMoveState)
            {
                case ClientMoveState.exit:
                    // It walks toward the exit at _speed, and once within 0.001 squared
                    // RemoveClinet returns it to the pool.
                    float enterDistance = (_orderMN._exitPosition.position - transform.position).sqrMagnitude;
                    Vector3 exitDir = (_orderMN._exitPosition.position - transform.position).normalized;

                    if (enterDistance < 0.001f)
                    {
                        RemoveClinet();
                    }
                    else
                    {
                        transform.position += exitDir * Time.deltaTime * _speed;
                    }
                    break;

                case ClientMoveState.moveToFirst:
                    if (_firstDelayTime > 0)
                    {
                        _firstDelayTime -= Time.deltaTime;
                    }
                    else
                    {
                        // After the delay it walks to its waiting point; arrival calls
                        // WaitToArrive, which sets _dontBuy and starts the timer branch.
                        float orderDistance = (_orderMN._clientWaitingPoint[listOrder].position - transform.position).sqrMagnitude;

                        if (orderDistance < 0.001f)
                        {
                            WaitToArrive();
                            _clientMoveState = ClientMoveState.stay;
                            SpecialGuestExplainTrigger();
                        }
                        else
                        {
                            Vector3 orderDir = (transform.position - _orderMN._clientWaitingPoint[listOrder].position).normalized;
                            transform.position -= orderDir * Time.deltaTime * _speed;
                        }

                        // Zeroed on every walking frame so the delay never goes negative.
                        _firstDelayTime = 0;
                    }
                    break;
            }

            // When fever starts, special guests still present leave without the fame penalty.
            if (GameData.Instance._gm._feverStartChk)
            {
                if (_specicalGuest && !_leaveClient)
                {
                    ExitClientNotPenelty();
                }
            }

            // Bankruptcy empties the shared order list and resets this client; each active order
            // object does this on its own Update.
            if (GameData.Instance._taxMN._isBankruptcy == true)
            {
                if (GameData.Instance._orderMN._currentOrderList.Count > 0)
                {
                    GameData.Instance._orderMN._currentOrderList.Clear();
                }

                ResetClient();
            }
        }
    }

    /// <summary>
    /// With _dontBuy still set, the next Update sees the expired timer and starts the timeout exit
    /// if fish are owed.
    /// </summary>
    public void TimerZero()
    {
        remainTime = 0.0f;
        GameData.Instance._uiMN.CloseAllPopup();
    }

    /// <summary>
    /// _notPenelty makes the later EndWaitClient skip the fame loss; the coroutine is started only
    /// when active, because Unity cannot start coroutines on an inactive object.
    /// </summary>
    public void ExitClientNotPenelty()
    {
        remainTime = 0.0f;
        _notPenelty = true;
        _dontBuy = false;
        GameData.Instance._uiMN.ListOrder(_showClientInfo, 100, true);
        if (gameObject.activeInHierarchy == true)
            StartCoroutine(WaitEnd());
    }

    /// <summary>
    /// GetReward adds two result objects, so a non-empty list means the order is finished: play
    /// both and exit; otherwise a partial delivery only shows the reaction and returns to idle.
    /// </summary>
    public void ArriveFish()
    {
        if (_resultObj.Count > 0)
        {
            if (_resultObj[0] != null)
            {
                _resultObj[0].GetComponent<ResultObjMN>().StartAnim();
            }
            if (_resultObj[1] != null)
            {
                _resultObj[1].GetComponent<ResultObjMN>().StartAnim();
            }
            StartCoroutine(ShowResultAnim(true));
        }
        else
        {
            StartCoroutine(ShowResultAnim(false));
        }

    }

    /// <summary>
    /// Integer Random.Range excludes its maximum, so each target is -1 or 0; one target entry and
    /// one correct flag are added per order slot.
    /// </summary>
    public void SpecialGuestReset()
    {
        _grilledState_Front.Clear();
        _grilledState_Back.Clear();
        _grilledCorrectChk.Clear();
        for (int i = 0; i < orderTypeCount.Count; i++)
        {
            int tempGrilledState1;
            tempGrilledState1 = Random.Range(-1, 1);
            _grilledState_Front.Add(tempGrilledState1);

            int tempGrilledState2;
            tempGrilledState2 = Random.Range(-1, 1);
            _grilledState_Back.Add(tempGrilledState2);

            _grilledCorrectChk.Add(true);
        }
    }

    /// <summary>
    /// Each tween restarts from its beginning only when it isn't already enabled, so a repeated
    /// call mid-play leaves it running.
    /// </summary>
    public void ShowGerFishEffect(bool direction)
    {
        TweenScale scale = _fishGetEffect.GetComponent<TweenScale>();
        if (!scale.enabled)
        {
            scale.ResetToBeginning();
            scale.PlayForward();
            scale.enabled = true;
        }




        TweenAlpha alpha = _fishGetEffect.GetComponent<TweenAlpha>();
        if (!alpha.enabled)
        {
            alpha.ResetToBeginning();
            alpha.PlayForward();
            alpha.enabled = true;
        }

    }

    /// <summary>
    /// Builds the order panel: one icon and count per slot, placed on a layout that depends on the
    /// slot count.
    /// </summary>
    public void SettingOrder()
    {
        GameData.Instance._uiMN.ListOrder(_showClientInfo, 100, true);
        transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        SetAnimation(4);
        if (_specicalGuest)
        {
            SpecialGuestReset();
        }
        else
        {
            // Regular customers get the timeout penalty; special guests keep the true value set by
            // GetInfo.
            _notPenelty = false;
        }

        int orderTypeCountNum;
        orderTypeCountNum = orderTypeCount.Count;
        // All slot objects are hidden first, so unused slots stay hidden.
        GameData.Instance._uiMN.ListOrder(_orderTypeInfoObj, 100, true);
        _anyFish.SetActive(false);
        for (int i = 0; i < orderTypeCountNum; i++)
        {
            // Type 0 accepts any fish: show the marker and clear the icon.
            if (orderTypeCount[i] == 0)
            {
                _anyFish.SetActive(true);
                _orderTypeIcon[i].sprite2D = null;
            }
            else
            {
                _orderTypeIcon[i].sprite2D = _orderTypeIconList[orderTypeCount[i] - 1];
            }
            _orderCountLabel[i].text = orderCount[i].ToString();
        }

        // One slot uses anchor 0, two use anchors 1–2, three use anchors 3–5; the two- and
        // three-slot cases hide _anyFish again, so the marker stays only for single-slot orders,
        // and more than three slots are not laid out.
        switch (orderTypeCountNum)
        {
            case 1:
                _orderTypeInfoObj[0].transform.parent = _orderTypeCountPosition[0];
                _orderTypeInfoObj[0].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                _orderTypeInfoObj[0].SetActive(true);
                break;

            case 2:
                _orderTypeInfoObj[0].transform.parent = _orderTypeCountPosition[1];
                _orderTypeInfoObj[1].transform.parent = _orderTypeCountPosition[2];
                _orderTypeInfoObj[0].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                _orderTypeInfoObj[1].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                _orderTypeInfoObj[0].SetActive(true);
                _orderTypeInfoObj[1].SetActive(true);
                _anyFish.SetActive(false);
                break;

            case 3:
                _orderTypeInfoObj[0].transform.parent = _orderTypeCountPosition[3];
                _orderTypeInfoObj[1].transform.parent = _orderTypeCountPosition[4];
                _orderTypeInfoObj[2].transform.parent = _orderTypeCountPosition[5];
                _orderTypeInfoObj[0].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                _orderTypeInfoObj[1].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                _orderTypeInfoObj[2].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                _orderTypeInfoObj[0].SetActive(true);
                _orderTypeInfoObj[1].SetActive(true);
                _orderTypeInfoObj[2].SetActive(true);
                _anyFish.SetActive(false);
                break;
        }

        // Starts off to the right at local x 700, before the entry walk.
        transform.localPosition = new Vector3(700.0f, 0.0f, 0.0f);
    }

    /// <summary>
    /// Marks arrival: Update switches to the timer branch and GetFishWait starts accepting fish.
    /// </summary>
    public void WaitToArrive()
    {
        _dontBuy = true;
        _arrivedChk = true;
        GameData.Instance._uiMN.ListOrder(_showClientInfo, 100, false);
        SetAnimation(1);
    }

    /// <summary>
    /// Button 0 is shown when the kitchen holds fewer grilled fish than this order still needs.
    /// </summary>
    public void TotalGrilledCount()
    {
        if (GameData.Instance._kitchenMN._grilledFishStack.Count < purhcaseCount)
        {
            _btnType[0].SetActive(true);
        }
        else
        {
            _btnType[0].SetActive(false);
        }
    }

    /// <summary>
    /// Loads a new order into a pooled object. The two lists are stored by reference, so
    /// OrderListChk and ResetBuffEffect change the caller's lists. purhcaseCount is the sum of
    /// _orderCount, so {2, 1} gives 3 fish owed. The client starts in moveToFirst.
    /// </summary>
    public void GetInfo
    (
        int _type,
        float _waitingTime,
        int _taste,
        int _gold,
        List<int> _orderTypeCount,
        List<int> _orderCount,
        float _remainTime,
        string _clientTitle
    )
    {
        #region SET ORDER
        OrderMN orderMN = GameData.Instance._orderMN;
        type = _type;
        orderTypeCount = _orderTypeCount;
        orderCount = _orderCount;
        waitingTime = _waitingTime;
        taste = _taste;
        tasteAvr = 0;
        purchaseCost = 0;
        gold = _gold;
        remainTime = _remainTime;
        timer = remainTime;
        clientTitle = _clientTitle;

        _dontBuy = false;
        _leaveClient = false;
        _arrivedChk = false;
        _infoReset = false;
        _notPenelty = true;
        purhcaseCount = 0;
        _totalGrilledState = 0;

        _emotionAnim.SetActive(false);
        _resultObj.Clear();

        _clientMoveState = ClientMoveState.moveToFirst;


        // A reused object keeps its animation child: re-texture it for this type and undo the tint
        // BackWalk applied.
        if (currentAnim != null)
        {
            UI2DSprite characterRenderer = currentAnim.GetComponent<SpriteAnim>()._anim.GetComponent<UI2DSprite>();
            SpriteAnim anim = currentAnim.GetComponent<SpriteAnim>();
            anim._texture = GameData.Instance._staffMN._characterTexture[type];
            anim.InitTexture();
            characterRenderer.color = _originColor;
        }

        _showClientInfo[0].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        #region SET ORDER COUNT
        for (int i = 0; i < _orderCount.Count; i++)
        {
            purhcaseCount += _orderCount[i];
        }
        #endregion

        #region SET ORDER TOTAL COUNT
        _totalOrderCount = purhcaseCount;
        #endregion


        // Lays out the panel and sets _notPenelty for regular customers.
        SettingOrder();
        #endregion
    }

    /// <summary>
    /// Accepts only while the timer runs and after arrival; the fish is reparented so Update pulls
    /// it to the slot, and OrderComplete settles the kitchen stack. Otherwise the fish is removed
    /// again and sent back.
    /// </summary>
    public void GetFishWait(GameObject fishObj, int order)       // 구워진 생선이 날아오는 순간 나를 받아준 주문서가 있냐?, 없냐?
    {
        _grilledFishObj.Add(fishObj);
        if (remainTime > 0 && _arrivedChk == true)
        {
            _grilledFishObj[_grilledFishObj.Count - 1].transform.parent = transform;
            _grilledFishObj[_grilledFishObj.Count - 1].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            Fish fish = fishObj.GetComponent<Fish>();
            fish.AllStop(false);
            fish.currentParentOvenOrder = order;

            OrderComplete();
        }
        else
        {
            string toastText = Localization.Get("GRILLED_FAIL_2");
            GameData.Instance._uiMN.ToastPopup(toastText);

            GameObject fishObject = _grilledFishObj[_grilledFishObj.Count - 1];
            _grilledFishObj.Remove(_grilledFishObj[_grilledFishObj.Count - 1]);
            ReturnFish(fishObject);
        }
    }

    /// <summary>
    /// Works on the first fish of the kitchen's shared grilled stack. OrderListChk always runs
    /// first and consumes a count when it matches. The last owed fish goes to GetReward, and
    /// earlier ones go to RemoveOneGrilledFish. A fish that matches nothing is returned to its oven
    /// and popped.
    /// </summary>
    public void OrderComplete(int grilledState = 0, int fishType = 0)         // 주문서 완료
    {
        if (GameData.Instance._kitchenMN._grilledFishStack.Count > 0)
        {
            if (_dontBuy == true || remainTime > 0)
            {
                if (OrderListChk() == true || orderTypeCount[0] == 0)
                {
                    if (purhcaseCount == 1)
                    {
                        GetReward();
                    }
                    else
                    {
                        RemoveOneGrilledFish();
                    }
                }
                else
                {
                    ReturnFish(GameData.Instance._kitchenMN._grilledFishStack[0].gameObject, 2);
                    GameData.Instance._kitchenMN._grilledFishStack.Remove(GameData.Instance._kitchenMN._grilledFishStack[0]);
                }
            }
            else
            {
                string toastText = Localization.Get("GRILLED_FAIL_2");
                GameData.Instance._uiMN.ToastPopup(toastText);

                ReturnFish(GameData.Instance._kitchenMN._grilledFishStack[0].gameObject, 2);
                GameData.Instance._kitchenMN._grilledFishStack.Remove(GameData.Instance._kitchenMN._grilledFishStack[0]);
            }
        }
    }

    /// <summary>
    /// The fish goes back to the oven it was grilled in, found through currentParentOvenOrder; a
    /// null fish is ignored.
    /// </summary>
    public void ReturnFish(GameObject fish, int type = 0)
    {
        if (fish != null)
        {
            Fish fishObj = fish.GetComponent<Fish>();
            OvenItmeMN retunOvenMN = GameData.Instance._kitchenMN._ovenSpace[fishObj.currentParentOvenOrder].GetComponent<EmptyOvenMN>()._ovenItem;

            retunOvenMN.RePosFish(fish, fishObj._type, true);

            fishObj.ResetFish(1);
        }
    }

    /// <summary>
    /// Read-only check: true if the fish's type, or an any-fish slot, still has a count above zero;
    /// nothing is decremented.
    /// </summary>
    public bool OrderListChkTemp(GameObject obj)
    {
        bool orderExist = false;

        int sucessType = obj.GetComponent<Fish>()._type;
        GameData.FishLoadData fishLoadData = GameData.Instance._fishLoadDataList[sucessType];
        for (int j = 0; j < orderTypeCount.Count; j++)
        {
            if (sucessType == orderTypeCount[j] || orderTypeCount[j] == 0)
            {
                if (orderCount[j] > 0)
                {
                    orderExist = true;
                }
            }
        }
        return orderExist;
    }

    /// <summary>
    /// Consumes one count from the first matching slot that still has fish left, then stops; a fish
    /// fills only one slot. It also records special-guest misses and adds type bonuses. The kitchen
    /// stack must not be empty.
    /// </summary>
    public bool OrderListChk()
    {
        bool orderExist = false;

        int sucessType = GameData.Instance._kitchenMN._grilledFishStack[0]._type;
        GameData.FishLoadData fishLoadData = GameData.Instance._fishLoadDataList[sucessType];
        for (int j = 0; j < orderTypeCount.Count; j++)
        {
            if (sucessType == orderTypeCount[j] || orderTypeCount[j] == 0)
            {
                if (orderCount[j] > 0)
                {
                    orderCount[j]--;
                    #region SPECIAL GUEST CHECK
                    if (_specicalGuest)
                    {
                        Fish tempFish;
                        tempFish = GameData.Instance._kitchenMN._grilledFishStack[0];

                        if (tempFish._frontGrilledState != _grilledState_Front[j]
                            || tempFish._backGrilledState != _grilledState_Back[j])
                        {
                            _grilledCorrectChk[j] = false;
                        }
                    }
                    #endregion
                    _orderCountLabel[j].text = orderCount[j].ToString();
                    orderExist = true;

                    // Bonuses for a perfect grill (state 0), by fish type. For type 2 with
                    // _currentSellCount 100, _bonusEffect[2] drops by 90.
                    if (GameData.Instance._kitchenMN._grilledFishStack[0]._grilledState == 0)
                    {
                        switch (sucessType)
                        {
                            case 2:
                                _bonusEffect[2] += CalculateSellCost(GameData.Instance._kitchenMN._grilledFishStack[0]._grilledState) * -0.9f;
                                break;

                            case 6: //마이크로 더스트X
                                _bonusEffect[0] += (float)fishLoadData.microdustDC * -1.0f * (float)GameData.Instance._playerData.microDust;
                                break;
                            case 7: //마이크로 더스트X
                                _bonusEffect[0] += (float)fishLoadData.microdustDC * -1.0f * (float)GameData.Instance._playerData.microDust;
                                break;
                            case 8:
                                _bonusEffect[1] += (int)((float)fishLoadData.fameExpUp * GameData.Instance._playerData.totalFameExp);
                                break;

                            case 9:
                                _bonusEffect[1] += (int)((float)fishLoadData.fameExpUp * GameData.Instance._playerData.totalFameExp);
                                break;

                            // seed is in [0, 100): 1% chance of a 10–100× bonus on the base sale,
                            // 4% of 3–10×, 20% of 2–3×, and 75% of 0–2×.
                            case 10:
                                float seed;
                                float bonusSellCost;
                                seed = Random.Range(0.0f, 100.0f);
                                bonusSellCost = 0.0f;
                                if (seed >= 99)
                                {
                                    bonusSellCost = Random.Range(10.0f, 100.0f);
                                }
                                else if (seed >= 95 && seed < 99)
                                {
                                    bonusSellCost = Random.Range(3.0f, 10.0f);
                                }
                                else if (seed >= 75 && seed < 95)
                                {
                                    bonusSellCost = Random.Range(2.0f, 3.0f);
                                }
                                else
                                {
                                    bonusSellCost = Random.Range(0.0f, 2.0f);
                                }
                                _bonusEffect[2] += CalculateSellCost(0) * bonusSellCost;
                                break;


                            // Ten percent of the base sale for a perfect grill.
                            case 12:
                                _bonusEffect[2] += CalculateSellCost(0) * 0.1f;
                                break;
                        }
                    }
                    else
                    {
                        // For a non-perfect grill only the type 2 penalty applies, at the actual
                        // grill state: state -1 with count 100 gives 75 × -0.9 = -67.5.
                        if (sucessType == 2)
                        {
                            _bonusEffect[2] += CalculateSellCost(GameData.Instance._kitchenMN._grilledFishStack[0]._grilledState) * -0.9f;
                        }
                    }

                    break;
                }
            }
        }
        return orderExist;
    }

    /// <summary>
    /// Zeroes counts and bonuses in place without removing entries; since orderCount is shared by
    /// reference, the caller's list is zeroed too.
    /// </summary>
    public void ResetBuffEffect()
    {
        for (int i = 0; i < orderCount.Count; i++)
        {
            orderCount[i] = 0;
        }

        for (int i = 0; i < _bonusEffect.Count; i++)
        {
            _bonusEffect[i] = 0;
        }

        tasteAvr = 0;
        purchaseCost = 0;
    }

    /// <summary>
    /// Pays out the final fish. Bonuses are applied first, then reputation, then coins for the fish
    /// popped from the stack, then multipliers. It then refreshes the saved stack, leaves the order
    /// list and saves.
    /// </summary>
    public void GetReward()
    {
        GameData.Instance._uiMN.CloseAllNoticePopup();

        #region BUFF STRUCTURE CHECK
        if (_bonusEffect[0] != 0)
        {
            GameData.Instance._taxMN.ApplyTaxData(2, 0, _bonusEffect[0]);
        }

        if (_bonusEffect[1] != 0)
        {
            tasteAvr += (int)_bonusEffect[1];
        }

        if (_bonusEffect[2] != 0)
        {
            purchaseCost += (int)_bonusEffect[2];
        }
        #endregion


        float manager;
        manager = GameData.Instance._staffBuffMN.ManagerResult(1);
        // Reputation is the fish's taste times the store skin multiplier plus the manager value,
        // truncated to int.
        tasteAvr += (int)(GameData.Instance._kitchenMN._grilledFishStack[0].GetComponent<Fish>()._taste * GameData.Instance._storeMN.StoreSkin_Skill1() + manager);
        _totalGrilledState += GameData.Instance._kitchenMN._grilledFishStack[0]._grilledState;

        GameObject resultService = Instantiate(_raputationResultObj, GameData.Instance._uiMN._resultObjParent);
        resultService.transform.localPosition = transform.localPosition;
        resultService.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        resultService.GetComponent<ResultObjMN>().SetObj(tasteAvr);
        _resultObj.Add(resultService);

        float extract;
        extract = GameData.Instance._staffBuffMN.ManagerResult(3);
        // When reached from OrderComplete, purhcaseCount is 1, so exactly one fish is priced and
        // popped.
        for (int i = 0; i < purhcaseCount; i++)
        {
            purchaseCost += CalculateSellCost(GameData.Instance._kitchenMN._grilledFishStack[0]._grilledState);
            purchaseCost += GameData.Instance._kitchenMN._grilledFishStack[0]._price;
            purchaseCost += (int)extract;
            GameObject removeObj = GameData.Instance._kitchenMN._grilledFishStack[0].gameObject;
            GameData.Instance._kitchenMN._grilledFishStack.Remove(GameData.Instance._kitchenMN._grilledFishStack[0]);
            GameData.Instance._playerData._grilledFishData.Remove(0);
        }

        #region ORDER TYPE - ANY
        // Orders with specific types pay more: one slot ×1.5, two ×2, three or more ×3; 200 coins
        // for one slot becomes 300.
        if (orderTypeCount.Count > 0)
        {
            if (orderTypeCount[0] != 0)
            {
                if (orderTypeCount.Count < 3)
                {
                    purchaseCost = (int)(purchaseCost * (1.0f + (orderTypeCount.Count * 0.5f)));
                }
                else
                {
                    purchaseCost *= 3;
                }
            }
        }
        #endregion



        // Average grill over the whole order: states totalling -1 across 3 fish give -0.33, which
        // earns the skin bonus.
        orderResult = _totalGrilledState / (float)_totalOrderCount;
        if (orderResult > -0.5f)
        {
            purchaseCost += GameData.Instance._storeMN.StoreSkin_Skill3();
        }

        if (GameData.Instance._gm._feverStartChk)
        {
            purchaseCost *= GameData.Instance._gm._feverCostRate;
        }

        GameObject resultCoin = Instantiate(_coinResultObj, GameData.Instance._uiMN._resultObjParent);
        resultCoin.transform.localPosition = transform.localPosition;
        resultCoin.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        resultCoin.GetComponent<ResultObjMN>().SetObj(purchaseCost);
        _resultObj.Add(resultCoin);
        GameData.Instance._taxMN.ApplyTaxData(8, purchaseCost, 0.0f);
        // Drops to zero, which ShowResultAnim reads as complete.
        purhcaseCount--;



        // The saved copy of the grilled stack is rebuilt from scratch, keyed by stack index, so it
        // matches the stack after the pop.
        GameData.Instance._playerData._grilledFishData.Clear();
        for (int i = 0; i < GameData.Instance._kitchenMN._grilledFishStack.Count; i++)
        {
            Fish fish = GameData.Instance._kitchenMN._grilledFishStack[i].GetComponent<Fish>();
            GameData.Instance._grilledFishData.type = fish._type;
            GameData.Instance._grilledFishData.grilledState = fish._grilledState;
            GameData.Instance._grilledFishData.price = fish._price;
            GameData.Instance._playerData._grilledFishData.Add(i, GameData.Instance._grilledFishData);
        }

        GameData.Instance._orderMN._currentOrderList.Remove(gameObject);
        GameData.Instance._uiMN.UIApply();
        GameData.Instance.SaveData();
        GameData.Instance._uiMN.ListOrder(_showClientInfo, 100, true);
    }

    /// <summary>
    /// Chooses the reaction from the average grill. Above -0.5, or a zero total, gets texture 0,
    /// sound 10 and toast 138. From -2 to -0.5 gets toast 139. Worse gets texture 1, sound 11 and
    /// toast 140. Fish still owed with the timer out gives texture 1 with no toast. After 0.1
    /// seconds the client exits or returns to idle.
    /// </summary>
    public IEnumerator ShowResultAnim(bool state = true)
    {
        float orderResult = _totalGrilledState / (float)_totalOrderCount;
        SpriteAnim spriteAnim = _emotionAnim.GetComponent<SpriteAnim>();
        if (purhcaseCount == 0 || remainTime > 0)
        {
            // The zero-total check covers 0/0, which gives NaN and fails every comparison; a 0,
            // -1, -2 order averages -1 and lands in the middle branch.
            if (orderResult > -0.5f || _totalGrilledState == 0)
            {
                GameData.Instance._soundMN.ClickSOund(10);
                spriteAnim._texture = _emotionTexutre[0];
                spriteAnim.InitTexture();
                SetAnimation(2);
                _emotionAnim.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
                string title = Localization.Get("UI_TITLE_138");
                title = GameData.Instance._localizationBuilder.SentenceBuild(title);
                GameData.Instance._uiMN.ToastPopup(title);
            }
            else if (orderResult > -2 && orderResult <= -0.5f)
            {
                GameData.Instance._soundMN.ClickSOund(10);
                spriteAnim._texture = _emotionTexutre[0];
                spriteAnim.InitTexture();
                SetAnimation(2);
                string title = Localization.Get("UI_TITLE_139");
                title = GameData.Instance._localizationBuilder.SentenceBuild(title);
                GameData.Instance._uiMN.ToastPopup(title);
            }
            else
            {
                GameData.Instance._soundMN.ClickSOund(11);
                spriteAnim._texture = _emotionTexutre[1];
                spriteAnim.InitTexture();
                SetAnimation(3);
                string title = Localization.Get("UI_TITLE_140");
                title = GameData.Instance._localizationBuilder.SentenceBuild(title);
                GameData.Instance._uiMN.ToastPopup(title);
            }
        }
        else
        {
            spriteAnim._texture = _emotionTexutre[1];
            spriteAnim.InitTexture();
            SetAnimation(3);
        }


        _emotionAnim.SetActive(true);
        yield return new WaitForSeconds(0.1f);

        if(state)
        {
            ExitClient();
        }
        else
        {
            SetAnimation(1);
        }
        
        _emotionAnim.SetActive(false);
    }

    /// <summary>
    /// True unless any slot was flagged wrong; an empty list also gives true.
    /// </summary>
    public bool SpecialGuestResult()
    {
        bool result = true;
        for (int i = 0; i < _grilledCorrectChk.Count; i++)
        {
            if (_grilledCorrectChk[i] == false)
            {
                result = false;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Successful departure: it ends the challenge and reports a special guest's result, found by
    /// matching type in _sClassDesigonIndex and using the same index into _sClassIndex.
    /// EndWaitClient(false) skips the fame penalty and keeps purhcaseCount.
    /// </summary>
    public void ExitClient()
    {
        GameData.Instance._gm.ChallengeModeEnd();
        if (_specicalGuest == true)
        {
            for (int i = 0; i < GameData.Instance._orderMN._sClassDesigonIndex.Count; i++)
            {
                if (this.type == GameData.Instance._orderMN._sClassDesigonIndex[i])
                {
                    GameData.Instance._uiMN.SpecialGuestResult(GameData.Instance._orderMN._sClassIndex[i], SpecialGuestResult());
                    break;
                }
            }
        }

        _emotionAnim.SetActive(false);
        BackWalk();         //손님이 올라감

        EndWaitClient(false);
    }

    /// <summary>
    /// Partial delivery: the timer gains 20% of waitingTime, capped at the maximum; with
    /// waitingTime 30 and 25 left, it becomes 31 and is capped to 30. A special guest's challenge
    /// timer drops by the same amount.
    /// </summary>
    public void RemoveOneGrilledFish()
    {
        remainTime += waitingTime * 0.2f;
        if(_specicalGuest)
        {
            GameData.Instance._gm._challengeModeTimer -= waitingTime * 0.2f;
        }

        if (remainTime > waitingTime)
        {
            remainTime = waitingTime;
        }

        purchaseCost += CalculateSellCost(GameData.Instance._kitchenMN._grilledFishStack[0]._grilledState);
        purchaseCost += GameData.Instance._kitchenMN._grilledFishStack[0]._price;
        tasteAvr += GameData.Instance._kitchenMN._grilledFishStack[0].GetComponent<Fish>()._taste;
        _totalGrilledState += GameData.Instance._kitchenMN._grilledFishStack[0]._grilledState;
        GameObject removeObj = GameData.Instance._kitchenMN._grilledFishStack[0].gameObject;
        GameData.Instance._kitchenMN._grilledFishStack.Remove(GameData.Instance._kitchenMN._grilledFishStack[0]);
        GameData.Instance._playerData._grilledFishData.Remove(0);

        #region SAVE DATA
        GameData.Instance._playerData._grilledFishData.Clear();
        for (int i = 0; i < GameData.Instance._kitchenMN._grilledFishStack.Count; i++)
        {
            Fish fish = GameData.Instance._kitchenMN._grilledFishStack[i].GetComponent<Fish>();
            GameData.Instance._grilledFishData.type = fish._type;
            GameData.Instance._grilledFishData.grilledState = fish._grilledState;
            GameData.Instance._grilledFishData.price = fish._price;
            GameData.Instance._playerData._grilledFishData.Add(i, GameData.Instance._grilledFishData);
        }
        #endregion
        purhcaseCount--;
        _orderMN.SaveOrderData();
    }

    /// <summary>
    /// Gives every remaining client its list index as listOrder. This client was already removed by
    /// EndWaitClient, so it isn't renumbered. If the selection was elsewhere, it follows that
    /// client's new index; otherwise the first client is selected. Finally this client starts
    /// walking to the exit.
    /// </summary>
    public void ReArrange(bool waitEndChk)
    {
        for (int i = 0; i < GameData.Instance._orderMN._currentOrderList.Count; i++)
        {
            OrderObj orderObj = _orderMN._currentOrderList[i].GetComponent<OrderObj>();
            orderObj.ReArrangeDone(i);
        }

        if (waitEndChk == true && _orderMN._currentOrderObj != this)
        {
            GameData.Instance._currentSelectClientOrder = _orderMN._currentOrderObj.listOrder;
        }
        else
        {
            if (_orderMN._currentOrderList.Count > 0)
            {
                _orderMN._currentOrderObj = _orderMN._currentOrderList[0].GetComponent<OrderObj>();

                GameData.Instance._currentSelectClientOrder = 0;
            }
        }
        _clientMoveState = ClientMoveState.exit;
    }

    /// <summary>
    /// If this client was selected under its old index, the selection moves with it to the new
    /// index. Arrived clients slide to their new point; others keep walking in and head for the new
    /// index.
    /// </summary>
    public void ReArrangeDone(int order)
    {
        if (GameData.Instance._currentSelectClientOrder == listOrder)
        {
            _orderMN._currentOrderObj = this;
            GameData.Instance._currentSelectClientOrder = order;
        }

        listOrder = order;

        if (_arrivedChk == true)
        {
            _clientMoveState = ClientMoveState.changeOrder;
        }
    }

    /// <summary>
    /// The special guest explanation is shown only while it hasn't been seen, and only for slots 0
    /// through 4; the guest is selected first.
    /// </summary>
    public void SpecialGuestExplainTrigger()
    {
        if (_specicalGuest == true && GameData.Instance._playerData._specialGuestExplain == false)
        {
            if (listOrder <= 4)
            {
                GameData.Instance._currentSelectClientOrder = listOrder;
                _orderMN._currentOrderObj = this;
                GameData.Instance._uiMN.specialGuestExplainCount = 0;
                GameData.Instance._uiMN.SpecialGuestExplain();
            }
        }
    }

    /// <summary>
    /// Selecting a special guest outside challenge mode opens its popup, using the _sClassIndex
    /// entry at the position where type matched.
    /// </summary>
    public void SelectCurrentClient()
    {
        GameData.Instance._currentSelectClientOrder = listOrder;
        _orderMN._currentOrderObj = this;

        if (_specicalGuest)
        {
            if (_orderMN._nowChallengeMode == false)
            {
                for (int i = 0; i < GameData.Instance._orderMN._sClassDesigonIndex.Count; i++)
                {
                    if (this.type == GameData.Instance._orderMN._sClassDesigonIndex[i])
                    {
                        GameData.Instance._uiMN.OpenSpecialGuestPopup(this, GameData.Instance._orderMN._sClassIndex[i], this.type);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only -1 and 0 have labels; any other state returns an empty string.
    /// </summary>
    public string GrilledStateToLabel(int grillState)
    {
        string label = string.Empty;
        switch (grillState)
        {
            case -1:
                label = Localization.Get("GRILL_RARE");
                break;

            case 0:
                label = Localization.Get("GRILL_MEDIUM");
                break;
        }
        return label;
    }

    /// <summary>
    /// Base sale scaled by grill state and truncated: count 5 at -1 gives 3.75, which becomes 3;
    /// states outside 0 to -4 give 0.
    /// </summary>
    public int CalculateSellCost(int grilledState)
    {
        int tempSellcost = 0;

        switch (grilledState)
        {
            case 0:         //완벽한 구움정도
                tempSellcost = GameData.Instance._currentSellCount * 1;
                break;

            case -1:        //레어
                tempSellcost = (int)(GameData.Instance._currentSellCount * 0.75f);
                break;

            case -2:        //미디움
                tempSellcost = (int)(GameData.Instance._currentSellCount * 0.5f);
                break;

            case -3:        //웰던
                tempSellcost = (int)(GameData.Instance._currentSellCount * 0.25f);
                break;

            case -4:        //탄 정도
                tempSellcost = 0;
                break;
        }
        return tempSellcost;
    }

    /// <summary>
    /// Saves the order data, then returns this object to the pool.
    /// </summary>
    public void RemoveClinet()
    {
        GameData.Instance._orderMN.SaveOrderData();
        ResetClient();
    }

    /// <summary>
    /// Returns the object to the pool inactive, at the origin, ready for GetInfo. Result objects
    /// are destroyed and counts and bonuses zeroed, so a reused object starts clean.
    /// </summary>
    public void ResetClient()
    {
        _clientMoveState = ClientMoveState.moveToFirst;
        purhcaseCount = 0;

        _dontBuy = false;
        remainTime = 0;
        _arrivedChk = false;
        _infoReset = true;

        GameData.Instance._orderMN._currentOrderList.Remove(gameObject);
        gameObject.SetActive(false);
        transform.parent = GameData.Instance._orderMN._clientPoolParent;
        transform.localPosition = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 1, 1);

        for (int i = 0; i < _resultObj.Count; i++)
        {
            if (_resultObj[i] != null)
            {
                Destroy(_resultObj[i]);
            }
        }

        ResetBuffEffect();

        _resultObj.Clear();
    }

    /// <summary>
    /// Detaches the client from the queue: it is reparented to the exit point, mirrored to face
    /// away and removed from the order list. A timeout (waitEnd true) costs 10 fame unless
    /// _notPenelty is set, and clears what is owed. ReArrange then renumbers the others and sets
    /// this client to exit.
    /// </summary>
    public void EndWaitClient(bool waitEnd = true)
    {
        transform.SetParent(_orderMN._exitePoint);
        transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
        _dontBuy = false;
        _leaveClient = true;
        GameData.Instance._orderMN._currentOrderList.Remove(gameObject);

        if (waitEnd == true)
        {
            if (_notPenelty == false)
            {
                GameData.Instance._famouesMN.CalculatePlayerFameous(-10);
                Debug.Log("명성치 감소");
            }

            purhcaseCount = 0;
        }

        ReArrange(waitEnd);
    }

    public void SetAnimation(int state)                 // 0 == none      앉고 일어남      앉음         논다     LeftRight
    {
        // Created once, under this transform, 22 units up, with this client's texture.
        if (currentAnim == null)
        {
            currentAnim = Instantiate(_clientAnim, new Vector3(0.0f, 22.0f, 0.0f), Quaternion.identity, transform);
            currentAnim.GetComponent<SpriteAnim>()._texture = GameData.Instance._staffMN._characterTexture[type];
            currentAnim.GetComponent<SpriteAnim>().InitTexture();
        }

        // Position and scale are reset on each call, because BackWalk mirrors the scale.
        currentAnim.transform.localPosition = new Vector3(0.0f, 22.0f, 0.0f);
        currentAnim.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        currentAnim.GetComponent<SpriteAnim>().InitAnimation(state);
    }

    /// <summary>
    /// Needs currentAnim to exist, which SetAnimation ensures; the character is mirrored and tinted
    /// for the walk away.
    /// </summary>
    public void BackWalk()
    {
        _showClientInfo[0].SetActive(false);

        currentAnim.transform.localScale = new Vector3(-1, 1, 1);
        currentAnim.GetComponent<SpriteAnim>().InitAnimation(4);

        UI2DSprite characterRenderer = currentAnim.GetComponent<SpriteAnim>()._anim.GetComponent<UI2DSprite>();
        characterRenderer.color = _bakcColor;
    }

    #region WAIT END
    /// <summary>
    /// Timeout exit. _leaveClient is set before the wait so Update returns in-flight fish, and the
    /// realtime one-second wait also elapses when Time.timeScale is 0.
    /// </summary>
    public IEnumerator WaitEnd()
    {
        _emotionAnim.SetActive(true);
        _emotionAnim.GetComponent<SpriteAnim>()._texture = _emotionTexutre[1];
        _emotionAnim.GetComponent<SpriteAnim>().InitTexture();
        SetAnimation(3);
        _dontBuy = false;
        _leaveClient = true;
        yield return new WaitForSecondsRealtime(1.0f);

        if (_specicalGuest)
        {
            GameData.Instance._gm.ChallengeModeEnd();
        }
        BackWalk();         //손님이 올라감
        EndWaitClient();
        _emotionAnim.SetActive(false);
    }
    #endregion

    /// <summary>
    /// stay is idle at the waiting point, moveToFirst is the entry walk, changeOrder is the slide
    /// after renumbering, and exit is the walk out that ends in RemoveClinet.
    /// </summary>
    public enum ClientMoveState
    {
        stay,
        moveToFirst,
        changeOrder,
        exit
    }
}
