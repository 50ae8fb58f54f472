using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The loading screen: its panels, customers and falling fish; loads the save, the tables and the server, then into play.
public class LoadingMN : MonoBehaviour
{
	public List<TweenPosition> _loadingPanelTween = new List<TweenPosition>();
	public List<GameObject> _loadingClientList = new List<GameObject>();
	public List<GameObject> _fallingFishList = new List<GameObject>();

	public GameObject _loadingClient;		// prefab: a LoadingClient
	public GameObject _fallingFish;			// prefab: a FallingFish with the TweenPosition of its fall
	public Transform _fallingFishParent;
	public int _clientCount;				// customers queued on the loading screen
	public float _fishDelay;				// seconds between two falling fish
	public float _serverLoopTime;			// seconds between two status uploads in play

	float fishTimer;

	void Awake()
	{
		// Registered in Awake, so it is already set before any Start runs.
		GameData.Instance._loadingMN = this;
	}

	IEnumerator Start()
	{
		GameData gd = GameData.Instance;
		// Loading states: 1 start, 2 save and tables loaded, 3 server answered, 4 in play.
		gd._gameLoadingState = 1;
		gd._uiMN.ReadyForLoadingUI();
		for (int i = 0; i < _clientCount; i++)
		{
			GameObject client = Instantiate(_loadingClient);
			// _clientWaitingPoint needs at least _clientCount entries.
			client.transform.SetParent(gd._orderMN._clientWaitingPoint[i]);
			_loadingClientList.Add(client);
			client.GetComponent<LoadingClient>().SettingClient(Random.Range(0, gd._staffMN._characterTexture.Count));
		}
		// Lets one frame pass, so the loading UI and customers appear before the loading work
		// starts.
		yield return null;

		// the save; without one the player starts with the tutorial
		gd.ChkFilePath();
		if (gd._fileChkPath)
		{
			yield return StartCoroutine(gd.LoadData());
		}
		else
		{
			gd._isNowTutorial = true;
			yield return StartCoroutine(gd.LoadTutoData());
		}

		gd._microdustMN.InitMDmonitor();
		gd._faceBookMN.InitFaceBook();

		// the tables (the staff table applies the save)
		yield return StartCoroutine(gd._famouesMN.LoadFameData());
		yield return StartCoroutine(gd._storeMN.LoadStoreData());
		// The staff table loads after the save because it applies the save.
		yield return StartCoroutine(gd._staffMN.LoadStaffData());

		// a saved game: GM builds the kitchen, orders and HUD from it
		if (!gd._isNowTutorial)
		{
			yield return StartCoroutine(gd._gm.LoadData());
		}
		gd._gameLoadingState = 2;

		yield return StartCoroutine(gd._serverMN.LoadServerData());
		gd._gameLoadingState = 3;

		// 1: new device, ask a nickname; 2: known user; 99/990/999: the error popup ServerMN opened stays
		switch (gd._serverLoadState)
		{
		case 1:
			gd._uiMN.OpenInputNamePopup();
			break;
		case 2:
			StartGame();
			break;
		}
	}

	// Fish fall while the loading screen shows; a gold one can be tapped.
	void Update()
	{
		int state = GameData.Instance._gameLoadingState;
		// Fish fall only in states 2 and 3.
		if (state != 2 && state != 3)
		{
			return;
		}
		// Unscaled time keeps fish falling even when the time scale is 0.
		fishTimer += Time.unscaledDeltaTime;
		if (fishTimer < _fishDelay)
		{
			return;
		}
		// The leftover time is dropped, so at most one fish spawns per frame.
		fishTimer = 0;
		GameObject fish = Instantiate(_fallingFish);
		fish.transform.SetParent(_fallingFishParent);
		_fallingFishList.Add(fish);
		FallingFish fallingFish = fish.GetComponent<FallingFish>();
		fallingFish.FishSetting(Random.Range(0, fallingFish._fishTexture.Count));
		TweenPosition fall = fish.GetComponent<TweenPosition>();
		// Rewound first, so each fish falls from the tween's start.
		fall.ResetToBeginning();
		fall.PlayForward();
		fall.AddOnFinished(fallingFish.ArriveEndDestroy);
	}

	// Into play: the loading screen goes, the tutorial starts for a new player, the status loop runs.
	public void StartGame()
	{
		GameData gd = GameData.Instance;
		for (int i = 0; i < _loadingClientList.Count; i++)
		{
			_loadingClientList[i].GetComponent<LoadingClient>().QuickRemove();
		}
		// Walked from the end, so the loop still holds if ArriveEndDestroy takes the fish out of
		// this list.
		for (int i = _fallingFishList.Count - 1; i >= 0; i--)
		{
			_fallingFishList[i].GetComponent<FallingFish>().ArriveEndDestroy();
		}
		StartCoroutine(gd._uiMN.LoadingEndUISetting());
		gd._gameLoadingState = 4;
		BC21ADLib.ReqADFront();	// the house front ad, then its alert

		// a nickname just registered: the device check now answers the user's index and number
		if (gd._serverLoadState == 1)
		{
			// Run again, so the device check returns the newly registered user's index and number.
			StartCoroutine(gd._serverMN.LoadServerData());
		}

		// a new player: GM loads the tutorial save and the kitchen, then TutorialMN.InitTutorial
		if (gd._isNowTutorial)
		{
			// The tutorial path skipped GM.LoadData in Start, so it runs here instead.
			StartCoroutine(gd._gm.LoadData());
		}
		else
		{
			gd._noticeMN.ShowNoticePopup();
		}
		StartCoroutine(ServerLoop());
	}

	IEnumerator ServerLoop()
	{
		while (true)
		{
			// The first upload comes one interval after play starts; the loop ends only when the
			// coroutine is stopped.
			yield return new WaitForSeconds(_serverLoopTime);
			yield return StartCoroutine(GameData.Instance._serverMN.ServernfoLoop());
		}
	}
}
