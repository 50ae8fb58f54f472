using UnityEngine;
using System.Collections.Generic;

// The god's blessing: a timed bonus with its popup and timer badge.
// After godBlessDelayTimerLimit seconds of play it starts and lasts _godBlessTime seconds; while it lasts customers come twice as
// often (FamousMN._godBlessBuff = 0.5, which also keeps fame from falling).
public class GodBlessMN : MonoBehaviour
{
	public List<UITween> _godBlessTween = new List<UITween>();
	public GameObject _godBlessTimerObj;
	public UILabel _godBlessTimerLabel;		// time left on the badge and in the popup
	public float _godBlessTime;				// how long a blessing lasts
	public float _godBlessDelay;			// play time until the next blessing

	void Awake()
	{
		GameData.Instance._godBlessMN = this;
	}

	void Update()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		if (GameData.Instance._gameLoadingState != 4 || GameData.Instance._isNowTutorial)
		{
			return;
		}
		if (pd.nowGodBless == 0)
		{
			if (pd.godBlessDelayTimerLimit <= 0f)
			{
				pd.godBlessDelayTimerLimit = _godBlessDelay;
			}
			pd.godBlessDelayTimer += Time.deltaTime;
			if (pd.godBlessDelayTimer >= pd.godBlessDelayTimerLimit)
			{
				StartGodBless();
			}
		}
		else
		{
			pd.godBlessTimer -= Time.deltaTime;
			_godBlessTimerLabel.text = GameData.Instance._serverMN.Timer(pd.godBlessTimer);
			if (pd.godBlessTimer <= 0f)
			{
				EndGodBless();
			}
		}
	}

	void StartGodBless()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd.nowGodBless = 1;
		pd.godBlessTimer = _godBlessTime + GameData.Instance._researchCenterMN.AdsGodBlessUp();	// research lengthens it
		pd.godBlessDelayTimer = 0f;
		ApplyBuff(0.5f);
		_godBlessTimerObj.SetActive(true);
		_godBlessTween[0].TweeneStart(_godBlessTimerObj);
		Debug.Log("God's blessing starts: " + pd.godBlessTimer + " s");
	}

	void EndGodBless()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd.nowGodBless = 0;
		pd.godBlessTimer = 0f;
		pd.godBlessDelayTimer = 0f;
		pd.godBlessDelayTimerLimit = _godBlessDelay;
		ApplyBuff(1f);
		_godBlessTween[0].TweeneStart(_godBlessTimerObj, false);
		_godBlessTimerObj.SetActive(false);
		Debug.Log("God's blessing ends");
	}

	// The customer interval is drawn again with the buff.
	void ApplyBuff(float buff)
	{
		GameData.Instance._famouesMN._godBlessBuff = buff;
		GameData.Instance._famouesMN.CalculatePlayerFameous(0);
	}

	// The popup: time left, or the time until the next blessing.
	public void GodBlessSetting()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		GameData.Instance._backKeyMN.GodBless();
		float left = pd.nowGodBless == 1 ? pd.godBlessTimer : pd.godBlessDelayTimerLimit - pd.godBlessDelayTimer;
		_godBlessTimerLabel.text = GameData.Instance._serverMN.Timer(left);
	}

	// After loading: the buff of a blessing that was running when the game was saved.
	public void GodBlessTimerChk()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		if (pd.nowGodBless == 1)
		{
			ApplyBuff(0.5f);
			_godBlessTimerObj.SetActive(true);
		}
	}

	public void CloseGodBless()
	{
		GameData.Instance._backKeyMN.Normal();
	}
}
