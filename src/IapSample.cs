using UnityEngine;

// Unity IAP sample store.
public class IapSample : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._iapSample = this;
	}
}
