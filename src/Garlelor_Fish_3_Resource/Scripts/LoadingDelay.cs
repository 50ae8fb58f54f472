using UnityEngine;

public class LoadingDelay : MonoBehaviour {

	public GameObject _loadingObj;
	public bool loadingState; // false - no loading, true - loading
	public float loadingTimer;
	public float loadingTimerLimit;

	void Awake()
	{
		GameData.Instance._loadingDelay = this;
	}

	void Update()
	{
		bool _chk = true;

		bool _checker = loadingState;
		if (!_checker) {

			if(loadingTimer > 0f)
			{
			loadingTimer+= Time.unscaledDeltaTime;
				if (loadingTimer > 1f) {

					loadingTimer = 0f;
					_loadingObj.SetActive(false);
				}

				loadingState = false;
			}
		} else if (_checker == _chk) {
			
			if(_loadingObj.activeInHierarchy)
			{
				loadingTimer+= Time.unscaledDeltaTime;
				
				if (loadingTimer > loadingTimerLimit) {
					_loadingObj.SetActive(false);
					loadingState = false;
					loadingTimer = 0f;
				}
			}
		}
	}

	public void LoadingOnOff(bool chk)
	{
		bool _chk = true;

		bool _checker = chk;
		if (!_checker) {
			loadingTimer = 0.1f;

			if(GameData.Instance._adsManager._adsType == 0)
			{
				GameData.Instance._adsManager._adsType = 1;
			}
		} else if (_checker == _chk) {
			loadingTimer = 0f;
			_loadingObj.SetActive (chk);
		}
		loadingState = chk;
	}
}
