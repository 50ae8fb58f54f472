using UnityEngine;

// The "7DAY" interstitial ad: the house-ad library's mid ad.
public class AdsDaySeven : MonoBehaviour
{
	public void Mid()
	{
		BC21ADLib.ReqADMid(BC21ADLib.AniType.scale);
	}
}
