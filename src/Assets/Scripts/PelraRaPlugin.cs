/*
 * Wraps an Android Java library object and exposes its banners, data queries, download
 * notification and permission calls to Unity code. initAd picks a language code and runs
 * initAdForCorutine, which calls connectServer up to three times. connectServer starts the library
 * and polls its status into isInitSuccess, and InitAdComplete then reports the result. Most query
 * and banner methods check isInitSuccess first and return a fixed fallback instead of calling Java
 * when it is false. An ad-free flag kept in PlayerPrefs blocks the show-banner calls across
 * sessions.
 */
using UnityEngine;
using System.Collections;
using System;

public class PelraRaPlugin : Singleton<PelraRaPlugin>
{
	/// <summary>
	/// Starts true and is overwritten by connectServer, so checks against it pass before
	/// initialisation has run.
	/// </summary>
	public bool isInitSuccess = true;

	private bool ShowBanner;
	/// <summary>
	/// Attempt counter shared with initAdForCorutine; initAd resets it to 3 before each run.
	/// </summary>
	private int retry;

	// Domain Name ( 현재 사용하는 앱의 domain name 으로 입력하세요 )
	public static string DOMAIN_7DAY = "A00001";
	public static string DOMAIN_21G = "A00002";
	public static string DOMAIN_QUIZ = "A00003";
	public static string DOMAIN_1SEC = "A00004";

	/// <summary>
	/// PlayerPrefs key that holds 1 once ads have been turned off.
	/// </summary>
	private static string PelraRa_Free = "PelraRa_Free";

	public static event Action<bool> InitAdComplete;
	public string language { get; private set; }

	static AndroidJavaObject _android = null;
	/// <summary>
	/// Created lazily on first access and only on Android. On any other platform this returns null,
	/// and the methods that test it for null skip their Java call.
	/// </summary>
	public static AndroidJavaObject Android
	{
		get
		{
			if (Application.platform == RuntimePlatform.Android && _android == null)
			{
				_android = new AndroidJavaObject(
					"com.become.library.PelraRaLibrary");
			}

			return _android;
		}
	}



	/// <summary>
	/// language is stored before the coroutine starts because connectServer passes it to
	/// startLibrary.
	/// </summary>
	public void initAd(SystemLanguage language = SystemLanguage.Korean) {
		this.language = GetLanguageCode(language);
		retry = 3;
		Debug.Log("광고 초기화 initAd");
		StartCoroutine(initAdForCorutine(string.Empty, string.Empty, DOMAIN_21G));
	}

	/// <summary>
	/// Unlisted languages fall back to KO; German, for example, gives KO.
	/// </summary>
	string GetLanguageCode (SystemLanguage language)
	{
		//KO: Korean KR. JA: Japanese JAP. EN: English. ZH-CHT : Chinese traditional TW. ZH-CHS : Chinese simplified CN

		string code = "KO";
		switch (language)
        {
            case SystemLanguage.Korean:
                code = "KO";
                break;
            case SystemLanguage.Japanese:
                code = "JA";
                break;
            case SystemLanguage.English:
                code = "EN";
                break;
            case SystemLanguage.ChineseSimplified:
                code = "ZH-CHS";
                break;
            case SystemLanguage.ChineseTraditional:
                code = "ZH-CHT";
                break;
        }
		return code;
	}

	/**
	 * 진행바 시작
	 */
	public void showNotificationWithDownload(string title , int progress , int max) {
		if (Android != null)
		{
			Android.Call("showNotificationWithDownload", title , progress , max);
		}
	}

	/**
	 * 진행바 숨김
	 */
	public void hideNotificationWithDownload() {
		if (Android != null)
		{
			Android.Call("hideNotificationWithDownload");
		}
	}

	public void endLibrary() {
		if (Android != null)
		{
			Android.Call("endLibrary");
		}
	}

	// 라이브러리 초기화
	IEnumerator initAdForCorutine (string keyCauly , string keyAdmob , string domain)
	{
		// Runs connectServer at most three times, one second apart, and stops early on success. A
		// final three-second wait always comes before InitAdComplete, which receives the last
		// value of isInitSuccess.
		while (retry > 0) {
			yield return StartCoroutine (connectServer ( domain ));
			retry--;

			if (isInitSuccess)
				break;
			
			yield return new WaitForSeconds(1);
		}
		yield return new WaitForSeconds(3);

		if (InitAdComplete != null) {
			InitAdComplete(isInitSuccess);
		}
	}

	public IEnumerator connectServer(string domain)
	{
		// With no Java object, the attempt fails at once, and every retry ends the same way.
		if (Android == null)
		{
			isInitSuccess = false;
			yield break;
		}

		Android.Call("startLibrary", domain , language);

		// Polls once per second, so an attempt makes at most five status checks over about five
		// seconds.
		float timeOut = 5; // 응답없으면 5초 뒤에 넘어감
		do {

			yield return new WaitForSeconds(1);
			timeOut--;

			int process = 0;
			// 초기화 상태값 체크 0 : 초기화 중 , 1 : 초기화 완료 , 2 : 도메인 없음
			process = Android.Call<int>("getInitLibrary");

			// Status 0 keeps polling, 1 ends the loop through the while condition, and 2 abandons
			// this attempt; any other value leaves the flag unchanged.
			switch (process)
			{
				case 0:
					isInitSuccess = false;
					break;
				case 1 :
					isInitSuccess = true;
					break;
				case 2 :
					isInitSuccess = false;
					yield break;
			}

		} while (timeOut > 0 && isInitSuccess == false );
	}

