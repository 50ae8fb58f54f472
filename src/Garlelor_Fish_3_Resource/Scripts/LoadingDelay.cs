/*
 * Shows a loading object and hides it after a delay. While loadingState is true, it hides after
 * loadingTimerLimit unscaled seconds. LoadingOnOff(false) seeds the timer at 0.1 so Update hides
 * the object about 0.9 s later. Turning loading off also moves the ads manager's _adsType from 0
 * to 1.
 */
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
		if (!loadingState) {

			// A positive timer marks a pending delayed hide; a timer of 0 means nothing is
			// pending.
			if(loadingTimer > 0f)
			{
			loadingTimer+= Time.unscaledDeltaTime;
				if (loadingTimer > 1f) {

					loadingTimer = 0f;
					_loadingObj.SetActive(false);
				}

				loadingState = false;
			}
		} else if (loadingState) {
			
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
		// Starting at 0.1 rather than 0 arms the delayed hide in Update, which fires once the
		// timer passes 1 s.
		if (!chk) {
			loadingTimer = 0.1f;

			if(GameData.Instance._adsManager._adsType == 0)
			{
				GameData.Instance._adsManager._adsType = 1;
			}
		} else if (chk) {
			loadingTimer = 0f;
			_loadingObj.SetActive (chk);
		}
		loadingState = chk;
	}
}
