// Stand-in for the Tapjoy Unity SDK (offerwall): connect succeeds, a placement has content once requested, showing it prints and
// closes it (OnContentDismiss), the balance is 0.
using System;
#pragma warning disable CS0067 // events that never fire: no purchase or reward request, no spend with a balance of 0

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;
		public static event Action<string, int> OnSpendCurrencyResponse;
		public static event Action<string> OnSpendCurrencyResponseFailure;

		public static bool IsConnected { get; private set; }

		/// <summary>
		/// OnConnectSuccess fires inside this call; the Tapjoy SDK raises it later, after its
		/// network connect.
		/// </summary>
		public static void Connect()
		{
			Console.WriteLine("[Tapjoy] Connect");
			IsConnected = true;
			if (OnConnectSuccess != null) OnConnectSuccess();
		}

		public static void GetCurrencyBalance()
		{
			if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse("points", 0);
		}

		// the balance is 0, so any spend is refused
		public static void SpendCurrency(int amount)
		{
			if (OnSpendCurrencyResponseFailure != null) OnSpendCurrencyResponseFailure("Balance too low");
		}
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;
		public static event Action<TJPlacement> OnContentDismiss;

		string _name;
		bool _ready;

		public static TJPlacement CreatePlacement(string name)
		{
			return new TJPlacement { _name = name };
		}

		public void RequestContent()
		{
			Console.WriteLine("[Tapjoy] " + _name + ": content ready");
			_ready = true;
		}

		public bool IsContentReady()
		{
			return _ready;
		}

		/// <summary>
		/// Dismiss fires at once; in the Tapjoy SDK it waits until the user closes the content.
		/// </summary>
		public void ShowContent()
		{
			Console.WriteLine("[Tapjoy] " + _name + ": shown and closed");
			if (OnContentDismiss != null) OnContentDismiss(this);
		}
	}

	public class TJActionRequest
	{
	}
}
