// Stand-in for the Firebase Analytics SDK: each event is printed.
using System;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		/// <summary>
		/// Only prints; nothing is sent to Firebase.
		/// </summary>
		public static void LogEvent(string name)
		{
			Console.WriteLine("[Firebase] " + name);
		}

		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
			Console.WriteLine("[Firebase] " + name + " " + parameterName + "=" + parameterValue);
		}
	}
}
