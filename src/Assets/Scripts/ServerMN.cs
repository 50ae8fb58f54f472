/*
 * Connects the game to its backend over HTTP with Unity's WWW class and parses each JSON reply
 * with LitJson. It covers device and nickname registration, server config and version checks,
 * notices, coupons, rankings, referral rewards, purchase receipt validation, error logs and a dust
 * reading. Each request runs as a coroutine; after `yield return` on the WWW object, the code
 * checks `error`, then `text`, then the reply's numeric `result` code. Results go into the shared
 * GameData.Instance singleton, such as `_serverLoadState`, `_serverDataDic`, `_index`, `_userNum`
 * and `_presenter`, and into NGUI widgets. `_url` and `_uuid` must be set before any request, and
 * most routes also need `_index` and `_userNum` from a successful LoadServerData.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System;


/// <summary>
/// Other scripts start its coroutines through GameData.Instance._serverMN, and popup buttons call
/// its public void methods by name through NoticePopupOpen.
/// </summary>
public class ServerMN : MonoBehaviour {

	public string _gameVersion_One;
    public string _gameVersion_And;
    public string _gameVersion_Ios;
    public string _iosVer;
    /// <summary>
    /// Base address of the game server; every route except the global receipt check and the dust
    /// request is built as `_url + "/route/..."`.
    /// </summary>
    public string _url;
    /// <summary>
    /// Used only by PostReceipt_Global, which appends a path with no leading separator, so this
    /// value has to end with one.
    /// </summary>
    public string _globalServerUrl;
    /// <summary>
    /// Device identifier filled in Start; it is sent in device-check, device-add, nickname and
    /// global receipt requests.
    /// </summary>
    public string _uuid;
    public string _testUuid;

    /// <summary>
    /// When set, Start uses `_testUuid` in place of the real device identifier.
    /// </summary>
    public bool _debugChk;

    public UIInput _nameInput;

    public UIMN _uiMN;

    /// <summary>
    /// Debug switch read by NoticeTypeChk. When on, only notices whose type equals `_notifyType`
    /// pass the filter.
    /// </summary>
    public bool _debugType;
    public int _notifyType;

    [Header("Rank")]
    public GameObject _rankObj;
    public GameObject _rankObj_Other;
    public Transform _rankParent;

    public UIScrollView _rankView;

    public UIGrid _rankGrid;
    public UILabel _myRank;

    public UILabel _updateTime;
    public UILabel _nextUpdateTimer;

    /// <summary>
    /// Countdown in seconds until the ranking may be fetched again. Update reduces it and resets it
    /// to `_updateTimerLimit` when it drops below zero.
    /// </summary>
    public float _updateTimer;
    public float _updateTimerLimit;

    /// <summary>
    /// Text shown in `_updateTime`: the local time the ranking was fetched, followed by a localized
    /// suffix.
    /// </summary>
    public string updateTimer;

    /// <summary>
    /// `timerChk` turns the rank countdown on after the first fetch, and `updateChk` marks that the
    /// next ShowRankTop call must fetch again instead of just reopening the list.
    /// </summary>
    public bool timerChk;
    public bool updateChk;

    [Header("Reward")]
    public UIScrollView _rewardScroll;

    public UIGrid _rewardGrid;
    public GameObject _rewardObj;

    public GameObject _rewardObjGlobal;

    public UIInput _recommandCode;

    public GameObject _rewardCountObj;

    public UILabel _rewardCountLabel;

    /// <summary>
    /// Same pair of flags as the rank ones, used for the reward list. Update refreshes the list in
    /// the background when `rewardTimer` runs out.
    /// </summary>
    public bool rewardTimerChk;
    public bool rewardUpdateChk;

    public float rewardTimer;
    public float rewardTimerLimit;

    public UILabel _rewardCode;

    public GameObject _recommandObj;
    public GameObject _newMessageObj;

    public GameObject _shareObj;

    /// <summary>
    /// Collider of the referral-code input. It is disabled once a presenter is recorded, so the
    /// field stops taking input.
    /// </summary>
    public BoxCollider _inputBoxCollider;

    /// <summary>
    /// Rank row objects kept between fetches so GetRankTop100 can reuse them when the row count is
    /// unchanged.
    /// </summary>
    public List<GameObject> _rankList = new List<GameObject>();
    /// <summary>
    /// Unclaimed reward rows now in the grid. The server list and FirstReward fill it, and
    /// GetReward and GetRewardLocalDone shrink it.
    /// </summary>
    public List<GameObject> _rewardObjList = new List<GameObject>();

    public string test;
    public string list;

    /// <summary>
    /// Registers this component on the singleton during Awake, before any Start runs, so other
    /// scripts can reach it from their own Start.
    /// </summary>
    void Awake()
    {
        GameData.Instance._serverMN = this;
    }

	/// <summary>
	/// Chooses the identifier for all device-based requests and arms both refresh flags. The first
	/// ShowRankTop and ShowReward then fetch from the server, and the countdowns stay off until
	/// then.
	/// </summary>
	void Start () {
       
        if(_debugChk)
        {
            _uuid = _testUuid;
        }
        else
        {
            _uuid = SystemInfo.deviceUniqueIdentifier;
        }

        timerChk = false;
        updateChk = true;

        rewardTimerChk = false;
        rewardUpdateChk = true;
    }
	

    /// <summary>
    /// Runs both countdowns on unscaled time, so they keep going after ServerLoadFail sets
    /// Time.timeScale to zero.
    /// </summary>
    void Update()
    {
        if (timerChk)
        {
            // The label is redrawn every frame through Timer, so the displayed minutes and seconds
            // follow the countdown live.
            _updateTimer -= Time.unscaledDeltaTime;
            _nextUpdateTimer.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RANK_UPDATE"), Timer(_updateTimer));
            // On expiry the timer restarts at its limit and `updateChk` is raised. The ranking is
            // not fetched here; the next ShowRankTop fetches it.
            if(_updateTimer < 0)
            {
                _updateTimer = _updateTimerLimit;
                updateTimer = DateTime.Now + Localization.Get("UI_TITLE_192");
                _updateTime.text = updateTimer;
                updateChk = true;
            }
        }

        // The reward countdown only exists after ShowReward has started it.
        if(rewardTimerChk)
        {
            rewardTimer -= Time.unscaledDeltaTime;

            // Unlike the rank timer, expiry here starts a silent refresh (`loading` false) at
            // once, with no loading overlay.
            if(rewardTimer < 0)
            {
                StartCoroutine(ShowRewardList(false));
                rewardTimer = rewardTimerLimit;
                rewardUpdateChk = true;
            }
        }
    }


    /// <summary>
    /// Formats a second count as minutes and seconds with localized unit words. Values of 60 or
    /// less are shown as seconds only.
    /// </summary>
    public string Timer(float timer)
    {
        string result = string.Empty;

        // Example: 125.4 gives 125.4 % 60 = 5.4 and (125.4 - 5.4) / 60 = 2, so the result is "2" +
        // MINUTE + "5" + SECOND; the seconds part is truncated by the int cast.
        if (timer > 60)
        {
            result = int.Parse(((timer - (timer % 60)) / 60).ToString("N0")) + Localization.Get("MINUTE") +( (int)(timer % 60)) + Localization.Get("SECOND");
        }
        else
        {
            // "N0" rounds to a whole number, so 42.7 is shown as "43" followed by the localized
            // seconds word.
            result = (timer).ToString("N0") + Localization.Get("SECOND");
        }

        return result;
    }

    //닉네임 정하기
    public void SaveName()
    {
        // Accepts nicknames of 2 to 7 characters inclusive. Anything else clears the input and
        // shows result popup 0, without contacting the server.
        if(_nameInput.value.Length <2 || _nameInput.value.Length >7)
        {
             _nameInput.value = string.Empty;
            GameData.Instance._uiMN.ShowInputResultPopup(0);
            return;
        }
        // The loading overlay turned on here is turned off by SaveNameDone on the duplicate-name
        // path and on success.
        GameData.Instance._loadingDelay.LoadingOnOff(true);
        StartCoroutine(SaveNameDone());
    }

    //닉네임 서버 저장
    public IEnumerator SaveNameDone()
    {
        // The value sent as "Locale" is the name of the SystemLanguage enum value, not an ISO
        // code.
        string countryCode = Application.systemLanguage.ToString();
         if(countryCode == "CN")
        {
            yield break;
        }
        WWWForm formUser = new WWWForm();
        formUser.AddField("nickname", _nameInput.value);
        formUser.AddField("Locale", countryCode);
        // The nickname is registered against the device identifier in the path; `_index` and
        // `_userNum` are not known yet at this point.
        string url = _url + "/users/add/" + _uuid;
        WWW wwwUser = new WWW(url, formUser);


        yield return wwwUser;
        if (wwwUser.error == null || wwwUser.error.Length == 0)
        {
            JsonData _jsonList = JsonMapper.ToObject( wwwUser.text );

              // Result code 902 is treated as a rejected name: the input is cleared, result popup
              // 1 is shown, and the player stays on the name screen.
              if(Convert.ToInt32(_jsonList["result"].ToString()) == 902)
              {
                  _nameInput.value = string.Empty;
                  GameData.Instance._uiMN.ShowInputResultPopup(1);
                  GameData.Instance._loadingDelay.LoadingOnOff(false);
                  yield break; 
              }
              
            // On success the name is copied to the title label (slot 58), player data and the
            // store name, and the tutorial flag is set before StartGame so the game starts in
            // tutorial mode.
            string title = _nameInput.value;
            _uiMN._labelList[58].text = title;
            GameData.Instance._playerData._nickName = title;
            GameData.Instance._playerData._uuid = _uuid;
            GameData.Instance._uiMN.CloseInputNamePopup();
            GameData.Instance._isNowTutorial = true;
            GameData.Instance._loadingMN.StartGame();
            GameData.Instance._loadingDelay.LoadingOnOff(false);
            GameData.Instance._storeName = GameData.Instance._playerData._nickName;
        }
        else
        {
            ServerConnectionErr();
        }
    }

    //로딩되고 나서 돌리는 용도
    public IEnumerator ServernfoLoop()
    {
         // Runs three requests one after another: upload level and gold, refresh `_serverDataDic`
         // with overwrite, then the device block check. Each step waits for the one before it.
         yield return StartCoroutine(UploadLoopInfo());
         yield return StartCoroutine(ServerInfoLoopChk());
         yield return StartCoroutine(BlackListChk());
    }

    /// <summary>
    /// Queries the same device-check route as LoadServerData, but only reacts to the block marker
    /// in `result`. Any other reply, empty text or network error ends the coroutine without any
    /// effect.
    /// </summary>
    public IEnumerator BlackListChk()
    {
        string url = _url + "/device/check/" + _uuid;
        WWW w = new WWW(url);

        yield return w;

        if(w.error == null || w.error.Length == 0)
        {
           if( w != null && w.text.Length > 0 )
            {
                // The WWW is already finished here, so yielding it again only delays by one frame.
                yield return w;

                JsonData _jsonList = JsonMapper.ToObject(w.text);

                 // The block marker is a fixed string in `result`. Numeric codes are not read
                 // here, so any other value just falls through.
                 if( _jsonList["result"].ToString() == "asshole" )
                {
                    string title = Localization.Get("LOADING_ERR_3");
                    // Shows the block message with QuitGame as the popup's callback. It also
                    // clears the loading state and sets the back key to do nothing, so the player
                    // cannot continue past it.
                    GameData.Instance._uiMN.NoticePopupOpen(0, title, this.gameObject, "QuitGame", 0);
                    GameData.Instance._gameLoadingState = 0;
                    GameData.Instance._backKeyMN.None();
                    yield break;
                }            
            }
        }

        yield break;
    }

    /// <summary>
    /// Popup callback that closes the application.
    /// </summary>
    public void QuitGame()
    {
        UnityEngine.Application.Quit();
    }

    //서버에 유저 정보 업로드
    public IEnumerator UploadLoopInfo()
    {
        // Both path parts, `_index` and `_userNum`, come from the profile that LoadServerData
        // reads; before that they are whatever GameData holds.
        string url = _url + "/users/update/status/" + GameData.Instance._index +  "/" + GameData.Instance._userNum;
        WWWForm form = new WWWForm();
        // The "Gold" field sends maxGold, not current gold.
        form.AddField("Level", GameData.Instance._playerData.playerFameLevel.ToString());
        form.AddField("Gold", GameData.Instance._playerData.maxGold.ToString());

        WWW w = new WWW(url, form);

        yield return w;

        // A network error goes to the else branch. An empty body or a nonzero `result` only logs,
        // with no popup.
        if(w.error == null || w.error.Length == 0)
        {
            if( w != null && w.text.Length > 0 )
            {

                JsonData _jsonList = JsonMapper.ToObject(w.text);

                if(Convert.ToInt32(_jsonList["result"].ToString()) == 0)
                {
                    Debug.Log("서버에 정보 업로드 성공");
                }            
            }
            else
            {
                Debug.Log("서버에 정보 업로드 실패");

            }
        }
        else
        {
            // In this looping variant a network error saves local data first and then shows a
            // popup that quits the game. The one-shot UploadInfo uses the generic connection-error
            // popup.
            string title = Localization.Get("UI_TITLE_252");
            GameData.Instance._uiMN.NoticePopupOpen(0, title, this.gameObject, "QuitGame", 0);
            GameData.Instance.SaveData();
            GameData.Instance._gameLoadingState = 0;
            GameData.Instance._backKeyMN.None();
        }
    }

      /// <summary>
      /// Same request as UploadLoopInfo. It is run once during LoadServerData after the profile is
      /// read, and sends network errors to ServerConnectionErr.
      /// </summary>
      public IEnumerator UploadInfo()
    {
        string url = _url + "/users/update/status/" + GameData.Instance._index +  "/" + GameData.Instance._userNum;
        WWWForm form = new WWWForm();
        form.AddField("Level", GameData.Instance._playerData.playerFameLevel.ToString());
        form.AddField("Gold", GameData.Instance._playerData.maxGold.ToString());

        WWW w = new WWW(url, form);

        yield return w;

        if(w.error == null || w.error.Length == 0)
        {
            if( w != null && w.text.Length > 0 )
            {

                JsonData _jsonList = JsonMapper.ToObject(w.text);

                if(Convert.ToInt32(_jsonList["result"].ToString()) == 0)
                {
                    Debug.Log("서버에 정보 업로드 성공");
                }            
            }
            else
            {
                Debug.Log("서버에 정보 업로드 실패");

            }
        }
        else
        {
            ServerConnectionErr();
        }
    }

    //서버 정보 불러왔을 시 분기점
    public IEnumerator LoadServerData()
    {
         // Reset before ServerInfoChk, which leaves it at 0 only when the version check passes;
         // ServerConnectionErr sets 99 and VersionNotMatch sets 990.
         GameData.Instance._serverLoadState = 0;

        yield return StartCoroutine(ServerInfoChk());
     
        // Only state 0 goes on to the device check. States 990 and 999 end here, because their
        // popups were already opened by VersionNotMatch and BlackList.
        switch (GameData.Instance._serverLoadState)
        {
            case 0:
            {
                //유저 정보 불러오는 코드
                string url = _url + "/device/check/" + _uuid;
                WWW w = new WWW(url);

                yield return w;

                if(w.error == null || w.error.Length == 0)
                {
                    if( w != null && w.text.Length > 0 )
                    {
                        yield return w;

                        JsonData _jsonList = JsonMapper.ToObject(w.text);

                        // The block marker is checked before the numeric conversions below,
                        // because Convert.ToInt32 would throw on that string.
                        if(_jsonList["result"].ToString() != "asshole")
                        {
                            // 991: the device is not registered yet. It is added with DeviceNum's
                            // type (1 or 3), and the state becomes 1 whatever the add request
                            // returns.
                            if(Convert.ToInt32(_jsonList["result"].ToString()) == 991)
                            {
                                 string urlDevice = _url + "/device/add/" + _uuid + "/" + DeviceNum();
                                WWWForm form = new WWWForm();
                                // The form holds one empty field so the WWW constructor sends a
                                // POST.
                                form.AddField(string.Empty, string.Empty);

                                WWW wDevice = new WWW(urlDevice, form);

                                yield return wDevice;

                                if(wDevice.error == null || wDevice.error.Length == 0)
                                {
                                    JsonData _jsonListDevice = JsonMapper.ToObject(wDevice.text);

                                    if(Convert.ToInt32(_jsonListDevice["result"].ToString()) == 0)
                                    {
                                        GameData.Instance._serverLoadState = 1;
                                    }
                                    else
                                    {
                                         GameData.Instance._serverLoadState = 1;
                                    }

                                }
                            }
                            else if(Convert.ToInt32(_jsonList["result"].ToString()) == 993)
                            {
                                GameData.Instance._serverLoadState = 1;
                            }
                            else if(Convert.ToInt32(_jsonList["result"].ToString()) == 0)
                            {
                                //Title 적용하는 코드
                                GameData.Instance._storeName = (string)_jsonList["nickname"];
                                GameData.Instance._playerData._titleName = (string)_jsonList["nickname"];
                                GameData.Instance._userNum = (string)_jsonList["userNo"];

                                // `presenter` is optional in the reply; when it is missing,
                                // `_presenter` keeps its earlier value.
                                if(_jsonList["presenter"] != null)
                                {
                                    GameData.Instance._presenter = _jsonList["presenter"].ToString();
                                }
                                

                                GameData.Instance._uiMN._labelList[63].text = GameData.Instance._userNum;
                                // `_index` and `_userNum` set here form the path of most later
                                // requests, so UploadInfo and ShowRewardList must run after these
                                // assignments.
                                GameData.Instance._index = Convert.ToInt32(_jsonList["index"].ToString());
                                GameData.Instance._presenterCount = Convert.ToInt32(_jsonList["endorsementCount"].ToString());
                                _uiMN._labelList[64].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RECOMMAND_COUNT"), GameData.Instance._presenterCount.ToString());
                
                                _uiMN._labelList[58].text = GameData.Instance._playerData._titleName;

                                // The status upload waits until the identifiers above are known;
                                // then the reward list is loaded without the loading overlay.
                                yield return StartCoroutine(UploadInfo());

                                yield return StartCoroutine(ShowRewardList(false));

                                GameData.Instance._serverLoadState = 2;
                            }
                       }
                       else
                       {
                           BlackList();
                       }


                       // Notices are skipped while a tutorial is running, for example right after
                       // SaveNameDone starts a new game.
                       if(!GameData.Instance._isNowTutorial)
                       {
                            yield return  StartCoroutine(NoticeLoad());
                       }

                       
                    }
                    else
                    {
                        ServerConnectionErr();
                    }

                }
                
                // Time since the last session, from UTC ticks minus the stored `_lastPlayTime`,
                // logged only.
                long tick = DateTime.UtcNow.Ticks - GameData.Instance._playerData._lastPlayTime;
                TimeSpan timespan = new TimeSpan(tick);
                Debug.Log("재접속까지 걸린 초 " + timespan.Seconds);

                break;
            }            
            // 99 is the state ServerConnectionErr sets, for example when the config request in
            // ServerInfoChk fails.
            case 99:
                 ServerConnectionErr();
                break;
            case 990:
                //업데이트 할 수 있게 유도
             
                break;
            case 999:
                 //블랙 리스트

                break;
        }
    }


     /// <summary>
     /// Reads the first row of the server's game-data list into `_serverDataDic`, adding only keys
     /// that are missing, so values loaded before are kept. It then runs the version check and the
     /// timer check on `_godBlessMN`. A nonzero `result`, an empty body or a network error goes to
     /// ServerConnectionErr.
     /// </summary>
     public IEnumerator ServerInfoChk()
     {
         string url = _url + "/info/gameData/list";
         WWW w = new WWW(url);

          yield return w;

          if(w.error == null || w.error.Length == 0)
          {
              if( w != null && w.text.Length > 0 )
              {
                  JsonData _jsonList = JsonMapper.ToObject(w.text);

                  JsonData _lists = _jsonList["list"];

                  if(Convert.ToInt32(_jsonList["result"].ToString()) == 0)
                  {
                       // An empty list with `result` 0 leaves the dictionary and load state
                       // unchanged and skips the version check, so `_serverLoadState` stays 0.
                       if(_lists.Count > 0)
                       {
                           JsonData _list = _lists[0];

                           //딕셔너리에 있는지 확인 후 없으면 넣어주기
                            if(!GameData.Instance._serverDataDic.ContainsKey("index"))
                            {
                                GameData.Instance._serverDataDic.Add("index", _list["index"].ToString());
                            }

                            // Copies keys val1 through val19 (i runs from 1 to 19). Each key must
                            // exist in the row, or the JsonData indexer fails.
                            for (int i = 1; i < 20; i++)
                            {
                                //딕셔너리에 있는지 확인 후 없으면 넣어주기
                                if(!GameData.Instance._serverDataDic.ContainsKey("val" + i))
                                {
                                    GameData.Instance._serverDataDic.Add("val" + i , _list["val"+i].ToString());                         
                                }
                            }


                            if(!GameData.Instance._serverDataDic.ContainsKey("onever"))
                            {
                                GameData.Instance._serverDataDic.Add("onever", _list["onever"].ToString());
                            }

                            if(!GameData.Instance._serverDataDic.ContainsKey("iosver"))
                            {
                                GameData.Instance._serverDataDic.Add("iosver", _list["iosver"].ToString());
                            }

                            if(!GameData.Instance._serverDataDic.ContainsKey("andver"))
                            {
                                GameData.Instance._serverDataDic.Add("andver", _list["andver"].ToString());
                            }

                            if(!GameData.Instance._serverDataDic.ContainsKey("ios"))
                            {
                                GameData.Instance._serverDataDic.Add("ios", _list["ios"].ToString());
                            }

                            
                            // VersionChk reads "onever" or "andver", so it has to run after those
                            // keys are stored above.
                            VersionChk();

                            GameData.Instance._godBlessMN.GodBlessTimerChk();
                        }
                  }
                  else
                  {
                     ServerConnectionErr();
                  }
             }
             else
             {
                 ServerConnectionErr();
             }
          }
          else
          {
           ServerConnectionErr();
          }
     }

          /// <summary>
          /// Periodic twin of ServerInfoChk: it overwrites existing keys with the latest row. It
          /// does not run the version or timer checks, and it ignores failures silently.
          /// </summary>
          public IEnumerator ServerInfoLoopChk()
     {
         string url = _url + "/info/gameData/list";
         WWW w = new WWW(url);

          yield return w;

          if(w.error == null || w.error.Length == 0)
          {
              if( w != null && w.text.Length > 0 )
              {
                  JsonData _jsonList = JsonMapper.ToObject(w.text);

                  JsonData _lists = _jsonList["list"];

                  if(Convert.ToInt32(_jsonList["result"].ToString()) == 0)
                    {
                       if(_lists.Count > 0)
                       {
                           JsonData _list = _lists[0];

                           if(!GameData.Instance._serverDataDic.ContainsKey("index"))
                           {
                            GameData.Instance._serverDataDic.Add("index", _list["index"].ToString());
                           }else
                           {
                               GameData.Instance._serverDataDic["index"] = _list["index"].ToString();
                           }

                            for (int i = 1; i < 20; i++)
                            {
                                if(!GameData.Instance._serverDataDic.ContainsKey("val" + i))
                                {
                                GameData.Instance._serverDataDic.Add("val" + i , _list["val"+i].ToString());                         
                                }else
                                {
                                    GameData.Instance._serverDataDic["val" + i] = _list["val"+i].ToString();
                                }
                            }


                            if(!GameData.Instance._serverDataDic.ContainsKey("onever"))
                            {
                             GameData.Instance._serverDataDic.Add("onever", _list["onever"].ToString());
                            }else
                            {
                                GameData.Instance._serverDataDic["onever"] = _list["onever"].ToString();
                            }

                            if(!GameData.Instance._serverDataDic.ContainsKey("iosver"))
                            {
                              GameData.Instance._serverDataDic.Add("iosver", _list["iosver"].ToString());
                            }else
                            {
                                GameData.Instance._serverDataDic["iosver"] = _list["iosver"].ToString();
                            }

                            if(!GameData.Instance._serverDataDic.ContainsKey("andver"))
                            {
                             GameData.Instance._serverDataDic.Add("andver", _list["andver"].ToString());
                            }else
                            {
                                GameData.Instance._serverDataDic["andver"] = _list["andver"].ToString();
                            }

                            if(!GameData.Instance._serverDataDic.ContainsKey("ios"))
                            {
                            GameData.Instance._serverDataDic.Add("ios", _list["ios"].ToString());
                            }else
                            {
                                GameData.Instance._serverDataDic["ios"] = _list["ios"].ToString();
                            }

                        }
                }
             }
          }
     }
     
    /// <summary>
    /// Shows the block message and sets state 999, which stops LoadServerData. The popup's callback
    /// target is this object and this same method name, and the back key is set to do nothing.
    /// </summary>
    public void BlackList()
    {
        GameData.Instance._backKeyMN.None();
        string title = Localization.Get("LOADING_ERR_3");
        GameData.Instance._uiMN.NoticePopupOpen(0, title, this.gameObject, "BlackList", 1);
        GameData.Instance._serverLoadState = 999;
    }


    //서버 버전과 원스토어 버전 비교
    public bool VersionValueChk(string version)
    {
        char[] delimiterChars = {' ',',' ,'.' , ':' , '\t'};

        string [] verList = version.Split(delimiterChars);

        int ver = Convert.ToInt32(verList[2]);

        int serverVer = 0;

        bool chk = false;

        // The `_oneStore` flag chooses which inspector version string is compared; the parameter
        // is the same in both branches.
        if(GameData.Instance._inappPurchaseMN._oneStore)
        {
            //원스토어는 1.0.xx
            string [] serverVerList = _gameVersion_One.Split(delimiterChars);
            serverVer = Convert.ToInt32(serverVerList[2]);

            if(serverVer >= ver)
            {
              chk = true;
            }
            else
            {
              chk = false;
            }
        }
        else
        {
            //구글은 1.0.xx
             string [] serverVerList = _gameVersion_And.Split(delimiterChars);
             serverVer = Convert.ToInt32(serverVerList[2]);

             if(serverVer >= ver)
             {
                chk = true;
              }
              else
             {
                chk = false;
             }
        }

        return chk;
    }
    
    /// <summary>
    /// Compares the build against the server version for the active store. A match leaves the load
    /// state at 0; a mismatch opens the update popup and sets 990. The share object is shown in
    /// both cases.
    /// </summary>
    public void VersionChk()
    {
        if(GameData.Instance._inappPurchaseMN._oneStore)
        {
            if(VersionValueChk(GameData.Instance._serverDataDic["onever"]))
            {
                GameData.Instance._serverLoadState = 0;
                Debug.Log("버전 일치");
            }
            else
            {
                VersionNotMatch(GameData.Instance._serverDataDic["onever"]);
            }

            _shareObj.SetActive(true);

        }
        else
        {
             if(VersionValueChk(GameData.Instance._serverDataDic["andver"]))
            {
                GameData.Instance._serverLoadState = 0;
                Debug.Log("버전 일치");
            }
            else
            {
                VersionNotMatch(GameData.Instance._serverDataDic["andver"]);
            }

            _shareObj.SetActive(true);
        }
    }

    

    /// <summary>
    /// Generic connection-failure handler. It allows exiting with the back key and shows a popup
    /// whose callback is ServerLoadFail; state 99 stops the LoadServerData switch from going on.
    /// </summary>
    public void ServerConnectionErr()
    {
        GameData.Instance._backKeyMN.CanExit();
        string title = Localization.Get("LOADING_ERR_0");
        _uiMN.NoticePopupOpen(0, title, this.gameObject, "ServerLoadFail", 1);
        GameData.Instance._serverLoadState = 99;
    }


    /// <summary>
    /// Builds the message from the build's own version (Version()) and the server's version, and
    /// offers UpdateLink as the popup action.
    /// </summary>
    public void VersionNotMatch(string newVersion)
    {
        GameData.Instance._backKeyMN.None();

        string text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("LOADING_ERR_2"), Version(), newVersion);

        _uiMN.NoticePopupOpen(0, text, this.gameObject, "UpdateLink", 1);
        GameData.Instance._serverLoadState = 990;
    }

    public string Version()
    {
        string version = string.Empty;
        if(GameData.Instance._inappPurchaseMN._oneStore)
        {
            version = _gameVersion_One;
        }
        else
        {
            version = _gameVersion_And;
        }

        return version;
    }

    /// <summary>
    /// Closes all notices and freezes scaled game time. The unscaled countdowns in Update keep
    /// running.
    /// </summary>
    public void ServerLoadFail()
    {
        _uiMN.CloseAllNoticePopup();
        Time.timeScale = 0f;
        GameData.Instance._backKeyMN.CanExit();
    }

    public void UpdateLink()
    {
        string storeLink = StoreLink();
        Application.OpenURL(storeLink);
    }

    /// <summary>
    /// The global build flag takes priority. Only for non-global builds does `_oneStore` choose
    /// between the two store pages.
    /// </summary>
    public string StoreLink()
    {
        string link = string.Empty;

        if(!GameData.Instance._inappPurchaseMN._globalBuildChk)
        {
        //원스토어
        if(GameData.Instance._inappPurchaseMN._oneStore)
        {
            link = "http://onesto.re/0000709511";
        }
        //구글
        else
        {
            link = "https://play.google.com/store/apps/details?id=com.solvinix.GoFish";
        }
        }else
        {
          link = "https://app.adjust.com/wkiudb";
        }

        return link;
    }

    //기기 분기
    int DeviceNum()
    {
        int type = 0;
        //Android
        if (!GameData.Instance._inappPurchaseMN._oneStore)
        {
            type = 1;
        }
        //원스토어
        else if(GameData.Instance._inappPurchaseMN._oneStore)
        {
            type = 3;
        }

        return type;
    }

    /// <summary>
    /// Copies the name input into the title without validating it; SaveName is what enforces 2 to 7
    /// characters.
    /// </summary>
    public void InsertNameTitle()
    {
        GameData.Instance._playerData._titleName = _nameInput.value;
    }

    #region 서버연동 기능들 - 공지
    /// <summary>
    /// Rebuilds `_noticeDataDic` and `_noticeIndex` from the server, keeping only notices for this
    /// store and, after the first run, only ids not already in the saved `_noticeSaveDataList`.
    /// Every id shown is appended to that saved list.
    /// </summary>
    public IEnumerator NoticeLoad()
    {
         // Saved player data may load without these collections, so they are created before the
         // saved list's Count is read below.
         if (GameData.Instance._playerData._noticeSaveData == null)
         {
             GameData.Instance._playerData._noticeSaveData = new Dictionary<int, GameData.NoticeData>();
         }

         if(GameData.Instance._playerData._noticeSaveDataList == null)
         {
             GameData.Instance._playerData._noticeSaveDataList = new List<int>();
         }

        //공지 불러오는 코드
        string url = _url +  "/notification/list" ;
        WWW w = new WWW(url);

         yield return w;

          if(w.error == null || w.error.Length == 0)
          {
              if( w != null && w.text.Length > 0 )
              {
                  JsonData _jsonList = JsonMapper.ToObject(w.text);


                  JsonData _lists = _jsonList["list"]; 

                  if(Convert.ToInt32(_jsonList["result"].ToString()) == 0)
                  {
                     // Both in-memory collections are cleared on every successful load, so they
                     // hold only this reply's new notices; the saved id list is not cleared.
                     GameData.Instance._noticeDataDic.Clear();
                     GameData.Instance._noticeIndex.Clear();
                   
                    // First load with no saved ids: every notice that passes the type filter is
                    // shown and remembered.
                    if(GameData.Instance._playerData._noticeSaveDataList.Count == 0)
                    {
                        for (int i = 0; i < _lists.Count; i++)
                        {
                              JsonData _list = _lists[i];
                              
                              //스마트 폰 타입에 맞춰서 공지해주기
                               if(NoticeTypeChk(Convert.ToInt32(_list["NotifyType"].ToString())))
                               {

                                        //공지 add
                                        GameData.Instance._noticeData.id = Convert.ToInt32(_list["id"].ToString());
                                        GameData.Instance._noticeData.notifyType = Convert.ToInt32(_list["NotifyType"].ToString());
                                        GameData.Instance._noticeData.contentType = Convert.ToInt32(_list["ContentType"].ToString());
                                        GameData.Instance._noticeData.content = _list["Contents"].ToString();
                                        GameData.Instance._noticeData.content2 = _list["Contents2"].ToString();
                                        // Dictionary.Add throws on a repeated key, so ids have to
                                        // be unique within one reply.
                                        GameData.Instance._noticeDataDic.Add(Convert.ToInt32(_list["id"].ToString()), GameData.Instance._noticeData);  
                                        
                                        //공지 dic에 add
                                       GameData.Instance._playerData._noticeSaveDataList.Add(Convert.ToInt32(_list["id"].ToString()));

                                       //인덱싱용
                                       GameData.Instance._noticeIndex.Add(Convert.ToInt32(_list["id"].ToString()));
                               }                   
                        }
                    }
                    else
                    {
                        // Later loads: each matching notice is added first and then removed again
                        // if its id is already saved. Example: saved [4,5] and server ids 5 and 6
                        // keep only 6, and the saved list becomes [4,5,6].
                        for (int i = 0; i < _lists.Count; i++)
                        {
                              bool chk = false;
  
                              JsonData _list = _lists[i];

                              //스마트 폰 타입에 맞춰서 공지해주기
                              if(NoticeTypeChk(Convert.ToInt32(_list["NotifyType"].ToString())))
                              {
                                        //공지 add
                                        GameData.Instance._noticeData.id = Convert.ToInt32(_list["id"].ToString());
                                        GameData.Instance._noticeData.notifyType = Convert.ToInt32(_list["NotifyType"].ToString());
                                        GameData.Instance._noticeData.contentType = Convert.ToInt32(_list["ContentType"].ToString());
                                        GameData.Instance._noticeData.content = _list["Contents"].ToString();
                                        GameData.Instance._noticeData.content2 = _list["Contents2"].ToString();
                                        GameData.Instance._noticeDataDic.Add(Convert.ToInt32(_list["id"].ToString()), GameData.Instance._noticeData);  


                                       if(GameData.Instance._playerData._noticeSaveDataList != null)
                                       {
                                             // `chk` becomes true after each saved id that does
                                             // not match and is reset by the break on a match.
                                             // After the loop it tells whether the id is new.
                                             for (int p = 0; p < GameData.Instance._playerData._noticeSaveDataList.Count; p++)
                                             { 
                                                if(GameData.Instance._playerData._noticeSaveDataList[p] == Convert.ToInt32(_list["id"].ToString()))
                                                {

                                                  chk = false;
                                                  break;
                                                }

                                                chk = true;
                              
                                             }
                                            //공지 dic에 add
                                            if(chk)
                                            {
                                                GameData.Instance._playerData._noticeSaveDataList.Add(Convert.ToInt32(_list["id"].ToString()));

                                               GameData.Instance._noticeIndex.Add(Convert.ToInt32(_list["id"].ToString()));

                                            }
                                            else
                                            {
                                              GameData.Instance._noticeDataDic.Remove(Convert.ToInt32(_list["id"].ToString()));
                                            }
                                        }
                              }                   
                        }                      
                    }
                  }
                  else
                  {
                     //실패
                    Debug.Log("공지 실패");
                  }
              }
              else
              {
                  Debug.Log("공지 실패");
              }
          }
    }

    /// <summary>
    /// Accepts type 1 when `_oneStore` is false and type 3 when it is true; any other type is
    /// rejected. With `_debugType` on, this result is replaced by an exact match against
    /// `_notifyType`.
    /// </summary>
    public bool NoticeTypeChk(int type)
    {
        bool chk = false;

        switch(type)
        {
            //1 = 안드로이드
            case 1:
            {
                if(!GameData.Instance._inappPurchaseMN._oneStore)
                {
                   chk = true;
                }
                break;
            }     
            //3 = 원스토어
            case 3:
            {
                if(GameData.Instance._inappPurchaseMN._oneStore)
                {
                    chk = true;
                    Debug.Log("원스토어");
                }
                break;
            }        
        }



        if(_debugType)
        {
            if(type == _notifyType)
            {
                 chk = true;
            }
            else
            {
                chk = false;
            }
        }

        return chk;    
    }
    #endregion

    #region 쿠폰연동 기능들
    /// <summary>
    /// Redeems a coupon for this user. Result 0 grants the reply's reward code and count through
    /// `_couponMN`; any other code goes to its ErrorRespon.
    /// </summary>
    public IEnumerator CouponChk(string couponCode)
    {
        
        //쿠폰 검수하는 코드
        Debug.Log(couponCode);
        // The code is URL-escaped because it is placed in the path; spaces or slashes would
        // otherwise change the route.
        string url = _url +  "/coupon/use/" + WWW.EscapeURL(couponCode) + "/"+ GameData.Instance._index + "/" + GameData.Instance._userNum;
        print(url);
        WWW w = new WWW(url);

          yield return w;
          if(w.error == null || w.error.Length == 0)
          {
            
              if( w != null && w.text.Length > 0 )
              {
                  JsonData _jsonList = JsonMapper.ToObject(w.text);

                   int returnVal =  Convert.ToInt32(_jsonList["result"].ToString());

                   if(returnVal == 0)
                   {
                       //쿠폰에 적힌 보상 지급.
                      int type = Convert.ToInt32(_jsonList["rewardCode"].ToString());
                      int count = Convert.ToInt32(_jsonList["count"].ToString());

                      GameData.Instance._couponMN.ConfirmCouponUse(type, count, true);
                   }
                   else
                   {
                       //쿠폰 사용 실패. 에러 메세지 출력.
                       GameData.Instance._couponMN.ErrorRespon(returnVal);
                   }
             }
             else
             {
                 //재접속 메세지 - 무한 루프
                 ServerConnectionErr();
             }

             // On a successful HTTP reply the overlay is closed here for both result outcomes. The
             // network-error branch closes it separately after showing the raw error text.
             GameData.Instance._loadingDelay.LoadingOnOff(false);
          }
          else
          {
              GameData.Instance._uiMN.NoticePopupOpen(0, w.error, null, "CloseAllNoticePopup", 0 );

              GameData.Instance._loadingDelay.LoadingOnOff(false);
          }

     }
    #endregion

    #region 랭킹연동 기능들
    /// <summary>
    /// Fetches the ranking the first time and after each countdown expiry. Otherwise it reopens the
    /// existing list. Fetching starts the countdown and stamps the update time.
    /// </summary>
    public void ShowRankTop()
    {
        if(updateChk)
        {
         _nextUpdateTimer.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RANK_UPDATE"));
         GameData.Instance._loadingDelay.LoadingOnOff(true);
         StartCoroutine(GetRankTop100());
         updateChk = false;
         timerChk = true;

         _updateTimer = _updateTimerLimit;
         updateTimer = DateTime.Now + Localization.Get("UI_TITLE_192");
         _updateTime.text = updateTimer;
        }
        else
        {
          GameData.Instance._uiMN.OpenRankList();
        }
    }

    #region 랭킹
    //상위 100명 가져오기
    public IEnumerator GetRankTop100()
    {
        yield return StartCoroutine(UploadLoopInfo());

        yield return new WaitForSecondsRealtime(1f);

        string url = _url + "/rank/top/100" ;
        WWW w = new WWW(url);

        yield return w;

        if(w.error == null || w.error.Length == 0)
        {
            if( w != null && w.text.Length > 0 )
            {
                JsonData _jsonList = JsonMapper.ToObject(w.text);

                int returnVal =  Convert.ToInt32(_jsonList["result"].ToString());

                if(returnVal == 0)
                {
                   JsonData _lists = _jsonList["list"];

                   //리스트 초기화
                   if(_rankList.Count < 100 || _lists.Count != _rankList.Count)
                   {
                       for (int i = 0; i < _rankList.Count; i++)
                       {
                           if(_rankList[i] != null)
                           {
                               Destroy(_rankList[i]);
                           }
                       }

                       _rankList.Clear();

                      // Gives the destroyed objects a moment of real time to leave the grid before
                      // new rows are added under the same parent.
                      yield return new WaitForSecondsRealtime(0.2f);


                      for (int i = 0; i < _lists.Count; i++)
                       {
                           JsonData _list = _lists[i];

                           int UserId = Convert.ToInt32(_list["UserID"].ToString());
                           int index = Convert.ToInt32(_list["index"].ToString());
                           long Gold = Convert.ToInt64(_list["Gold"].ToString());
                           int Rank = Convert.ToInt32(_list["Rank"].ToString());
                           // Level and nickname may be missing from an entry; the IDictionary
                           // Contains check falls back to 0 and an empty string instead of failing
                           // on a missing key.
                           int Level = ((IDictionary)_list).Contains("Level") ? Convert.ToInt32(_list["Level"].ToString()) : 0;
                           string nickname =  ((IDictionary)_list).Contains("nickname") ? _list["nickname"].ToString() : string.Empty;

                           // Korean and English use `_rankObj`; every other language uses
                           // `_rankObj_Other`.
                           if(Localization.language == "Korean" || Localization.language == "English")
                           {
                           GameObject rank = Instantiate(_rankObj);
                           rank.transform.parent = _rankParent;
                           rank.transform.localPosition = new Vector3( 0 , 0, 0);
                           rank.GetComponent<RankObj>().InitRank(UserId, index, Gold, Rank, Level, nickname);
                           _rankList.Add(rank);
                           }
                           else
                           {
                               GameObject rank = Instantiate(_rankObj_Other);
                               rank.transform.parent = _rankParent;
                               rank.transform.localPosition = new Vector3( 0 , 0, 0);
                               rank.GetComponent<RankObj>().InitRank(UserId, index, Gold, Rank, Level, nickname);
                               _rankList.Add(rank);
                           }
                       }
                   }
                   else
                   {
                      for (int i = 0; i < _lists.Count; i++)
                       {
                           JsonData _list = _lists[i];

                           int UserId = Convert.ToInt32(_list["UserID"].ToString());
                           int index = Convert.ToInt32(_list["index"].ToString());
                           long Gold = Convert.ToInt64(_list["Gold"].ToString());
                           int Rank = Convert.ToInt32(_list["Rank"].ToString());
                           int Level = ((IDictionary)_list).Contains("Level") ? Convert.ToInt32(_list["Level"].ToString()) : 0;
                           string nickname =  ((IDictionary)_list).Contains("nickname") ? _list["nickname"].ToString() : string.Empty;

                           if(_lists.Count == _rankList.Count)
                           {
                                _rankList[i].GetComponent<RankObj>().InitRank(UserId, index, Gold, Rank, Level, nickname);
                           }
                           else
                           {
                                if(Localization.language == "Korean" || Localization.language == "English")
                               {
                                    GameObject rank = Instantiate(_rankObj);
                                    rank.transform.parent = _rankParent;
                                    rank.transform.localPosition = new Vector3( 0 , 0, 0);
                                    rank.GetComponent<RankObj>().InitRank(UserId, index, Gold, Rank, Level, nickname);
                                    _rankList.Add(rank);
                               }
                               else
                               {
                                    GameObject rank = Instantiate(_rankObj_Other);
                                    rank.transform.parent = _rankParent;
                                    rank.transform.localPosition = new Vector3( 0 , 0, 0);
                                    rank.GetComponent<RankObj>().InitRank(UserId, index, Gold, Rank, Level, nickname);
                                    _rankList.Add(rank);
                               }
                           }                  
                       }
                   }


                   _rankView.ResetPosition();
                   // Re-enabling the UIGrid component makes it lay out the new or changed children
                   // again.
                   _rankGrid.enabled = true;
                   



                   yield return  StartCoroutine(Myrank());

            
                }
                else
                {
                    GameData.Instance._loadingDelay.LoadingOnOff(false);
                }

            }
            else
            {
                //이유를 알수 없는 오류... 
                Debug.Log(string.Empty);

                GameData.Instance._loadingDelay.LoadingOnOff(false);
            }
        }
        else
        {
            GameData.Instance._uiMN.ToastPopup(w.error);
            GameData.Instance._loadingDelay.LoadingOnOff(false);
        }
    }

    /// <summary>
    /// Fetches this player's rank by `_index`. It closes the overlay and opens the rank list even
    /// when `result` is nonzero, in which case the old text stays in `_myRank`.
    /// </summary>
    public IEnumerator Myrank()
    {
        string url = _url + "/rank/" +  GameData.Instance._index;
        WWW w = new WWW(url);

        yield return w;

        if(w.error == null || w.error.Length == 0)
        {
            if( w != null && w.text.Length > 0 )
            {
               JsonData _jsonList = JsonMapper.ToObject(w.text);

               int returnVal =  Convert.ToInt32(_jsonList["result"].ToString());

               if(returnVal == 0)
               {
                  _myRank.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RANK_SHOW"), _jsonList["rank"].ToString());  
               }

                GameData.Instance._loadingDelay.LoadingOnOff(false);
                GameData.Instance._uiMN.OpenRankList();
            }else
            {
                //오류
                GameData.Instance._loadingDelay.LoadingOnOff(false);
            }
        }
        else
        {
            GameData.Instance._uiMN.ToastPopup(w.error);
            GameData.Instance._loadingDelay.LoadingOnOff(false);
        }

    }
    #endregion
    #endregion

    /// <summary>
    /// Downloads an image and assigns it to the notice texture without checking for an error.
    /// </summary>
    public IEnumerator PictureLoad(string url)
    {
        
       WWW w = new WWW(url);

       yield return w;

        GameData.Instance._noticeMN._texture.mainTexture = w.texture;
       
    }

    #region 보상연동 기능들
    /// <summary>
    /// Renumbers the remaining reward rows from 1 to n with their stored values, then updates the
    /// count badge and relayouts. Example: rows numbered 2, 4, 5 become 1, 2, 3.
    /// </summary>
    public void ReposRewardList()
    {
        for (int i = 0; i < _rewardObjList.Count; i++)
        {
            RewardObj _rewardObj = _rewardObjList[i].GetComponent<RewardObj>();
            _rewardObj.InitRewardObj(i + 1, _rewardObj._rewardType, _rewardObj._rewardValue, _rewardObj._originIndex, string.Empty);
        }

        if (_rewardObjList.Count == 0)
        {
            // With an empty list, the new-message marker is hidden only when the social button has
            // been opened before.
            if (GameData.Instance._playerData.firstEnterSocialBtn)
            {
                _newMessageObj.SetActive(false);
            }
            _rewardCountObj.SetActive(false);
        }
        else
        {
            _rewardCountObj.SetActive(true);
            _newMessageObj.SetActive(true);
        }

        _rewardCountLabel.text = _rewardObjList.Count.ToString();

        _rewardGrid.GetComponent<UIGrid>().enabled = true;
        _rewardScroll.ResetPosition();
   }

    /// <summary>
    /// A presenter longer than one character locks the referral input by disabling its collider and
    /// hiding the entry object.
    /// </summary>
    public void PresenterChk()
    {
        if(GameData.Instance._presenter.Length > 1)
        {
            _inputBoxCollider.enabled = false;
            _recommandObj.SetActive(false);
        }
        else
        {
            _inputBoxCollider.enabled = true;
            _recommandObj.SetActive(true);
        }
    }

    /// <summary>
    /// Loads rewards with the overlay the first time and after each countdown expiry, and starts
    /// the background refresh countdown. Otherwise it only switches the social panel to tab 0. The
    /// referral lock is refreshed in both cases.
    /// </summary>
    public void ShowReward()
    {
        if (rewardUpdateChk)
        {
            StartCoroutine(ShowRewardList(true));
            rewardUpdateChk = false;

            rewardTimerChk = true;
            rewardTimer = rewardTimerLimit;

        }
        else
        {
            GameData.Instance._uiMN.SwitchSocialShare(0);
        }

        PresenterChk();
    }

    public void CopyCode()
    {
        GameData.Instance._uiMN.CopyText(_rewardCode.text);
        //추천인 코드가 복사되었습니다.
        GameData.Instance._uiMN.PopupToast(Localization.Get("UI_TITLE_206"));
    }

    /// <summary>
    /// Rebuilds the referral field and the count label (slot 64) from the current localization,
    /// using the stored presenter and count.
    /// </summary>
    public void ChangeRecommandCodeLan()
    {
         if (GameData.Instance._presenter != null)
         {
            if (GameData.Instance._presenter.Length < 1)
            {
               _recommandCode.value = Localization.Get("UI_TITLE_196");
            }
            else
            {
               _recommandCode.value = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RECOMMAND_CODE"), GameData.Instance._presenter);
            }
         }

        _uiMN._labelList[64].text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RECOMMAND_COUNT"), GameData.Instance._presenterCount.ToString());

    }

    /// <summary>
    /// Rebuilds `_rewardObjList` from the server's reward list, keeping entries whose getFlag is
    /// "False", then adds the local first-message reward through FirstReward. The loading overlay
    /// is shown only when `loading` is true.
    /// </summary>
    public IEnumerator ShowRewardList(bool loading = true)
    {

        // The field shows the placeholder text when no presenter is set, and the formatted
        // presenter code otherwise.
        if(GameData.Instance._presenter != null)
        {
            if(GameData.Instance._presenter.Length < 1)
            {
                _recommandCode.value = Localization.Get("UI_TITLE_196");
            }
            else
            {
               _recommandCode.value = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RECOMMAND_CODE"), GameData.Instance._presenter);
            }
        }

        if(GameData.Instance._playerData.firstEnterSocialBtn)
        {
            _newMessageObj.SetActive(false);
        }
        else
        {
            _newMessageObj.SetActive(true);
        }

        if (loading)
        {
            GameData.Instance._loadingDelay.LoadingOnOff(true);
        }
        
        string url = _url + "/reward/list/" + GameData.Instance._index + "/" + GameData.Instance._userNum;
        WWW w = new WWW(url);
        yield return w;

        if (w.error == null || w.error.Length == 0)
        {
            if (w != null && w.text.Length > 0)
            {
                // Old rows are destroyed only after a reply with a body has arrived, so a failed
                // request leaves the current list in place.
                if (_rewardObjList.Count > 0)
                {
                    for (int i = _rewardObjList.Count - 1; i >= 0; i--)
                    {
                        GameObject obj = _rewardObjList[i];
                        _rewardObjList.Remove(_rewardObjList[i]);
                        Destroy(obj);
                    }
                }



                JsonData _jsonList = JsonMapper.ToObject(w.text);

                // The reply is a top-level JSON array, not an object with "list" like the other
                // routes.
                for (int i = 0; i < _jsonList.Count; i++)
                {
                    JsonData _list = _jsonList[i];
                    if (_list["getFlag"].ToString() == "False")
                    {

                        // The global-build prefab is the default and is replaced by `_rewardObj`
                        // when the global build flag is off.
                        GameObject rewardPrefab = _rewardObjGlobal;

                         if(GameData.Instance._inappPurchaseMN._globalBuildChk)
                        {
                            rewardPrefab = _rewardObjGlobal;
                        }else
                        {
                            rewardPrefab = _rewardObj;
                        }


                        GameObject reward = Instantiate(rewardPrefab);




                        reward.transform.parent = _rewardGrid.transform;

                        reward.transform.localPosition = new Vector3(0, 0, 0);

                        // The row number is i + 1 over the whole reply, including claimed entries,
                        // so numbers can have gaps until ReposRewardList renumbers them. The
                        // server's own index goes in as the origin index.
                        reward.GetComponent<RewardObj>().InitRewardObj(i + 1, Convert.ToInt32(_list["rewardCode"].ToString()), Convert.ToInt32(_list["count"].ToString()), Convert.ToInt32(_list["index"].ToString()), string.Empty);

                        _rewardObjList.Add(reward);
                    }
                }
                // Runs after the server rows are added, so the local reward gets the next number
                // after them.
                FirstReward();




                if (_rewardObjList.Count > 0)
                {
                    _rewardCountLabel.text = _rewardObjList.Count.ToString();
                    _rewardCountObj.SetActive(true);
                    _newMessageObj.SetActive(true);
                }
                else
                {
                    _rewardCountObj.SetActive(false);
                    if (GameData.Instance._playerData.firstEnterSocialBtn)
                    {
                        _newMessageObj.SetActive(false);
                    }
                }

                _rewardGrid.GetComponent<UIGrid>().enabled = true;

                _rewardScroll.ResetPosition();
            }
            else
            {
                ServerConnectionErr();
            }
        }

        if (loading)
        {
            GameData.Instance._loadingDelay.LoadingOnOff(false);
        }
    }

    /// <summary>
    /// Manages the one local message reward worth 10, using `firstMessageReward`: 0 = not granted
    /// yet, 1 = row shown and not claimed, 2 = claimed or skipped. The row uses -1 where server
    /// rows have their index.
    /// </summary>
    public void FirstReward()
    {
        // Before the social button is first opened, state 0 adds the row and saves state 1 at
        // once.
        if (!GameData.Instance._playerData.firstEnterSocialBtn)
        {
            if (GameData.Instance._playerData.firstMessageReward == 0)
            {
                GameObject rewardPrefab = _rewardObjGlobal;

                if(GameData.Instance._inappPurchaseMN._globalBuildChk)
                {
                    rewardPrefab = _rewardObjGlobal;
                }else
                {
                    rewardPrefab = _rewardObj;
                }



                GameObject reward = Instantiate(rewardPrefab);
                reward.transform.parent = _rewardGrid.transform;
                reward.transform.localPosition = new Vector3(0, 0, 0);

                reward.GetComponent<RewardObj>().InitRewardObj(_rewardObjList.Count + 1, 1, 10, -1, string.Empty);
                _rewardObjList.Add(reward);

                GameData.Instance._playerData.firstMessageReward = 1;
                GameData.Instance.SaveData();

            }
            else
            {

            }
        }
        else
        {
            // After the button has been opened, state 0 is closed as 2 without a row. State 1 adds
            // the unclaimed row again, because ShowRewardList destroys and rebuilds all rows.
            if (GameData.Instance._playerData.firstMessageReward == 0)
            {
                GameData.Instance._playerData.firstMessageReward = 2;
                GameData.Instance.SaveData();
            }
            else if (GameData.Instance._playerData.firstMessageReward == 1)
            {
                GameObject rewardPrefab = _rewardObjGlobal;

                if(GameData.Instance._inappPurchaseMN._globalBuildChk)
                {
                    rewardPrefab = _rewardObjGlobal;
                }else
                {
                    rewardPrefab = _rewardObj;

                }


                GameObject reward = Instantiate(rewardPrefab);
                reward.transform.parent = _rewardGrid.transform;
                reward.transform.localPosition = new Vector3(0, 0, 0);

                reward.GetComponent<RewardObj>().InitRewardObj(_rewardObjList.Count + 1, 1, 10, -1, string.Empty);
                _rewardObjList.Add(reward);
            }
        }
    }

    // 보상 받는 코드
    public IEnumerator GetReward(int index)
    {
        GameData.Instance._loadingDelay.LoadingOnOff(true);
        string url = _url + "/reward/used/" + GameData.Instance._index + "/" + GameData.Instance._userNum;

        //사용할 보상의 index를 배열형태의 문자열로 전달
        WWWForm wData = new WWWForm();

        // The server expects a JSON-style array of indices, so index 7 is sent as "[7]".
        wData.AddField("usedIndex", "[" + index + "]");

        WWW w = new WWW(url, wData);

        yield return w;
        if (w.error == null || w.error.Length == 0)
        {
            if (w != null && w.text.Length > 0)
            {
                JsonData _jsonList = JsonMapper.ToObject(w.text);

                //디버깅 용도
                Debug.Log(w.text);

                _rewardObjList.Remove(GameData.Instance._rewardObj.gameObject);
                Destroy(GameData.Instance._rewardObj.gameObject);

                _rewardScroll.ResetPosition();
            }
            else
            {
                ServerConnectionErr();
            }

        }

        ReposRewardList();

        GameData.Instance._rewardObj = null;

        GameData.Instance._loadingDelay.LoadingOnOff(false);
    }

    /// <summary>
    /// Claims the local first-message reward without a request: it marks state 2, grants 10 through
    /// DiaGet and removes the stored row.
    /// </summary>
    public void GetRewardLocalDone()
    {
        GameData.Instance._playerData.firstMessageReward = 2;
        GameData.Instance._gm.DiaGet(10);

        _rewardObjList.Remove(GameData.Instance._rewardObj.gameObject);
        Destroy(GameData.Instance._rewardObj.gameObject);

        GameData.Instance._loadingDelay.LoadingOnOff(false);
        _rewardScroll.ResetPosition();

        ReposRewardList();
        GameData.Instance._rewardObj = null;
    }
   
    public void RecommandInsert()
    {
        StartCoroutine(RecommandChk());
    }

    /// <summary>
    /// Sends a referral code only when no presenter is recorded and the field holds neither the
    /// placeholder nor an empty string. Afterwards the field and lock are redrawn from
    /// `_presenter`, whatever the outcome.
    /// </summary>
    public IEnumerator RecommandChk()
    {
        GameData.Instance._loadingDelay.LoadingOnOff(true);

        if (GameData.Instance._presenter.Length < 1)
        {
            // The field still showing the placeholder means nothing was typed, and it gets the
            // same message as a presenter that is already registered.
            if (_recommandCode.value == Localization.Get("UI_TITLE_196"))
            {
                string title = Localization.Get("RECOMMAND_RESPONCE_3");
                GameData.Instance._uiMN.NoticePopupOpen(0, title, null, string.Empty, 1);
                
            }
            else if ( _recommandCode.value.Length == 0)
            {
                //추천인 코드를 입력해주세요.
                string title = Localization.Get("RECOMMAND_RESPONCE_2");
                GameData.Instance._uiMN.NoticePopupOpen(0, title, null, string.Empty, 1);
                
            }
            else
            {
                string url = _url + "/users/presenter/" + GameData.Instance._index + "/" + GameData.Instance._userNum;
                WWWForm wData = new WWWForm();

                wData.AddField("presenter", _recommandCode.value);

                WWW w = new WWW(url, wData);

                yield return w;

                if (w.error == null || w.error.Length == 0)
                {
                    if (w != null && w.text.Length > 0)
                    {
                        JsonData _jsonList = JsonMapper.ToObject(w.text);

                        Debug.Log(w.text);

                        int returnVal = Convert.ToInt32(_jsonList["result"].ToString());

                        string title = string.Empty;

                        int responChk = 0;

                        // 0 stores the presenter and grants 10 through DiaGet; 921, 922 and 923
                        // map to the three error texts. Any other code leaves an empty title with
                        // popup type 0.
                        switch(returnVal)
                        {
                            //성공
                            case 0:
                            {
                                title = Localization.Get("RECOMMAND_RESPONCE_0");
                                GameData.Instance._presenter = _recommandCode.value;
                                GameData.Instance._gm.DiaGet(10);
                                responChk = 0;
                                break;
                            }

                            //일치하는 코드가 없습니다.
                            case 921:
                            {
                                title = Localization.Get("RECOMMAND_RESPONCE_1");                                
                                responChk = 1;
                                break;
                            }

                            //본인 코드를 입력하였습니다.
                            case 922:
                            {
                                title = Localization.Get("RECOMMAND_RESPONCE_2");
                                responChk = 1;
                                break;
                            }

                            //이미 추천인이 등록한 유저입니다.
                            case 923:
                            {
                                title = Localization.Get("RECOMMAND_RESPONCE_3");
                                responChk = 1;
                                break;
                            }
                        }

                       GameData.Instance._uiMN.NoticePopupOpen(0, title, null, string.Empty, responChk );

                    }
                    else
                    {
                        ServerConnectionErr();
                    }
                }
            }
        }
        else
        {
            //추천인 코드가 존재합니다.
            string title = Localization.Get("RECOMMAND_RESPONCE_3");
            GameData.Instance._uiMN.NoticePopupOpen(0, title, null, string.Empty, 1);
        }

        // The overlay turned on at the start is turned off here on every path, including the local
        // validation messages.
        GameData.Instance._loadingDelay.LoadingOnOff(false);

        if(GameData.Instance._presenter.Length <1 )
        {
            _recommandCode.value = Localization.Get("UI_TITLE_196");
            _recommandObj.SetActive(true);
            _inputBoxCollider.enabled = true;
        }
        else
        {
            _recommandCode.value = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RECOMMAND_CODE"), GameData.Instance._presenter);
            _recommandObj.SetActive(false);
            _inputBoxCollider.enabled = false;
        }
    }

    public void ResetInputCode()
    {
        _recommandCode.value = string.Empty;
    }

    public void SetInputCode()
    {
        if (GameData.Instance._presenter.Length < 1)
        {
            _recommandCode.value = Localization.Get("UI_TITLE_196");
        }
        else
        {
            _recommandCode.value = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("RECOMMAND_CODE"), GameData.Instance._presenter);
        }
    }

    #endregion
    /// <summary>
    /// Posts the receipt and pid to the validation route and ignores the reply.
    /// </summary>
    public IEnumerator PostReciptNotReturn(PurchaseReceipt receiptValue)
    {
        
        string middle = string.Empty;

        middle = "aos";
        

        // Route is "{_url}/validation/aos/{_index}".
        string downloadURL = string.Format("{0}/validation/{1}/{2}",
            GameData.Instance._serverMN._url,
            middle,
           GameData.Instance._index);

        WWWForm form = new WWWForm();
        form.AddField("RawReceipt", receiptValue.Payload);
        form.AddField("pid", GameData.Instance._inappPurchaseMN.productName);
        // The encoded form bytes are passed to WWW, which posts them as the request body.
        byte[] rawData = form.data;

          WWW www = new WWW(downloadURL, rawData);

        yield return www;
    }
 

    /// <summary>
    /// Validates a receipt on the game server. Result 10 completes the purchase. Any other result
    /// adds this `_index` to the block list first and then shows a popup whose callback ends the
    /// game.
    /// </summary>
    public IEnumerator PostRecipt(PurchaseReceipt receiptValue)
    {
        string middle = string.Empty;

        middle = "aos";
        

        string downloadURL = string.Format("{0}/validation/{1}/{2}",
            GameData.Instance._serverMN._url,
            middle,
           GameData.Instance._index);

        WWWForm form = new WWWForm();
        form.AddField("RawReceipt", receiptValue.Payload);
        form.AddField("pid", GameData.Instance._inappPurchaseMN.productName);
        byte[] rawData = form.data;

          WWW www = new WWW(downloadURL, rawData);

        yield return www;

        Debug.Log(www);

        // The reply is parsed before the error check, so it needs a body with a numeric `result`.
        JsonData _jsonList = JsonMapper.ToObject(www.text);

        int returnVal = Convert.ToInt32(_jsonList["result"].ToString());

        if (string.IsNullOrEmpty(www.error) == false)
        {
            string title = Localization.Get("CRACK_FAIL");
            GameData.Instance._uiMN.NoticePopupOpen(0, title, null, string.Empty, 1);
        }
        else
        {
            if (returnVal == 10)
            {
                GameData.Instance._inappPurchaseMN.CallBackBuyDone();
            }
            else
            {
                yield return StartCoroutine(AddBlackList());

                string title = Localization.Get("CRACK_FAIL");
                GameData.Instance._uiMN.NoticePopupOpen(0, title, this.gameObject, "ExitGame", 1);
            }
        }

        GameData.Instance._loadingDelay.LoadingOnOff(false);
    }

    /// <summary>
    /// Validates a receipt against the global server with fixed os 1 and serverType 2. A msgcode of
    /// "10000" in the first Item completes the purchase; other codes add the player to the block
    /// list and end the game.
    /// </summary>
    public IEnumerator PostReceipt_Global(string receiptTranscationId, string recept)
    {
        int os = 0;

           os = 1;
 


        string url = _globalServerUrl + "v3/PurchaseVerification";
        WWWForm form = new WWWForm();
        form.AddField("os", os);
        form.AddField("user_id", GameData.Instance._playerData._titleName);
        form.AddField("udid", _uuid);
        form.AddField("serverType", 2);

        form.AddField("code", CountryCode());
        Debug.Log("영수증 " + recept);

        form.AddField("json", recept);
     
        byte[] rawData = form.data;

        WWW www = new WWW(url, form);

        yield return www;

        Debug.Log("결제 검증 " + www.text);

        JsonData _jsonList = JsonMapper.ToObject(www.text);

        // The code is read as a string from Item[0].msgcode, so the reply needs an "Item" array
        // with at least one entry.
        string returnVal = _jsonList["Item"][0]["msgcode"].ToString();

        if (string.IsNullOrEmpty(www.error) == false)
        {
            //결제 오류가 발생하였습니다.
            string title = Localization.Get("CRACK_FAIL");
            GameData.Instance._uiMN.NoticePopupOpen(0, title, null, string.Empty, 1);
        }
        else
        {
            if (returnVal == "10000")
            {
                GameData.Instance._inappPurchaseMN.CallBackBuyDone();
            }
            else
            {
                yield return StartCoroutine(AddBlackList());

                string title = Localization.Get("CRACK_FAIL");
                GameData.Instance._uiMN.NoticePopupOpen(0, title, this.gameObject, "ExitGame", 1);
            }
        }
        Debug.Log("End Purchase");
        GameData.Instance._loadingDelay.LoadingOnOff(false);
    }

    /// <summary>
    /// Maps the system language to a region code with "EN" as the default; the final assignment
    /// sets the value that is returned.
    /// </summary>
    public string CountryCode()
    {
        string code = "EN";

         if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            //한국
            code = "KOR";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
           //글로벌
            code = "EN";
        }
        else if(Application.systemLanguage.Equals(SystemLanguage.Japanese))
        {
            //일본
            code = "JP";
        }
        else if(Application.systemLanguage.Equals(SystemLanguage.ChineseTraditional))
        {
            //대만
            code = "TW";
        }
        else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
        {
            //중국
            code = "CH";
        }

         code = "TW";

         return code;
    }

    /// <summary>
    /// Popup callback used after a failed receipt check; it hands shutdown to the game manager's
    /// EndGame.
    /// </summary>
    public void ExitGame()
    {
        GameData.Instance._gm.EndGame();
    }

    public void PurchaseChkStart(string result)
    {
        StartCoroutine(PurchaseChk(result));
    }

     /// <summary>
     /// Validates a receipt on the route for the `_oneStore` flag. As with PostRecipt, 10 completes
     /// the purchase and any other code blocks the player and ends the game. A network error shows
     /// popup type 1.
     /// </summary>
     public IEnumerator PurchaseChk(string result)
    {
        WWWForm form = new WWWForm();
        form.AddField("RawReceipt", result);
        form.AddField("pid", GameData.Instance._inappPurchaseMN.productName);

        string url = _url + "/validation/onestore/" + GameData.Instance._index;
        WWW w = new WWW(url, form);


        yield return w;

        JsonData _jsonList = JsonMapper.ToObject(w.text);

        int returnVal = Convert.ToInt32(_jsonList["result"].ToString());

        if (w.error == null)
        {
            if (returnVal == 10)
            {
                GameData.Instance._inappPurchaseMN.CallBackBuyDone();
            }
            else
            {
                yield return StartCoroutine(AddBlackList());

                string title = Localization.Get("CRACK_FAIL");
                GameData.Instance._uiMN.NoticePopupOpen(0, title, this.gameObject, "ExitGame", 1);
                Debug.Log(w.error);
            }
        }
        else
        {
            string title = Localization.Get("CRACK_FAIL");
            GameData.Instance._uiMN.NoticePopupOpen(1, title, null, string.Empty, 1);
        }

        GameData.Instance._loadingDelay.LoadingOnOff(false);
    }

    #region 에러로그 기능
    /// <summary>
    /// Sends one error message to the server as a fire-and-forget coroutine, prefixed with the
    /// player's title name.
    /// </summary>
    public void SendErrLog(string _str)
    {
        Debug.Log("Start logged.. data...");

        StartCoroutine(SendErrLogProcess(_str));
    }

    private IEnumerator SendErrLogProcess(string _msg)
    {
        WWWForm form = new WWWForm();
        form.AddField("err", string.Format("{0}'s error : {1}", GameData.Instance._playerData._titleName, _msg));

        // The log route includes `_index` and `_userNum`, so entries sent before the profile loads
        // use whatever GameData holds then.
        string url = string.Format("{0}/log/add/{1}/{2}", GameData.Instance._serverMN._url, GameData.Instance._index, GameData.Instance._userNum);
        Debug.Log(url);
        WWW www = new WWW(url, form);
        yield return www;
        if (www.error == null)
        {
            Debug.Log(www.text);
        }
        else
        {
            Debug.Log(www.error);
        }
    }
    #endregion

    #region 미세먼지 기능
    public void GetMicroDust()
    {
        StartCoroutine(GetMicroDustProccess());
    }

    /// <summary>
    /// Reads a dust value from an external service, using `_nowDustLocalCode` as the array position
    /// in the reply. On failure it stores -1, turns the feature off and sets the code to 99;
    /// DefineGrade runs in both cases.
    /// </summary>
    public IEnumerator GetMicroDustProccess()
    {
        string url = "http://dust-monitor.example/mdmonitor/return.php";

        WWW w = new WWW(url);
        yield return w;

        if (w.error == null || w.error.Length == 0)
        {
            JsonData _jsonList = JsonMapper.ToObject(w.text);
            int _code = GameData.Instance._nowDustLocalCode;

            // The stored local code is used as the array index into the reply, so it must be
            // within the reply's length.
            GameData.Instance._nowDustValue = Convert.ToDouble(_jsonList[_code]["value"].ToString());
        }
        else
        {
            GameData.Instance._nowDustValue = -1;
            GameData.Instance._nowDustUse = false;
            GameData.Instance._nowDustLocalCode = 99;
        }

        GameData.Instance._microdustMN.DefineGrade();
    }
    #endregion


    /// <summary>
    /// Adds this player's `_index` to the server block list. The form fields choose matching by
    /// index and give the value, and only success is logged.
    /// </summary>
    public IEnumerator AddBlackList()
    {
        string url = _url + "/gm/blacklist/add";

        WWWForm form = new WWWForm();
        form.AddField("inlineRadioOptions", "index");
        form.AddField("inputWord", GameData.Instance._index.ToString());

        WWW w = new WWW(url, form);

        yield return w;

        if(w.error == null || w.error.Length == 0)
        {
            Debug.Log("블랙리스트 올라감.");
        }
    }
}
