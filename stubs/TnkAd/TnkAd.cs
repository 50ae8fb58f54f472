// Stand-in for the TNK Factory ad plugin (TnkAd.Plugin): a video ad is loaded and plays through (its end comes back by the handler object), the offerwall prints, points are 0.
using System;

namespace TnkAd
{
	public class Plugin
	{
		public static Plugin Instance { get; } = new Plugin();

		public bool hasVideoAd(string placement)
		{
			return true;
		}

		public void showVideoAd(string placement)
		{
			Console.WriteLine("[TnkAd] video ad played to the end: " + placement);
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