	/**
	 * 팝업 정보
	 */
	public string getAlertData() {
		if (isInitSuccess == false)
			return string.Empty;
		
		return Android.Call<string>("getAlertData");
	}

	/**
	 * CPM 데이터
	 */
	public string getCPMData() {
		if (isInitSuccess == false)
			return string.Empty;
		
		return Android.Call<string>("getCPMData");
	}

	/**
	 * 라이브 CPM 데이터
	 */
	public string getLiveCPMData() {
		if (isInitSuccess == false)
			return string.Empty;
		
		return Android.Call<string>("getLiveCPMData");
	}

	/**
	 * 앱 버전
	 */
	public string getAppVersion() {
		// Falls back to "1" rather than an empty string when the library is not ready.
		if (isInitSuccess == false)
			return "1";

		return Android.Call<string>("getAppVersion");
	}

	/**
	 * RECOMMEND 앱 데이터
	 */
	public string getAppsData() {
		if (isInitSuccess == false)
			return string.Empty;
		
		return Android.Call<string>("getAppsData");
	}

	/**
	 * AFFILIATE 데이터
	 */
	public string getOfferwall() {
		if (isInitSuccess == false)
			return string.Empty;
		
		return Android.Call<string>("getOfferwall");
	}


	/**
	 * 오퍼월 버전
	 */
	public string getOfferwallVersion() {
		if (isInitSuccess == false)
			return string.Empty;
		
		return Android.Call<string>("getOfferwallVersion");
	}

	/**
	 * 광고 사용 여부 : 광고가 셋팅되어있지 않으면 광고 관련 기능이 실행되지 않도록 체크할 때 사용함.
	 */
	public bool isUsePelraRa() {
		if (isInitSuccess == false)
			return false;

		return true;
	}

	public string getAppCode() {
		if (isInitSuccess == false)
			return string.Empty;

		return Android.Call<string>("getAppCode");
	}

	/**
	 * CPM 박수
	 */
	public long getCPMTimer() {
		// Returns 2 when not initialised; the live timer below does the same.
		if (isInitSuccess == false)
			return 2;

		return Android.Call<long>("getCPMTimer");
	}

	/**
	 * 라이브 CPM 박수
	 */
	public long getLiveCPMTimer() {
		if (isInitSuccess == false)
			return 2;

		return Android.Call<long>("getLiveCPMTimer");
	}

	public int dpToPixel(int dp = 50)	{
		int pixels = 100;

		return pixels;
	}

	/// <summary>
	/// Does nothing until initialisation has succeeded.
	/// </summary>
	public void appInstallReady( string code , string packageName , string stType ) {

		if ( isInitSuccess == false )
			return ;

		Android.Call( "appInstallReady" , code , packageName , stType );
	}

	// 메인 배너 보이기
	public void showBannerMain(bool isClosedFrontAd, bool IsActiveADMid ) {
		// Shows the banner only when banners are enabled, ads are not turned off, the library is
		// ready, the front ad is closed and no mid ad is active. The in-game variant applies the
		// same gates.
		if (ShowBanner == false)
			return;
		
		if (getAdFree()) {
			return;
		}
		
		if (isInitSuccess == false)
			return;

		if (isClosedFrontAd == true	&& IsActiveADMid == false) {
			Android.Call("showBannerMain");
		}
	}

	// 인게임 배너 보이기
	public void showBannerInGame(bool isClosedFrontAd, bool IsActiveADMid) {
		if (ShowBanner == false)
			return;
		
		if ( getAdFree() ) {
			return;
		}
		
		if ( isInitSuccess == false)
			return;

		if (isClosedFrontAd == true	&& IsActiveADMid == false) {
			Android.Call("showBannerInGame");
		}
	}

	// 배너 숨기기
	public void hideBanner() {
		// There is no ad-free check here, so setAdFree can call this to remove a banner that is
		// already on screen.
		if (ShowBanner == false)
			return;
		
		if (isInitSuccess == false)
			return;
		
		Android.Call("hideBanner");
	}

	void OnApplicationPause(bool pause) {
		if ( pause ) {
		}
	}

	public void setAdFree () {
		// Saved with PlayerPrefs, so the setting survives restarts and is read back by getAdFree.
		PlayerPrefs.SetInt(PelraRa_Free, 1 );
		hideBanner();
	}

	public bool getAdFree () {
		// Only a stored 1 counts; a missing key reads as 0.
		int result = PlayerPrefs.GetInt(PelraRa_Free, 0 );
		if (result == 1) {
			return true;
		}
		return false;
	}

	public bool checkPermission() {
		// Unlike most methods here, these two have no null or init check and call the Java object
		// directly.
		return Android.Call<bool>("checkPermission");
	}

	public void requestPermission() {
		Android.Call("requestPermission");
	}
}
