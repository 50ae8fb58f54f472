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

	int _topic = -1;			// the topic subscribed to

	// Moves the push subscription to topic code (99 = notifications off, 0 = on).
	public void SetLocalTopic(int code)
	{
		if (_topic >= 0)
		{
			Firebase.Messaging.FirebaseMessaging.Unsubscribe(_topic.ToString());
		}
		_topic = code;
		Firebase.Messaging.FirebaseMessaging.Subscribe(code.ToString());
	}
}
