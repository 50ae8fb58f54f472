/*
 * Holds the single shared game state and saves the player's progress to disk with BinaryFormatter.
 * A lazily created singleton carries references to the scene managers, the lookup tables and the
 * live PlayerData. SaveData writes that PlayerData into one of ten rotating slot files, and from
 * time to time it also copies the data to PlayerPrefs and starts a cloud upload. SaveDataTuto
 * writes a separate tutorial file. LoadProcess reads back the slot with the largest total play
 * time and falls back to PlayerPrefs when no slot yields data, and LoadTutoData does the same for
 * the tutorial file. A cloud restore takes two calls: ConfirmCloudData decodes the downloaded
 * bytes and asks the player, then LoadFromCloud writes that data into the next slot if its play
 * time is greater, with _saveChk keeping saves from running during that write.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// A plain class, not a MonoBehaviour, so it exists outside any scene and is reached through
/// Instance. Its state is exposed as public fields rather than properties, so any caller can change
/// it directly.
/// </summary>
public class GameData
{
    /// <summary>
    /// Backing field for Instance. It stays null until the first access creates the object.
    /// </summary>
    static GameData instance;

    public bool _canSaveData = true;//게임 저장을 허용할것인가
    public GM _gm;
    public UIMN _uiMN;
    public OrderMN _orderMN;
    public CollectionMN _collectionMN;
    public PurchaseMN _purchaseMN;
    public KitchenMN _kitchenMN;
    public TaxMN _taxMN;
    public FamousMN _famouesMN;
    public SoundMN _soundMN;
    public StaffMN _staffMN;
    public ManagerMN _managerMN;
    public StoreMN _storeMN;
    public GotChaMN _gotchaMN;
    public StaffBuffMN _staffBuffMN;
    public PartTimeJobMN _partTimeJobMN;
    public UnitChangeMN _unitChangeMN;
    public LoadingMN _loadingMN;
    public AdsManager _adsManager;
    public SocialMN _socialMN;
    public FaceBookMN _faceBookMN;
    public MicrodustMN _microdustMN;
    public BankMN _bankMN;
    public InappPurchaseMN _inappPurchaseMN;
    public LocalizationBuilder _localizationBuilder;
    public TutorialMN _tutorialMN;
    public GodBlessMN _godBlessMN;
    public FirebaseMN _firebaseMN;
    public LoadingDelay _loadingDelay;
    public BackKeyMN _backKeyMN;
    public ResearchCenterMN _researchCenterMN;
    public AchievementMN _achievementMN;
    public IapSample _iapSample;
    public ServerMN _serverMN;
    public NoticeMN _noticeMN;
    public CouponMN _couponMN;
    public SpriteLoadMN _spriteLoadMN;
    public PackageMN _packageMN;

    public bool _noticeChk;

    public bool isLoadSocialInit = false; //소셜 연동 허용? 테스트 시 true 놓고 해야 됨


    public string _presenter = string.Empty;

    public bool _isChkDataLoad = false; // 게임 데이터 불러오는중인가
    public int _gameLoadingState; // 로딩 체크 int
    public bool _isNowTutorial = false; // 게임 튜토리얼 중인가

    public int _currentSelectOven = 0;//현재 선택한 오븐스페이스 dic의 index 참조형
    public int _currentSelectOvenType = 0;//현재 선택한 오븐스페이스의 타입
    public int _currentSelectOvenLevel;//현재 선택한 오븐스페이스의 레벨
    public int _currentSelectClientOrder = 0;//현재선택한 오더의 인덱스
    public int staffCountLimit = 20;

    public int _totalNeedFishCount;//구워야 할 생선 수
    public int _nowGrilledCount = 0;//현재 구운 생선 수
    public int _currentSellCount = 0;//현재 판매 종류 수
    public float _currentClientComeDelay;//마지막 손님 등장 후 텀
    public int _totalStepCount;//튜토리얼 스텝수
    public int _currentMentIndex = 0;//현재 멘트 번호


    public int _tutorialDia;//튜토리얼 다이아 보너스

    public float _feverTimer = 1.0f;

    public int _serverLoadState = 0;//서버 통신 상태(0 일반, 1 성공, 2 실패)


    public float _tempGetGold;//스프라이트 클릭한 변동 금액
    public float _tempGetGold_Sec;//초당 자동 변동 금액
    public float _tempLoseGold;//스프라이트 클릭한 감소 금액
    public float _tempLoseGold_Sec;//초당 자동 감소 금액

    public int _index;
    public string _userNum;
    public int _presenterCount;
    public int _loadCount;

    /// <summary>
    /// Live progress that every save writes and every successful load replaces. PlayerData is a
    /// class, so the save methods serialize this same object rather than a snapshot of it.
    /// </summary>
    public GameData.PlayerData _playerData = new GameData.PlayerData();

    public TutorialData _tutorialData = new TutorialData();
    public GrilledFishData _grilledFishData = new GrilledFishData();
    public OvenSpaceData _ovenSpaceData = new OvenSpaceData();
    public CollectionData _collectionData = new CollectionData();
    public ClientData _clientData = new ClientData();
    public TaxData _taxData = new TaxData();
    public StaffLoadData _staffLoadData = new StaffLoadData();
    public Dictionary<int, StaffLoadData> _staffLoadDataDic = new Dictionary<int, StaffLoadData>();
    public StaffBuffData _staffBuffData = new StaffBuffData();
    public Dictionary<int, StaffBuffData> _staffBuffDataDic = new Dictionary<int, StaffBuffData>();
    public StaffSaveData _staffSaveData = new StaffSaveData();
    public StoreData _storeData = new StoreData();
    public FamousData _famousData = new FamousData();
    public StaffMentData _staffMentData = new StaffMentData();
    public Dictionary<int, StaffMentData> _staffMentDataDic = new Dictionary<int, StaffMentData>();
    public FishLoadData _fishLoadhData = new FishLoadData();
    public Dictionary<int, FishLoadData> _fishLoadDataList = new Dictionary<int, FishLoadData>();
    public FishLoadData _fishSavehData = new FishLoadData();
    public FameData _fameData = new FameData();
    public Dictionary<int, FameData> _fameDataDic = new Dictionary<int, FameData>();
    public AchievementData _achieveData = new AchievementData();
    public Dictionary<int, AchievementData> _achieveDataDic = new Dictionary<int, AchievementData>();
    public AchievementSaveData _achievemnetSaveData = new AchievementSaveData();
    public Dictionary<string, AchievementSaveData> _achieveSaveData = new Dictionary<string, AchievementSaveData>();
    public StoreLoadData _storeLoadData = new StoreLoadData();
    public Dictionary<int, StoreLoadData> _storeLoadDataDic = new Dictionary<int, StoreLoadData>();
    public NoticeData _noticeData = new NoticeData();
    public Dictionary<int, NoticeData> _noticeDataDic = new Dictionary<int, NoticeData>();
    public List<int> _noticeIndex = new List<int>();
    public Dictionary<string, string> _serverDataDic = new Dictionary<string, string>();
    public SpecialGuest _specialGuest = new SpecialGuest();
    public Dictionary<int, DustGradeValue> _dustGradeValueDic = new Dictionary<int, DustGradeValue>();
    public Dictionary<int, string> _dustLocalText = new Dictionary<int, string>();

    public bool _iponePause = false;

    public EmptyOvenMN _emptyOvenMN;
    public StaffObjMN _staffObjMN;
    public StaffListObj _staffListObj;
    public StaffGotChaObj _staffGotChaObj;

    public StoreObjMN _storeObjMN;

    public PurchaseObj _purchaseObj;

    public PartTimeJobObjMN _partTimeJobObjMN;

    public StaffBuffObjMN _staffBuffObjMN;

    public BankLoanObjMN _bankLoanObjMN;

    public ReopenStaffGetSlotObj _reOpenStaffGetSlotObj;

    public RewardObj _rewardObj;

    public string _storeName;

    /// <summary>
    /// Raised for the length of a file write. SaveData and SaveDataTuto skip all their work while
    /// it is true, and LoadFromCloud holds it while writing cloud data so a regular save cannot
    /// start during that write.
    /// </summary>
    public bool _saveChk;
    /// <summary>
    /// Counts successful saves while cloud save is on. An upload happens only when the counter is
    /// 0, and it wraps from 50 back to 0, which gives one upload per 50 successful saves.
    /// </summary>
    public int _cloudSaveNum = 0;
    /// <summary>
    /// Counts SaveData calls toward the PlayerPrefs backup. The backup runs once the counter has
    /// reached 20 and the counter then restarts at 0, so there is one backup every 21 calls.
    /// </summary>
    public int _playerPreSavenum = 0;

    public bool _nowDustUse;
    public double _nowDustValue;
    public int _nowDustGrade;
    public int _nowDustLocalCode;
    public DustGradeValue _nowDustGradeValue;

    /// <summary>
    /// Slot number of the file last written or probed. SaveData and LoadFromCloud set it to the
    /// slot they write, and LoadProcess leaves it at the last slot it probes, which is 18.
    /// </summary>
    public int dataNum;
    public bool _fileChkPath = false;
    public bool _filemake = false;
    public bool _fileChkDone = false;

    /// <summary>
    /// Cloud data decoded by ConfirmCloudData and kept until LoadFromCloud runs. Null means nothing
    /// has been received.
    /// </summary>
    public PlayerData _tmpCloudData;

    /// <summary>
    /// Outcome of the last cloud restore, with _errCase values: 0 success, 1 cloud data not newer
    /// than the local data, 2 writing it failed, 3 the downloaded bytes were empty, 4 no cloud data
    /// was cached.
    /// </summary>
    public bool _loadSuccess = false;
    public int _errCase = 0;


    /// <summary>
    /// True until LoadTutoData reads a tutorial file. While it is true, SaveDataTuto writes a
    /// freshly constructed PlayerData instead of the live one.
    /// </summary>
    public bool _firstTotuChk = true;
    /// <summary>
    /// True while no save data has been loaded. LoadProcess clears it after reading a slot or
    /// finding the PlayerPrefs key, and while it stays true the run is logged as a first game.
    /// </summary>
    public bool _loadChkInit = true;
    public bool _firstDataSave = true;

    
    /// <summary>
    /// Text placed at the start of the cloud-restore prompt built in ConfirmCloudData.
    /// </summary>
    public string _saveFileDataLog = string.Empty;

    /// <summary>
    /// Private, so Instance is the only way to get the object.
    /// </summary>
    GameData()
    {
    }

    /// <summary>
    /// Creates the object on the first access and returns that same object on every later access.
    /// </summary>
    public static GameData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameData();
            }
            return instance;
        }
    }

    /// <summary>
    /// Whole minutes in a seconds value, truncated. 125.7 gives 2, and anything below 60, negative
    /// values included, gives 0.
    /// </summary>
    public int TimerChangeMinute(float timer)
    {
        int val = 0;
        if (timer >= 60f)
        {
            val = (int)(timer / 60f);
        }
        return val;
    }

    /// <summary>
    /// Seconds left over after the whole minutes, truncated. 125.7 % 60 is 5.7, which gives 5; a
    /// negative input keeps its sign, so -5 gives -5.
    /// </summary>
    public int TimerChangeSecond(float timer)
    {
        int val = 0;
        val = (int)(timer % 60f);
        return val;
    }

    /// <summary>
    /// Frame time that keeps advancing while the game is paused. With timeScale at 0,
    /// Time.deltaTime is 0, so the unscaled delta is returned instead and timers built on this keep
    /// running. The setter discards any value it is given.
    /// </summary>
    public static float dT
    {
        get
        {
            float val = Time.timeScale > 0 ? Time.deltaTime : Time.unscaledDeltaTime;
            return val;
        }
        set
        {
        }
    }
    /// <summary>
    /// Writes _playerData to the next of ten rotating slot files. A successful write then counts
    /// toward a cloud upload, and every call that gets past the guard counts toward a PlayerPrefs
    /// backup.
    /// </summary>
    public void SaveData()
    {
        // The whole call is skipped while a save is in progress or a tutorial is running; tutorial
        // progress goes through SaveDataTuto instead.
        if (!_saveChk && !_isNowTutorial)
        {
            bool saveSuccess = false;
            bool saveErr = false;

            if (_firstDataSave == true)
            {
                _firstDataSave = false;
            }

            // Raised before any file I/O and lowered again in finally, so a failed write does not
            // leave saving blocked.
            _saveChk = true;


            #region 2016.03.12. 예: 해결방법
            // IPHONE 을 위한 데이타 공급자의 재-하심. 
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                // Tells Mono's BinaryFormatter to use its reflection-based serializer, which
                // matters on the ahead-of-time compiled mobile players. It is set before each
                // serialization on iOS and Android.
                Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
            }
            #endregion
            string _fileName = string.Empty;
            string path = Application.persistentDataPath;
            // The slot written now is the value stored before this call. The counter is advanced
            // before the write, so the file already records the slot the next save will use.
            dataNum = _playerData._nowSaveNumber;
            // Slots step by 2 and wrap at 20: 0, 2, …, 18, then 18 + 2 = 20 is reset to 0. This
            // gives the files SaveFile0.dat through SaveFile18.dat, and the wrap only fires when
            // the value is even and below 20.
            _playerData._nowSaveNumber += 2;
            if (_playerData._nowSaveNumber == 20)
            {
                _playerData._nowSaveNumber = 0;
            }
            // Example: with _nowSaveNumber at 6, this writes persistentDataPath/SaveFile6.dat and
            // leaves 8 for the next save.
            _fileName = string.Format("{0}{1}{2}{3}", path, "/SaveFile", dataNum, ".dat");

            PlayerData data = new PlayerData();
            // data is the same object as _playerData, so the timestamp set below lands on the live
            // player data as well as in the file.
            data = _playerData;
            // UTC ticks (100-nanosecond units), not seconds.
            data._lastPlayTime = System.DateTime.UtcNow.Ticks;

            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = null;

            try
            {
                file = File.Open(_fileName, FileMode.OpenOrCreate);
                bf.Serialize(file, data);
                saveSuccess = true;
            }
            catch (Exception e)
            {
                Debug.Log(e);

                string _msg = string.Format("{0} : {1}", "0)Save to SaveData.dat", e);
                // The exception text is reported through the server manager. _serverMN has to be
                // assigned before any save, since this call runs inside the catch.
                instance._serverMN.SendErrLog(_msg);

                saveErr = true;
                _saveChk = false;
                saveSuccess = false;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                    file.Dispose();
                }
                _saveChk = false;
            }

            if (saveErr)
            {
                UnityEngine.Debug.Log("Save game failed");
            }

            // A cloud upload can only follow a successful local write, and only when the player
            // has turned cloud save on.
            if (instance._playerData._cloudSaveUse == true)
            {
                if (saveSuccess == true)
                {
                    // Both branches advance the counter, but only the branch for 0 uploads. Trace:
                    // save 1 uploads and moves the counter from 0 to 1, saves 2 to 50 move it up
                    // to 50, which resets it to 0, so save 51 is the next to upload.
                    if (_cloudSaveNum == 0)
                    {
                        // save to gpgs cloud

                        _socialMN.GoogleCloudSave();
                        _cloudSaveNum++;

                        if (_cloudSaveNum == 50)
                        {
                            _cloudSaveNum = 0;
                        }
                    }
                    else
                    {
                        _cloudSaveNum++;

                        if (_cloudSaveNum == 50)
                        {
                            _cloudSaveNum = 0;
                        }
                    }
                }
            }

            // Starting from 0, calls 1 to 20 raise the counter to 20, and call 21 writes the
            // backup and resets it. The backup runs whether or not the file write above succeeded.
            if (_playerPreSavenum == 20)
            {
                _playerPreSavenum = 0;
                try
                {
                    FileSaveToPrefab();
                }
                catch (Exception e)
                {
                    Debug.Log(e.ToString());
                    string _msg = string.Format("{0} : {1}", "1)Save to PlayerPrefs", e);
                    instance._serverMN.SendErrLog(_msg);
                }
            }
            else
            {
                _playerPreSavenum++;
            }
        }
    }

    /// <summary>
    /// Stores the whole PlayerData as a Base64 string under the SaveData key. ChkFilePath and
    /// LoadProcess look for this copy when the slot files give nothing.
    /// </summary>
    void FileSaveToPrefab()
    {
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        MemoryStream memoryStream = new MemoryStream();
        binaryFormatter.Serialize(memoryStream, _playerData);
        PlayerPrefs.SetString("SaveData", Convert.ToBase64String(memoryStream.GetBuffer()));
    }

    /// <summary>
    /// Writes the tutorial save to one fixed file, apart from the ten rotating slots. Unlike
    /// SaveData it runs during the tutorial, and it does not touch the cloud or PlayerPrefs.
    /// </summary>
    public void SaveDataTuto()
    {
        if (!_saveChk)
        {
             UnityEngine.Debug.Log("튜토 게임 저장..");
            bool saveErr = false;
            if(_firstDataSave == true)
            {
                _firstDataSave = false;
            }

            _saveChk = true;


            #region 2016.03.12. 예: 해결방법
            // IPHONE 을 위한 데이타 공급자의 재-하심. 
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
            }
            #endregion
            string _fileName = string.Empty;
            string path = Application.persistentDataPath;

            // Always the same path, so each tutorial save replaces the one before it.
            _fileName = string.Format("{0}{1}", path, "/SaveFileTotu.dat");

            PlayerData data = new PlayerData();
            // Until a tutorial file has been loaded, a newly constructed PlayerData is written
            // instead of the live one, so the file starts from default values.
            if (_firstTotuChk == false)
            {
                data = _playerData;
            }

            
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = null;
            try
            {
                file = File.Open(_fileName, FileMode.OpenOrCreate);
                bf.Serialize(file, data);
            }
            catch (Exception e)
            {
                Debug.Log(e);
                string _msg = string.Format("{0} : {1}", "2)Save to totuData", e);
                instance._serverMN.SendErrLog(_msg);

                saveErr = true;
                _saveChk = false;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                    file.Dispose();
                }
                _saveChk = false;
            }
            // Set after every attempt, even when writing failed; saveErr only changes what is
            // logged.
            _fileChkDone = true;


            if (saveErr)
            {
                UnityEngine.Debug.Log("Save game failed");
            }
        }
    }

    /// <summary>
    /// Sets _fileChkPath when saved progress is likely present: the first slot file exists, or the
    /// PlayerPrefs backup holds a non-empty string. Among the slot files, only SaveFile0.dat is
    /// probed.
    /// </summary>
    public void ChkFilePath()
    {
        _fileChkPath = false;
        string path = Application.persistentDataPath;
        string _fileName = string.Format("{0}{1}{2}{3}", path, "/SaveFile", 0, ".dat");
        if (File.Exists(_fileName))
        {
            _fileChkPath = true;
        }

        if(_fileChkPath == false)
        {
            // 파일 패스가 없으면 플레이어 프리팹에서 로드 되는지 확인하고..
            if (PlayerPrefs.HasKey("SaveData"))
            {
                // An empty stored string counts as no data.
                string requestData = PlayerPrefs.GetString("SaveData");
                UnityEngine.Debug.Log("데이터가 유효한지 체크");
                if (requestData.Length > 0)
                {
                    _fileChkPath = true;
                }
            }
        }
    }

    /// <summary>
    /// Coroutine wrapper around LoadProcess. It waits one frame, runs the load, and reports any
    /// exception to the server instead of letting it end the coroutine. It then waits 0.1 s of real
    /// time, which passes even while timeScale is 0.
    /// </summary>
    public IEnumerator LoadData()
    {
        yield return null;
        try
        {
            LoadProcess();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
            string _msg = string.Format("{0} : {1}", "3)Load from data", e);
            instance._serverMN.SendErrLog(_msg);
        }
        yield return new WaitForSecondsRealtime(0.1f);
    }

    /// <summary>
    /// Loads the slot with the largest _totalPlayTime into _playerData. It falls back to the
    /// PlayerPrefs backup when no slot yields data, and leaves _loadChkInit true only when the
    /// PlayerPrefs key is also absent.
    /// </summary>
    public void LoadProcess()
    {
        UnityEngine.Debug.Log("일반 게임 데이터 로드..");

        double timeChkValue = 0;
        // Starts at slot 0 and is only used once some slot has deserialized, so this default never
        // leads to reading an unchecked file.
        int timeChkDataNum = 0;

        string _fileName;
        bool a_keyChk = false;
        bool b_dataChk = false;
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = null;
        FileStream file2 = null;
        FileStream file3 = null;
        PlayerData data = null;
        PlayerData data2 = null;
        PlayerData data3 = null;
        string path = Application.persistentDataPath;

        // This first pass only scores the slots. Each existing file is deserialized, unreadable
        // ones are passed over, and the highest play time wins.
        for (int i = 0; i < 10; i++)         // 10번 반복
        {
            dataNum = i * 2;                  // 0~18의 짝수 값을 만드는 함..
            _fileName = string.Format("{0}{1}{2}{3}", path, "/SaveFile", dataNum, ".dat");

            if (File.Exists(_fileName))
            {
                a_keyChk = true;
                file = File.Open(_fileName, FileMode.Open);
                if (file.Length > 0 && file != null)
                {
                    try
                    {
                        data = (PlayerData)bf.Deserialize(file);
                    }
                    catch (Exception e)
                    {
                        UnityEngine.Debug.Log(e.ToString());       // a damaged slot is passed over
                        data = null;
                    }
                    if (data != null)
                    {
                        b_dataChk = true;
                        // >= lets a later slot win a tie and lets a play time of 0 still count.
                        // For example, slots 4 and 10 both at 300 s select slot 10.
                        if (data._totalPlayTime >= timeChkValue)
                        {
                            timeChkValue = data._totalPlayTime;
                            timeChkDataNum = dataNum;
                        }
                    }
                }
                file.Close();
                file.Dispose();
            }
        }
       
        // a_keyChk means at least one slot file exists; b_dataChk means at least one slot
        // deserialized.
        if (a_keyChk)                                                                        // 존재하면 읽기 
        {
            if (b_dataChk)                                                               // 데이터가 없으면 읽지 않음.
            {
                string _fileName2 = string.Format("{0}{1}{2}{3}", path, "/SaveFile", timeChkDataNum, ".dat");

                UnityEngine.Debug.Log(_fileName2);

                // The chosen slot is opened and deserialized a second time. This read is outside
                // any try, so a failure here reaches LoadData's catch and _playerData keeps its
                // previous value.
                file = File.Open(_fileName2, FileMode.Open);
                if (file.Length > 0 && file != null)
                {
                    data = (PlayerData)bf.Deserialize(file);
                    file.Close();
                    file.Dispose();
                    _playerData = data;

                    _loadChkInit = false;
                }
                else
                {
                    _loadChkInit = true;
                    UnityEngine.Debug.Log("File Load failed");
                }
            }
            else
            {
                _loadChkInit = true;
                UnityEngine.Debug.Log("File Load failed");
            }
        }

        // If no slot file existed, _loadChkInit keeps its earlier value, which is true on a fresh
        // start, so the PlayerPrefs backup is checked.
        if(_loadChkInit == true)
        {
            // 파일 세이브 데이터가 없을 때만 플레이어 프리팹 데이터를 확인함.

            if (PlayerPrefs.HasKey("SaveData"))
            {
                UnityEngine.Debug.Log("데이터는 없지만, 플레이어 프리팹 세이브 데이터가 확인 됩니다.");
                string requestData = PlayerPrefs.GetString("SaveData");
                UnityEngine.Debug.Log("데이터가 유효한지 체크");
                if (requestData.Length > 0)
                {
                    UnityEngine.Debug.Log(" 플레이어 데이터를 플레이어 프리팹에서 로드해줌.");
                    string data2_1 = PlayerPrefs.GetString("SaveData");
                    if (!string.IsNullOrEmpty(data2_1))
                    {
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        // Reverses FileSaveToPrefab: the Base64 text becomes bytes again, then
                        // BinaryFormatter turns them back into a PlayerData.
                        MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(data2_1));
                        _playerData = (PlayerData)binaryFormatter.Deserialize(memoryStream);
                    }
                }
                _loadChkInit = false;
            }


            // Still true only when the PlayerPrefs key was absent, which is logged as a first
            // game.
            if (_loadChkInit == true)
            {
                _loadChkInit = true;
                UnityEngine.Debug.Log("No data in this project, first game.");
            }else
            {
                UnityEngine.Debug.Log("데이터 로드 성공.!!");
            }
        }
    }

    /// <summary>
    /// Coroutine that loads the fixed tutorial file into _playerData and records in _firstTotuChk
    /// whether that worked. It waits 0.1 s of real time before and after the work.
    /// </summary>
    public IEnumerator LoadTutoData()           // 로드 중에 바뀜, void > IEnumerator
    {
        yield return new WaitForSecondsRealtime(0.1f);
        UnityEngine.Debug.Log("튜토 게임 데이터 로드..");
        string _fileName;
        bool a_keyChk = false;
        bool b_dataChk = false;
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = null;
        PlayerData data = null;

        // Cleared before the load, so after a tutorial load the run is not treated as a first
        // game, whatever the result.
        _loadChkInit = false;
        string path = Application.persistentDataPath;

        UnityEngine.Debug.Log("튜토리얼 로드!!");
        UnityEngine.Debug.Log(_isNowTutorial);

        _fileName = string.Format("{0}{1}", path, "/SaveFileTotu.dat");

        if (File.Exists(_fileName))
        {
            a_keyChk = true;
            file = File.Open(_fileName, FileMode.Open);
            if (file.Length > 0)
            {
                try
                {
                    data = (PlayerData)bf.Deserialize(file);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.Log(e.ToString());
                }
                if (data != null)
                {
                    b_dataChk = true;
                }
            }
            file.Close();
            file.Dispose();
        }
        

        if(a_keyChk)
        {
            if (b_dataChk)
            {
 
                string _mainPath = string.Format("{0}{1}", path, "/SaveFileTotu.dat");
               
                // The same file is read again. As in LoadProcess, this second deserialization has
                // no try, so an error here ends the coroutine.
                file = File.Open(_mainPath, FileMode.Open);
                if (file.Length > 0 && file != null)
                {
                    data = (PlayerData)bf.Deserialize(file);
                    file.Close();
                    file.Dispose();
                    _playerData = data;
                    // After a successful load, later SaveDataTuto calls write the live data rather
                    // than defaults.
                    _firstTotuChk = false;
                }
                else
                {
                    _firstTotuChk = true;
                    UnityEngine.Debug.Log("File Load failed");
                }
            }
            else
            {
                _firstTotuChk = true;
                UnityEngine.Debug.Log("File Load failed");
            }
        }
        else
        {
            _firstTotuChk = true;
            UnityEngine.Debug.Log("No data in this project, first game.");
        }
        yield return new WaitForSecondsRealtime(0.1f);
    }

    /// <summary>
    /// Deletes the ten rotating slot files. The tutorial file and the PlayerPrefs backup are left
    /// untouched.
    /// </summary>
    public void DeleteData()
    {
        string path = Application.persistentDataPath;
        string _fileName = string.Empty;
        for (int i = 0; i < 10; i++)
        {
            _fileName = string.Format("{0}{1}{2}{3}", path, "/SaveFile", i * 2, ".dat");
            if (File.Exists(_fileName))
            {
                File.Delete(_fileName);
            }
        }
    }

    /// <summary>
    /// First step of a cloud restore. It decodes the downloaded bytes into a PlayerData, keeps it
    /// in _tmpCloudData, and opens a confirmation popup that names LoadCloudSave on the GM object
    /// as its handler; LoadFromCloud performs the write.
    /// </summary>
    public void ConfirmCloudData(byte[] _savedat)
    {
        UnityEngine.Debug.Log(_savedat.Length);

        if(_savedat.Length > 0)
        {
            // The same reflection-serializer setting as in SaveData, applied here on every
            // platform.
            Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
            MemoryStream memoryStream = new MemoryStream();
            BinaryFormatter binaryFormatter = new BinaryFormatter();

            memoryStream.Write(_savedat, 0, _savedat.Length);

            // Rewinds the stream because Deserialize reads from the current position, which is at
            // the end after the write.
            memoryStream.Seek(0, SeekOrigin.Begin);
            object cloudObject = binaryFormatter.Deserialize(memoryStream);
            UnityEngine.Debug.Log("ConfirmCloudData1 " + cloudObject);
            // An InvalidCastException is thrown here if the payload holds some other type.
            PlayerData cloudData = (PlayerData)cloudObject;
            UnityEngine.Debug.Log("ConfirmCloudData2  " + cloudData);
            _tmpCloudData = cloudData;

            // Restores normal time and hides the loading overlay so the prompt can be used;
            // LoadFromCloud pauses time again when it runs.
            UnityEngine.Time.timeScale = 1f;
            Instance._loadingDelay.LoadingOnOff(false);

            string fameLevelTitle = string.Empty;
            // An indexer lookup: a playerFameLevel missing from _fameDataDic throws
            // KeyNotFoundException, and then no popup is shown.
            fameLevelTitle = Localization.Get(Instance._fameDataDic[cloudData.playerFameLevel].fameTitleCode);

            int rewardVal = 0;
            // The N1 format shows one decimal place, so a play time of 1234.56 appears as 1,234.6
            // in an English culture. Gold and diamond use default formatting.
            string _msg = string.Format("{0}\n에 저장된 데이터 확인 가능.\n총 플레이 타임 : {1}초\n골드보유량 : {2}\n명성등급 : {3}\n다이아보유량 : {4}\n\n데이터를 로드하시겠습니까?",
                _saveFileDataLog, (cloudData._totalPlayTime.ToString("N1")), cloudData.gold.ToString(), fameLevelTitle, cloudData.diamond.ToString());
            _uiMN.NoticePopupOpen(1, _msg, _gm.gameObject, "LoadCloudSave", rewardVal);
        }
        else
        {
            // Empty data only records error 3 and opens no popup.
            _loadSuccess = false;
            _errCase = 3;
        }
    }
    

    /// <summary>
    /// Second step of a cloud restore. With time paused and the loading overlay shown, it writes
    /// _tmpCloudData to the next rotating slot only if its play time is strictly greater than the
    /// current data's, then reports the result in a popup. _playerData in memory is not replaced.
    /// The new slot is read by the next LoadProcess, which picks the largest play time and so
    /// favours it over slots holding less.
    /// </summary>
    public IEnumerator LoadFromCloud()
    {
        yield return null;
        Time.timeScale = 0f;
        Instance._loadingDelay.LoadingOnOff(true);
        if (_tmpCloudData != null)
        {
            // Equal play times count as not newer and give error 1.
            if (_tmpCloudData._totalPlayTime > _playerData._totalPlayTime)
            {
                // Keeps SaveData from writing while the cloud data goes to disk; it is released
                // after the branches below.
                _saveChk = true;
                string _fileName = string.Empty;
                string path = Application.persistentDataPath;
                dataNum = _playerData._nowSaveNumber;
                // Same slot rotation as SaveData. The advanced counter lives in _playerData, not
                // in the cloud data being written, so the cloud copy keeps its own _nowSaveNumber.
                _playerData._nowSaveNumber += 2;
                if (_playerData._nowSaveNumber == 20)
                {
                    _playerData._nowSaveNumber = 0;
                }
                _fileName = string.Format("{0}{1}{2}{3}", path, "/SaveFile", dataNum, ".dat");
                PlayerData netData = new PlayerData();
                // netData is _tmpCloudData itself, so the cached cloud data also gets the fresh
                // timestamp.
                netData = _tmpCloudData;
                netData._lastPlayTime = System.DateTime.UtcNow.Ticks;
                BinaryFormatter bf = new BinaryFormatter();
                FileStream file = null;
                try
                {
                    file = File.Open(_fileName, FileMode.OpenOrCreate);

                    bf.Serialize(file, netData);
                    _loadSuccess = true;
                    _errCase = 0;
                }
                catch (Exception e)
                {
                   Debug.Log(e);

                    string _msg = string.Format("{0} : {1}", "4)Load from CloudData", e);
                    GameData.instance._serverMN.SendErrLog(_msg);
                    _loadSuccess = false;
                    _errCase = 2;
                }
                finally
                {
                    if (file != null)
                    {
                        file.Close();
                        file.Dispose();
                    }
                }
            }
            else
            {
                _loadSuccess = false;
                _errCase = 1;
            }
        }
        else
        {
            _loadSuccess = false;
            _errCase = 4;
        }
        _saveChk = false;
        UnityEngine.Debug.Log("Cloud Data Changed Complete");
        // A real-time wait, because timeScale is 0 at this point and a scaled wait would never
        // finish.
        yield return new WaitForSecondsRealtime(1f);

        Time.timeScale = 1f;
        Instance._loadingDelay.LoadingOnOff(false);
        if (_loadSuccess)
        {
            UnityEngine.Debug.Log("로드에 성공했습니다. 게임을 새롭게 시작합니다.");
            string _msg = "로드에 성공했습니다.\n게임을 종료하고 새로 시작해주세요.";
            _uiMN.NoticePopupOpen(0, _msg, _gm.gameObject, "LoadSceneAgain", 0);
            _backKeyMN.LoadCloudData();
        }
        else
        {
            UnityEngine.Debug.Log("로드에 실패했습니다. 게임을 그냥 진행합니다.");
            // Maps each error code to a popup; codes 2 and 3 show the same text.
            switch(_errCase)
            {
                case 1:
                    {
                        UnityEngine.Debug.Log("현재 데이터가 더 최신 데이터 입니다.");
                        string _msg = "로드에 실패했습니다.\n현재 데이터가 더 최신 데이터입니다.";
                        _uiMN.NoticePopupOpen(0, _msg, null, "CloseAllNoticePopup", 0);
                        break;
                    }
                case 2:
                    {
                        UnityEngine.Debug.Log("로드에 실패했습니다. 데이터가 유효하지 않습니다.");
                        string _msg = "로드에 실패했습니다.\n데이터가 유효하지 않습니다.";
                        _uiMN.NoticePopupOpen(0, _msg, null, "CloseAllNoticePopup", 0);
                        break;
                    }
                case 3:
                    {
                        UnityEngine.Debug.Log("로드에 실패했습니다. 데이터가 유효하지 않습니다.");
                        string _msg = "로드에 실패했습니다.\n데이터가 유효하지 않습니다.";
                        _uiMN.NoticePopupOpen(0, _msg, null, "CloseAllNoticePopup", 0);
                        break;
                    }
                case 4:
                    {
                        UnityEngine.Debug.Log("캐싱된 데이터가 없습니다.");
                        string _msg = "로드에 실패했습니다.\n데이터가 캐싱되지 않습니다.";
                        _uiMN.NoticePopupOpen(0, _msg, null, "CloseAllNoticePopup", 0);
                        break;
                    }
            }
        }
    }

    #region DateTime Change

    /// <summary>
    /// Converts Unix seconds to a DateTime by adding them to the epoch start, so 86400 gives one
    /// day after it. The result has DateTimeKind.Unspecified, since the base value is built without
    /// a kind.
    /// </summary>
    public System.DateTime DateTimeChange(double timestamp)
    {
        System.DateTime _tempTimestamp = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        return _tempTimestamp.AddSeconds(timestamp);
    }
    #endregion DateTime Change

    #region Struct Data

    /// <summary>
    /// The save format: slot files, the tutorial file, the PlayerPrefs backup and cloud data all
    /// hold one serialized instance of this class, so changing its fields can affect whether
    /// existing saves still deserialize. Every collection is initialised, so a freshly constructed
    /// instance, as SaveDataTuto writes, has no null collections.
    /// </summary>
    [System.Serializable]
    public class PlayerData
    {
        #region Player Data

        /// <summary>
        /// Compared across slots by LoadProcess, and against cloud data by LoadFromCloud, to decide
        /// which progress is newest. The cloud prompt shows it in seconds.
        /// </summary>
        public double _totalPlayTime;
        public long _lastPlayTime;
        public long _dailyChkTime;

        public string _titleName = string.Empty;

        /// <summary>
        /// Slot for the next SaveData, an even value from 0 to 18.
        /// </summary>
        public int _nowSaveNumber;
        public int _bankurupcyCount;
        public int _totalFishCount;
        public string _language = string.Empty;
        public bool _bgmOnOff = true;
        public bool _soundOnOff = true;
        public bool nowLoan;
        public int currentSelectLoan;
        public int interestCount;
        public float nowLoanTimer;
        public bool bottomAdsOnOff;
        public float bannerTimer;
        public int tutorialStep;
        public int tutorialProgress;
        public bool _tutorial;
        public bool _tutorialEasy;

        public bool sponserTap;
        public bool specialTap;

        public List<bool> _specialPackage = new List<bool>() { true, true, true, true };
        public List<bool> _specialPackage_New = new List<bool>();
        public List<bool> _onePlusOneDia = new List<bool>();

        public bool specialPopupChk;
        public bool specialPopupDone;
        public float specialPopupTimerLimit;
        public bool starScorePopupChk;
        public bool starScorePopupDone;
        public float starScorePopupTimerLimit;

        public int reOpenCount;
        public int playerFameLevel;
        public float totalFameExp;

        public int nowGodBless;
        public int currentGodBlessType;
        public float godBlessTimer;
        public float godBlessDelayTimer;
        public float godBlessDelayTimerLimit;

        public int gotchaCount;
        public int grilledSuccessCount;
        public int searchFishCount;
        public int researchCount;

        public bool likeChk;

        public bool _nowAutoGrilled = true;

        public int grilledFailCount;
        public long maxGold;
        public long diamond;
        public long totalUsingDia;

        public int creaditPoint = 1;

        public int dailyFreeAdsCount = 10;
        public int dailyFreeAdsDiaCount = 1;

        public string _nickName;
        public string _uuid;

        #endregion

        #region CS Data

        public List<int> _tutorialChk = new List<int>();

        /// <summary>
        /// Eight entries, all starting at 0, one per client slot.
        /// </summary>
        public List<int> _reOpenClienIndex = new List<int>(8) { 0, 0, 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// Eight client-slot flags, with only the first open at the start of a game.
        /// </summary>
        public List<bool> _canGetClientSlot = new List<bool>(8) { true, false, false, false, false, false, false, false };
        public List<bool> _achiveRewardGet = new List<bool>();


        /// <summary>
        /// Starting gold of a new game.
        /// </summary>
        public long gold = 20000;
        public int needForSearchFishGold = 1000;
        public int needForSearchFishDia = 1;

        public bool staffSalaryFirstInfo = false;
        public bool staffSalaryChk = false;

        public int currentBranch = 0;
        public int currentStoreTheme = 0;

        public int currentPartTimeJobIndex = 0;

        public int currentApplyBuff = 0;

        public int currentWeek;
        public int currentYear;
        public int currentMonth;


        public double microDust;
        public int microDustLevel = 1;
        public double currentDiscountMicrodust;

        public bool facebookLogin = false;
        public bool shareFacebookLink = false;

        public bool firstEnterSocialBtn = false;
        public int firstMessageReward = 0;

        /// <summary>
        /// Checked by SaveData before any cloud upload.
        /// </summary>
        public bool _cloudSaveUse = false;//Google Cloud Save
        public bool _googleSocialChk = false;//Google Social Login

        public string _cloudSaveMsg = string.Empty;
        public bool _cloudSaveIcon = true;

        public bool _useMDMonitor = false;
        public int _useMDMonitorLocalCode = 0;
        public bool _enableMDMonitor = true;

        public int _oneDaySelectRegionMicrodust = 0;

        public bool _seasonItemA_White = false;
        public bool _seasonItemA_Popup = false;

        public bool _notification = true;
        public bool _seasonItemB_Taiwan = false;
        public bool _seasonItemB_Popup = false;

        public bool _specialGuestExplain = false;
        public List<int> _reserachLevel = new List<int>();

        /// <summary>
        /// Nested game state is kept in dictionaries keyed by int (by string for achievements), and
        /// all of it is serialized with the player data.
        /// </summary>
        public Dictionary<int, GrilledFishData> _grilledFishData = new Dictionary<int, GrilledFishData>();
        public Dictionary<int, OvenSpaceData> _ovenSpaceDataDic = new Dictionary<int, OvenSpaceData>();
        public Dictionary<int, OvenSpaceData> _ovenSpaceDataList = new Dictionary<int, OvenSpaceData>();
        public Dictionary<int, CollectionData> _collectionDataList = new Dictionary<int, CollectionData>();
        public Dictionary<int, ClientData> _clientDataList = new Dictionary<int, ClientData>();
        public Dictionary<int, TaxData> _taxDataList = new Dictionary<int, TaxData>();
        public Dictionary<int, StaffSaveData> _staffDataList = new Dictionary<int, StaffSaveData>();
        public Dictionary<int, StoreData> _storeDataList = new Dictionary<int, StoreData>();
        public Dictionary<int, FamousData> _famousDataList = new Dictionary<int, FamousData>();
        public Dictionary<int, FishSaveData> _fishDataList = new Dictionary<int, FishSaveData>();

        public Dictionary<string, AchievementSaveData> _achievementSaveData = new Dictionary<string, AchievementSaveData>();
        public Dictionary<int, NoticeData> _noticeSaveData = new Dictionary<int, NoticeData>();
        public Dictionary<int, SpecialGuest> _specialGuestData = new Dictionary<int, SpecialGuest>();

        public List<int> _noticeSaveDataList = new List<int>();
        public List<string> _faceBookFriendList = new List<string>();
        #endregion
    }

    /// <summary>
    /// Achievement definition row kept in GameData._achieveDataDic. PlayerData holds none of these,
    /// so it is not saved.
    /// </summary>
    [System.Serializable]
    public struct AchievementData
    {
        public string index;
        public int type;
        public int order;
        public long trigger;
        public int reward;
        public string code;
        public string andCode;
    }

    /// <summary>
    /// Per-achievement progress, saved through PlayerData._achievementSaveData keyed by string.
    /// </summary>
    [System.Serializable]
    public struct AchievementSaveData
    {
        public string index;
        public int type;
        public int order;
        public bool getReward;
        public bool toastChk;
    }

    /// <summary>
    /// Client record saved in PlayerData._clientDataList, with three order slots held in numbered
    /// fields rather than an array.
    /// </summary>
    [System.Serializable]
    public struct ClientData
    {
        public int type;
        public float waitingTime;
        public int taste;
        public int gold;
        public int purhcaseCount;
        public float remainWatingTime;
        public int orderTypeCount;
        public int orderType_0;
        public int orderType_1;
        public int orderType_2;
        public int orderCount_0;
        public int orderCount_1;
        public int orderCount_2;
    }

    [System.Serializable]
    public struct CollectionData
    {
        public int type;
        public int count;
    }

    /// <summary>
    /// Has no [Serializable] and PlayerData holds none, so it exists only at run time in
    /// _dustGradeValueDic and _nowDustGradeValue.
    /// </summary>
    public struct DustGradeValue
    {
        public int grade;
        public string gradeText;
        public string ment;
        public float buff;
    }

    /// <summary>
    /// Fame table row. ConfirmCloudData looks one up by playerFameLevel to get the title code for
    /// its prompt.
    /// </summary>
    [System.Serializable]
    public struct FameData
    {
        public int fameLevel;
        public string fameTitle;
        public string fameTitleCode;
        public long promotionPower;
        public float clientCome;
        public float sellPrice;
        public int maxOrder;
        public int maxCreadit;
        public int reopenHelpGold;
        public int reopenHelpDia;
        public int maxTypeCount;
        public float typeOrderRate;
        public int fishTypeRange;
    }

    [System.Serializable]
    public struct FamousData
    {
        public int type;
        public bool achieve;
        public bool getReward;
    }

    /// <summary>
    /// Fish definition row kept in GameData._fishLoadDataList. The saved per-fish state is the
    /// smaller FishSaveData.
    /// </summary>
    [System.Serializable]
    public struct FishLoadData
    {
        public int index;
        public string name;
        public string nameCode;
        public int level;
        public string explain;
        public string explainCode;
        public float getRate;
        public int diaCost;
        public int goldCost;
        public float tasteExp;
        public float microdust;
        public float microdustDC;
        public float fameExpUp;
        public float goldAdd;
        public float expRate;
    }

    /// <summary>
    /// Saved in PlayerData._fishDataList.
    /// </summary>
    [System.Serializable]
    public struct FishSaveData
    {
        public int index;
        public int level;
        public float tasteExp;
        public float microdust;
    }

    [System.Serializable]
    public struct GrilledFishData
    {
        public int type;
        public float totalScore;
        public int grilledState;
        public int price;
        public int taste;
    }

    /// <summary>
    /// Saved in PlayerData._noticeSaveData keyed by int, and also kept in GameData._noticeDataDic.
    /// </summary>
    [System.Serializable]
    public struct NoticeData
    {
        public int id;
        public int notifyType;
        public int contentType;
        public string content;
        public string content2;
        public bool readChk;

    }


    /// <summary>
    /// Saved in PlayerData._ovenSpaceDataDic and _ovenSpaceDataList.
    /// </summary>
    [System.Serializable]
    public struct OvenSpaceData
    {
        public int currentBranch;//현제 지점
        public int currentStoreTheme;//현재 인테리어 테마
        public int currentMecroFishType;

        public int order;
        public int type;
        public int level;
        public bool purchased;
        public bool canClick;

    }

    [System.Serializable]
    public struct SpecialGuest
    {
        public int index;
        public int trustLevel;
    }

    [System.Serializable]
    public struct StaffBuffData
    {
        public int index;
        public string buffType;
        public string buffTitle;
        public string code;
        public int needStaffCount;
        public float effect;
        public int buffTypeIndex;
        public string buffTypeName;
    }

    /// <summary>
    /// Staff definition row kept in GameData._staffLoadDataDic; PlayerData holds none of these.
    /// </summary>
    [System.Serializable]
    public struct StaffLoadData
    {
        public int index;
        public int grade;
        public int design;
        public string designName;
        public float exp;
        public float crush;
        public float sense;
        public string name;
        public string nameCode;
        public float fatigue;
        public int skillType;
        public float skillTypeValue;
        public int managerSkill;
    }

    [System.Serializable]
    public struct StaffMentData
    {
        public int index;
        public int type;
        public string ment;
        public string mentCode;
        public int num1;
        public int num2;
        public int answer;
        public int eventType;
        public float eventValue;
    }

    /// <summary>
    /// Per-staff saved state in PlayerData._staffDataList.
    /// </summary>
    [System.Serializable]
    public struct StaffSaveData
    {
        public int index;
        public float exp;
        public float crush;
        public float sense;
        public float fatigue;
        public float currentCrushChkTimer;
        public int grilledFishCount;
        public int griiledScoreTotal;
        public int currentOrder;
        public bool purchased;
        public bool firstGet;
        public bool expMaxRewardGet;
        public int workingType;
        public bool oneMorGotchaed;
    }
    [System.Serializable]
    public struct StoreData
    {
        public int type;
        public int currentBranch;
        public bool purchased;
    }

    /// <summary>
    /// Like DustGradeValue, it has no [Serializable]. It lives only in GameData._storeLoadDataDic,
    /// while saved store ownership uses StoreData.
    /// </summary>
    public struct StoreLoadData
    {
        public int index;
        public string nameCode;
        public int goldCost;
        public int diaCost;
        public int skillType;
        public int skillPoint;
        public int patternType;
        public int buildingType;
    }

    /// <summary>
    /// Tax and income record saved in PlayerData._taxDataList.
    /// </summary>
    [System.Serializable]
    public struct TaxData
    {
        public int countMonth;//몇개월분인지
        public int currentSellCost;//이달의 판매액
        public int monthToMinute;//한달을 분으로 표시
        public int purchaseFishCount;//생선 구매 세금
        public int purchaseOven;//오븐 구매 세금
        public int ovenUpgrade;//오븐 업그레이드 세금
        public int purchaseDeco;//매장 장식 세금
        public int humanSalary;//인건비
        public int purchaseStore;//점포확장
        public float currentDiscountMicrodust;

        public float microDustDecreaseValue;//미세먼지 절감액
        public int sellFish;//물고기 판매 수익
        public int sellOven;//오븐 판매 수익
        public int companyHelp;//지원금
        public int totalIncome;//총 수익
        public int visitCount;
        public int sellLevel;
        public float currentSpendTime;
        public bool isCanCharggedTax;//소득세 상세페이지에서 개별적으로 열려야함
        public int totalUsingGold;
    }

    /// <summary>
    /// Held only in GameData._tutorialData, outside PlayerData, so none of the save methods here
    /// write it.
    /// </summary>
    [System.Serializable]
    public struct TutorialData
    {
        public int tutorGold;
        public int currentStoreSkin;
    }
    #endregion Struct Data

}
