/*
 * Exercises the ad plugin on screen. At start it requests the permission if the plugin reports it
 * missing, it logs the InitAdComplete result, and it draws a button for each query and banner call
 * that logs what comes back.
 */
using UnityEngine;

public class PelraRaSample : MonoBehaviour {

	void Start() {

		if (!Singleton<PelraRaPlugin>.Instance.checkPermission()) {
			Singleton<PelraRaPlugin>.Instance.requestPermission();
		}
	}

	void Update() {

	}

	void OnEnable()
	{
		// The event is static, so removing the handler in OnDisable stops a disabled or destroyed
		// sample from still receiving it.
		PelraRaPlugin.InitAdComplete += initAdComplete;
	}

	void OnDisable()
	{
		PelraRaPlugin.InitAdComplete -= initAdComplete;
	}

	void OnCloudLoin(bool isSuccess)
	{
		Debug.Log("OnCloudLoin : " + isSuccess);
	}

	/// <summary>
	/// Only data and date are logged; time is ignored.
	/// </summary>
	void OnCloudDataLoadSuccess(string data, string date, long time)
	{
		Debug.Log("OnCloudDataLoadSuccess");
		Debug.Log(data);
		Debug.Log(date);
	}

	void OnCloudDataLoadFail()
	{
		Debug.Log("OnCloudDataLoadFail");
	}

	void initAdComplete(bool flag)
	{
		Debug.Log("initAdComplete : " + flag);
	}

	void OnGUI() {

		// The buttons fill the screen except for a 50-pixel strip at the bottom, and each is 100
		// pixels high.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height - 50));

		if (GUILayout.Button("getAlertData", GUILayout.Height(100))) {
			Debug.Log("aaa : " + Singleton<PelraRaPlugin>.Instance.getAlertData());
		}

		if (GUILayout.Button("getCPMData", GUILayout.Height(100))) {
			Debug.Log("aaa : " + Singleton<PelraRaPlugin>.Instance.getCPMData());
		}

		if (GUILayout.Button("getLiveCPMData", GUILayout.Height(100))) {
			Debug.Log("aaa : " + Singleton<PelraRaPlugin>.Instance.getLiveCPMData());
		}

		if (GUILayout.Button("getAppsData", GUILayout.Height(100))) {
			Debug.Log("aaa : " + Singleton<PelraRaPlugin>.Instance.getAppsData());
		}

		if (GUILayout.Button("getOfferwall", GUILayout.Height(100))) {
			Debug.Log("aaa : " + Singleton<PelraRaPlugin>.Instance.getOfferwall());
		}

		if (GUILayout.Button("getOfferwallVersion", GUILayout.Height(100))) {
			Debug.Log("aaa : " + Singleton<PelraRaPlugin>.Instance.getOfferwallVersion());
		}

		if (GUILayout.Button("showBannerMain", GUILayout.Height(100))) {
			// Passing true and false meets the front-ad and mid-ad conditions, so whether the
			// banner shows still depends on the plugin's other gates.
			Singleton<PelraRaPlugin>.Instance.showBannerMain( true , false );
		}

		if (GUILayout.Button("showBannerInGame", GUILayout.Height(100))) {
			Singleton<PelraRaPlugin>.Instance.showBannerInGame( true , false );
		}

		if (GUILayout.Button("hideBanner", GUILayout.Height(100))) {
			Singleton<PelraRaPlugin>.Instance.hideBanner( );
		}

		GUILayout.EndArea();
	}
}
