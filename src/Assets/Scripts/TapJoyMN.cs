/*
 * Connects to Tapjoy and manages an offerwall placement. When connected, it creates the placement
 * and requests content. When the offerwall is dismissed, the placement is recreated and the
 * currency balance is queried. A positive balance is spent in full and converted to 2 diamonds per
 * unit, e.g. a balance of 4 gives 8. Most other handlers only log.
 */
using UnityEngine;

using TapjoyUnity;

public class TapJoyMN : MonoBehaviour {
	TJPlacement p;

	/// <summary>
	/// Handlers are registered before Connect so the connect success event is not missed.
	/// </summary>
	void Start () {
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;

		Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;

		Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;

		Tapjoy.OnSpendCurrencyResponse += HandleSpendCurrencyResponse;
		Tapjoy.OnSpendCurrencyResponseFailure += HandleSpendCurrencyResponseFailure;

		TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
		TJPlacement.OnRewardRequest += HandleOnRewardRequest;
		TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;

		if (!Tapjoy.IsConnected) {
			Tapjoy.Connect();
		}



	}
		
	public void HandleSpendCurrencyResponse (string currencyName, int balance)
	{
		UnityEngine.Debug.Log ("C#: HandleSpendCurrencyResponse: currencyName: " + currencyName + ", balance: " + balance);
	}

	public void HandleSpendCurrencyResponseFailure (string error)
	{
		UnityEngine.Debug.Log ("C#: HandleSpendCurrencyResponseFailure: " + error);
	}

	public void HandleGetCurrencyBalanceResponse (string currencyName, int balance)
	{
		UnityEngine.Debug.Log ("C#: HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);

		// The whole balance is spent at once, so the next query starts from zero.
		if (balance > 0) {
			Tapjoy.SpendCurrency (balance);
			string titleStr = GameData.Instance._localizationBuilder.SentenceBuild (Localization.Get ("UI_TITLE_158"), (2*balance).ToString());

			GameData.Instance._uiMN.NoticePopupOpen (0, titleStr, null, "CloseAllNoticePopup", 0);

			GameData.Instance._gm.DiaGet (2 * balance);
		}
	}

	public void HandleGetCurrencyBalanceResponseFailure (string error)
	{
		UnityEngine.Debug.Log ("C#: HandleGetCurrencyBalanceResponseFailure: " + error);
	}

	// Implement callback slot functions in order to do custom logic on callback events

	public void HandleConnectSuccess ()
	{
		UnityEngine.Debug.Log ("Connect Success");
			p = TJPlacement.CreatePlacement("offerwall_unit");
			p.RequestContent();
	}

	public void HandlePlacementContentDismiss(TJPlacement placement){
		Debug.Log ("상점 종료.");

		// A fresh placement is requested so the offerwall is ready to show again.
		p = TJPlacement.CreatePlacement("offerwall_unit");
		p.RequestContent();

		RewardShow ();
	}

	public void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest request, string productId){
		UnityEngine.Debug.Log ("구매 " + productId);
	}


	public void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity) {
		UnityEngine.Debug.Log ("포인트 아이디 " + itemId + " 포인트 " + quantity);
	}

	public void RewardShow(){
		Tapjoy.GetCurrencyBalance ();
	}

	/// <summary>
	/// Shows the offerwall when content is ready; otherwise it requests fresh content, and a later
	/// call is needed to show it.
	/// </summary>
	public void ShowTapJoyAds(){


		if (p != null && p.IsContentReady()) {
			p.ShowContent ();
		} else {
			p = TJPlacement.CreatePlacement("offerwall_unit");
			p.RequestContent ();
		}
	}

}
