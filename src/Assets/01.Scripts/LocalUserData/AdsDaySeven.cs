using UnityEngine;

// The "7DAY" interstitial ad.
public class AdsDaySeven : MonoBehaviour
{
	public void Mid()
	{
	}
}
