using UnityEngine;
using Firebase.Analytics;

// Firebase analytics events and push topics.
public class FirebaseMN : MonoBehaviour
{
	public bool _tokenResult;		// push token ready

	void Awake()
	{
		GameData.Instance._firebaseMN = this;
	}

	public void LogEvent(string name, string param = "")
	{
		if (param == "")
		{
			FirebaseAnalytics.LogEvent(name);
		}
		else
		{
			FirebaseAnalytics.LogEvent(name, "param", param);
		}
	}

	// Subscribes to the push topic of code (region + 1; 99 = off, 0 = on).
	public void SetLocalTopic(int code)
	{
	}
}
