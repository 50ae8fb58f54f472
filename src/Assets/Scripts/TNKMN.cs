/*
 * Wraps the TnkAd plugin. It prepares a video ad in Start, shows it on request, and reports to
 * AdsManager whether it ended normally (0) or was skipped (1). Offerwall points are queried by
 * handler name; TNK_SetPoint spends all the points reported and grants 2 diamonds per point, e.g.
 * 3 points give 6.
 */
using UnityEngine;

public class TNKMN : MonoBehaviour {
	public AdsManager _adsManager;
	public string handelerName;
	private string id;

	public UILabel _pointLabel;

	void Start () {
		TnkAd.Plugin.Instance.prepareVideoAd ("showInterstitial", handelerName);
	}
	public bool AdsChk(){
		return TnkAd.Plugin.Instance.hasVideoAd ("showInterstitial"); 
	}

	public void ShowInterstitial(){
		if(TnkAd.Plugin.Instance.hasVideoAd("showInterstitial")){
			TnkAd.Plugin.Instance.showVideoAd("showInterstitial");
			Debug.Log ("TNK 광고");
		} else{
			Debug.Log ("로딩된 광고가 없음.");
		}
	}

	/// <summary>
	/// Callback code 0 means the video ended without a skip, 1 means it was skipped.
	/// </summary>
	public void EndAdsShow(bool skip){
		if (!skip) {
			_adsManager.Callback (0);
		} else {
			_adsManager.Callback (1);
		}
	}

	public void ShowAds(){
		GameData.Instance._firebaseMN.LogEvent ("freeDia2");
		TnkAd.Plugin.Instance.showAdList (Localization.Get ("UI_TITLE_163"));
	}

	public void GetPoint(){
		Debug.Log ("GetPoint Call");
		TnkAd.Plugin.Instance.queryPoint(handelerName);
	}

	public void TNK_SetPoint(int point){
		if (point > 0) {
			TNK_GetDiamond (point);

			string titleStr = GameData.Instance._localizationBuilder.SentenceBuild (Localization.Get ("UI_TITLE_158"), (2*point).ToString());

			GameData.Instance._uiMN.NoticePopupOpen (0, titleStr, null, "CloseAllNoticePopup", 0);

			GameData.Instance._gm.DiaGet (2 * point);
		}
	}

	public void TNK_GetDiamond(int point){
		TnkAd.Plugin.Instance.purchaseItem(point, "diamond", handelerName);
	}

	/// <summary>
	/// Grants a fixed 2 diamonds, then queries points again.
	/// </summary>
	public void TNK_GetDiamondDone(){
		Debug.Log ("TNK 포인트로 구매 완료");
		GameData.Instance._gm.DiaGet (2);
		string titleStr = Localization.Get ("UI_TITLE_158");

		GameData.Instance._uiMN.NoticePopupOpen (0, titleStr, null, "CloseAllNoticePopup", 0);

		GetPoint ();
	}

}
