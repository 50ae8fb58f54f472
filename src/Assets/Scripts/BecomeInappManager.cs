/*
 * Loads a billing product catalog from a remote server and checks purchase receipts against it,
 * using Unity coroutines that send form POSTs. Init starts InitProcess, which waits on
 * InitProductList and then sets the flag behind IsInited. The list it fills, ProductList, is what
 * PurchaseVerification later searches by product id. Both requests make up to three attempts and
 * read their status through GetJsonField, which looks only at the first element of the reply's
 * Item array. A verified purchase is reported by raising PurchaseSucceedEvent with each matching
 * Product.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using BecomeSDK;

/// <summary>
/// Coroutines started by this class run on this component and end if its GameObject is deactivated
/// or destroyed.
/// </summary>
public class BecomeInappManager : Singleton<BecomeInappManager>
{
	/// <summary>
	/// Product.
	/// </summary>
	public class Product
	{
		/// <summary>
		/// Values are held as strings and parsed on each read, so reading an int property before it
		/// has been set makes int.Parse throw.
		/// </summary>
		private string mProduct_idx;
		private string mProduct_id;
		private string mProduct_cost;
		private string mProduct_give_cash;
		private string mProduct_bonus;

		public int product_idx {
			get {
				return int.Parse (mProduct_idx);
			}
			set {
				mProduct_idx = value.ToString ();
			}
		}

		public string product_id {
			get {
				return mProduct_id ;
			}
			set {
				mProduct_id = value.ToString ();
			}
		}

		public int product_cost {
			get {
				return int.Parse (mProduct_cost);
			}
			set {
				mProduct_cost = value.ToString ();
			}
		}

		public int product_give_cash {
			get {
				return int.Parse (mProduct_give_cash);
			}
			set {
				mProduct_give_cash = value.ToString ();
			}
		}

		public int product_bonus {
			get {
				return int.Parse (mProduct_bonus);
			}
			set {
				mProduct_bonus = value.ToString ();
			}
		}
	}

	/// <summary>
	/// Endpoint names such as ProductList and PurchaseVerification are appended directly to this
	/// base, so it must end with a slash.
	/// </summary>
	private const string BillingServerURL = "https://billing.example/";	// 테스트 서버 주소

	private bool _isInited = false;

	/// <summary>
	/// Sent as user_id with every receipt check; it stays empty unless a caller assigns it before
	/// StartPurchaseVerification.
	/// </summary>
	public string UserId = string.Empty;
	// 프로덕트 멤버 리스트
	public List<Product> ProductList = new List<Product>();

	public string AndroidBase64PublicKey = string.Empty;

	public enum MSGCODE : int
	{
		/// <summary>
		/// Only successed is compared against in this class. Any other msgcode counts as a failure
		/// and uses up an attempt, including the 0 that GetJsonField yields for a missing field.
		/// </summary>
		successed = 10000,
		exception_api = 20000,
		disconnect_db = 30001,
		overlap_nickname = 10001,
		non_user = 10002,
		overlap_udid = 10003,
		non_user_no = 10004,
		non_rank_plan = 10005,
		non_rank_data = 10006
	}

	/// <summary>
	/// Purchases the succeed event.
	/// </summary>
	public static event Action<Product> PurchaseSucceedEvent;

	public void Init()
	{
		StartCoroutine (InitProcess ());
	}

	public bool IsInited
	{
		get {
			return _isInited;
		}
	}

	IEnumerator InitProcess ()
	{
		//프로덕트 가져오기
		yield return StartCoroutine( InitProductList ());

		// Set once the loading coroutine ends, whether or not any attempt succeeded, so IsInited
		// does not prove that ProductList was filled.
		_isInited = true;
	}

	// 프로덕트 리스트를 받아오는 메서드(현재는 Item 그룹 타입으로 받아옴 Old)
	private IEnumerator InitProductList ()
	{
		// Three attempts in all, and each one waits a second before sending, so even the first
		// request goes out a second after Init. If all three fail, ProductList keeps whatever it
		// held before.
		int retryCount = 3;
		while ( retryCount > 0 ) {
			yield return new WaitForSeconds (1);
			WWWForm form = new WWWForm ();

			form.AddField ("packageName", Application.bundleIdentifier);

			WWW www = new WWW (BillingServerURL + "ProductList", form);
			yield return www;

			if (www.error != null) {
				Debug.Log ("www connection error : " + www.error);
				retryCount--;
				continue;
			}

			// Unescape turns escape sequences in the reply text back into characters before JSON
			// parsing.
			string packet = Regex.Unescape(www.text);
			JSONObject json = new JSONObject(packet);
			if (json == null) {
				Debug.LogError ("Failed Result:" + packet);
				retryCount--;
				continue;
			}
			JSONObject jsonFirst = json ["Item"] [0];

			int msgCode = int.Parse (GetJsonField (json, "msgcode"));
			if (msgCode != (int)MSGCODE.successed) {
				Debug.LogError ("msgCode : " + msgCode);
				retryCount--;
				continue;
			}

			// 프로덕트 인포 리스트
			JSONObject itemJsonData = jsonFirst ["productlist"];

			// Cleared only after a successful status, so a failed attempt never leaves the list
			// emptied or half-built.
			ProductList.Clear ();

			for (int i = 0; i < itemJsonData.Count; i++) {
				Product items = new Product ();
				// Numeric JSON values are cast to int here, then stored as strings by the Product
				// setters.
				items.product_idx = (int)itemJsonData [i].GetField ("product_idx").n;
				items.product_id = itemJsonData [i].GetField ("product_id").str;
				items.product_cost = (int)itemJsonData [i].GetField ("product_cost").n;
				items.product_give_cash = (int)itemJsonData [i].GetField ("product_give_cash").n;
				items.product_bonus = (int)itemJsonData [i].GetField ("product_bonus").n;

				ProductList.Add (items);
			}

			break;
		}
	}

	/// <summary>
	/// Reads field as a string from the first element of the Item array. A null json or a missing
	/// Item logs an error and returns an empty string, on which int.Parse would throw. A missing or
	/// empty field returns "0" instead: with no msgcode, for example, the result is "0", which
	/// parses to 0, differs from 10000 and counts as failure.
	/// </summary>
	private string GetJsonField (JSONObject json, string field)
	{
		string result = string.Empty;
		if (json == null || json ["Item"] == null) {
			Debug.LogError ("Faild Format Json:" + field);
			return string.Empty;
		}

		JSONObject jsonFirst = json ["Item"] [0];
		if (jsonFirst != null) {
			JSONObject jsonField = jsonFirst.GetField (field);
			if (jsonField != null) {
				result = jsonField.str;
			}
		}

		if (string.IsNullOrEmpty (result)) {
			result = "0";
		}
		return result;
	}

	/// <summary>
	/// The caller gets no result here. Success is reported only through PurchaseSucceedEvent, and
	/// nothing is raised when every attempt fails.
	/// </summary>
	public void StartPurchaseVerification (string jsonstring, string productId)
	{
		StartCoroutine( PurchaseVerification(jsonstring, productId) );
	}
	// 영수증 인증
	private IEnumerator PurchaseVerification (string jsonstring, string productId)
	{
		int retryCount = 3;

		// Maps the device language to the code field, and any language not listed keeps the
		// default; for example, Japanese sends JP and French sends EN.
		string countryCode = "EN";
		if ( Application.systemLanguage.Equals(SystemLanguage.Korean) ) {
			countryCode = "KOR";
		}else if ( Application.systemLanguage.Equals(SystemLanguage.English) ) {
			countryCode = "EN";
		}else if ( Application.systemLanguage.Equals(SystemLanguage.Japanese) ) {
			countryCode = "JP";
		}else if ( Application.systemLanguage.Equals(SystemLanguage.ChineseTraditional) ) {
			countryCode = "TW";
		}else if ( Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified) ) {
			countryCode = "CH";
		}

		// Unlike the product fetch, this loop sends at once and waits one second only after a
		// failure.
		while ( retryCount > 0 ) {
			WWWForm form = new WWWForm ();

			form.AddField ("json", jsonstring);
			form.AddField ("code", countryCode);
			form.AddField ("user_id", UserId);
			form.AddField ("udid", "NULL_ADID_ANDROID_USER");			//Google Play NULL_ADID Error를 방지힌다.
			form.AddField ("serverType", "0");
			form.AddField ("os", "1");

			WWW www = new WWW (BillingServerURL + "PurchaseVerification", form);

			yield return www;

			if (www.error != null) {
				Debug.Log ( "PurchaseVerification Error : " + www.error);
				retryCount--;
				yield return new WaitForSeconds (1);
				continue;
			}

			string packet = Regex.Unescape(www.text);
			JSONObject json = new JSONObject(packet);
			if (json == null) {
				Debug.LogError ("Failed Result:" + packet);
				retryCount--;
				yield return new WaitForSeconds (1);
				continue;
			}

			int msgCode = int.Parse (GetJsonField (json, "msgcode"));
			if (msgCode != (int)MSGCODE.successed) {
				Debug.LogError ("msgCode :" + msgCode);
				retryCount--;
				yield return new WaitForSeconds (1);
				continue;
			}

			// Raises the event once per product whose id equals productId. Duplicate ids raise it
			// more than once, and an id absent from ProductList, or an empty list, raises nothing
			// even though the server accepted the receipt.
			if (PurchaseSucceedEvent != null) {
				// 현재 게임에서는 api 에서 리턴 받는 정보가 없어서 신규 데이터 검색해와서 Events 호출한다
				foreach (Product list in ProductList) {

					if (list.product_id.Equals (productId)) {

						PurchaseSucceedEvent (list);
					}
				}
			}

			break;
		}
	}
}
