// Stand-in for the TNK Factory ad plugin (TnkAd.Plugin): a video ad is loaded and plays through, the offerwall prints, points are 0;
// answers go as messages to the game's handler object (EndAdsShow(false) after a video, TNK_SetPoint(0) for the points).
using System;
using UnityEngine;

namespace TnkAd
{
	public class Plugin
	{
		public static Plugin Instance { get; } = new Plugin();

		string videoHandler;

		// the video ad's handler object
		public void prepareVideoAd(string placement, string handlerName)
		{
			videoHandler = handlerName;
		}

		public bool hasVideoAd(string placement)
		{
			return true;
		}

		public void showVideoAd(string placement)
		{
			Console.WriteLine("[TnkAd] video ad played to the end: " + placement);
			Engine.FindByPath(videoHandler).SendMessage("EndAdsShow", false);
		}

		public void showAdList(string title)
		{
			Console.WriteLine("[TnkAd] offerwall: " + title);
		}

		public void queryPoint(string handlerName)
		{
			Console.WriteLine("[TnkAd] points: 0");
			Engine.FindByPath(handlerName).SendMessage("TNK_SetPoint", 0);
		}

		public void purchaseItem(int cost, string itemName, string handlerName)
		{
			Console.WriteLine("[TnkAd] purchaseItem " + itemName + " " + cost + ": not enough points");
		}
	}
}
