// Stand-in for the Firebase Cloud Messaging SDK: topic subscriptions are printed.
using System;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		/// <summary>
		/// Only prints; no subscription is made with Firebase.
		/// </summary>
		public static void Subscribe(string topic)
		{
			Console.WriteLine("[Firebase] subscribe " + topic);
		}

		public static void Unsubscribe(string topic)
		{
			Console.WriteLine("[Firebase] unsubscribe " + topic);
		}
	}
}
