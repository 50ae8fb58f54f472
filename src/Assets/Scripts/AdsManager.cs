using UnityEngine;

// Banner and rewarded ads.
public class AdsManager : MonoBehaviour
{
	public int _adsType;

	void Awake()
	{
		GameData.Instance._adsManager = this;
	}

	// A rewarded ad's end: 0 watched to the end, 1 skipped.
	public void Callback(int result)
	{
	}

	public void PopupDecreaseMicrodust()
	{
	}

	public void RemoveBannerAds()
	{
	}
}
