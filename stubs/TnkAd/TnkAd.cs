// Stand-in for the TNK Factory ad plugin (TnkAd.Plugin): no video ad is loaded, the offerwall prints, points are 0.
using System;

namespace TnkAd
{
	public class Plugin
	{
		public static Plugin Instance { get; } = new Plugin();

		public bool hasVideoAd(string placement)
		{
			return false;
		}

		public void showVideoAd(string placement)
		{
			Console.WriteLine("[TnkAd] no video ad: " + placement);
		}

		public void showAdList(string title)
		{
			Console.WriteLine("[TnkAd] offerwall: " + title);
		}

		// the balance is 0: the handler's point callback would get 0, which changes nothing
		public void queryPoint(string handlerName)
		{
			Console.WriteLine("[TnkAd] points: 0");
		}

		public void purchaseItem(int cost, string itemName, string handlerName)
		{
			Console.WriteLine("[TnkAd] purchaseItem " + itemName + " " + cost + ": not enough points");
		}
	}
}
