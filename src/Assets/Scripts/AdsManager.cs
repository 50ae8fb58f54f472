using UnityEngine;

// Banner and rewarded ads: a rewarded ad plays through TNK and its end grants the reward it was shown for, once.
public class AdsManager : MonoBehaviour
{
	public int _adsType;
	public TNKMN _tnkMN;

	bool microdustReward;	// a watched ad cuts microdust

	void Awake()
	{
		GameData.Instance._adsManager = this;
	}

	// The house-ad library's set-up (portrait screen) at the start.
	void Start()
	{
		Singleton<PelraRaPlugin>.Instance.initAd(Application.systemLanguage);
		BC21ADLib.Init(BC21ADLib.Orientation.portrait, new Vector2(720, 1280), Application.systemLanguage);
	}

	// A rewarded ad's end: 0 watched to the end, 1 skipped.
	public void Callback(int result)
	{
		bool reward = result == 0 && microdustReward;
		microdustReward = false;
		if (reward)
		{
			double md = GameData.Instance._playerData.microDust;
			GameData.Instance._taxMN.ApplyTaxData(2, 0, (float)(-md * (0.2f + GameData.Instance._researchCenterMN.AdsMicrodustDecrease())));
			GameData.Instance._firebaseMN.LogEvent("dustAds", string.Empty);
		}
	}

	// Microdust popup's ad button: shows a rewarded ad for a microdust cut.
	public void PopupDecreaseMicrodust()
	{
		if (GameData.Instance._playerData.microDust <= 0)
		{
			GameData.Instance._uiMN.NoticePopupOpen(0, Localization.Get("UI_TITLE_222"), null, string.Empty, 1);
			return;
		}
		if (!_tnkMN.AdsChk())
		{
			GameData.Instance._uiMN.ToastPopup(Localization.Get("ADS_NOT_READY"));
			return;
		}
		microdustReward = true;
		_tnkMN.ShowInterstitial();
	}

	public void RemoveBannerAds()
	{
		Singleton<PelraRaPlugin>.Instance.hideBanner();
	}
}
