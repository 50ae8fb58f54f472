using UnityEngine;
using System.Collections;

// The game master: gold and diamonds, fever, day and night, game timers, end of game.
public class GM : MonoBehaviour
{
	public bool _dailyChk;					// night time (customers come slower)
	public bool _feverStartChk;				// fever running
	public bool _feverTimeChk;				// fever requested
	public int _feverCostRate;				// sale multiplier during fever
	public float _challengeModeTimer;		// special guest challenge time
	public bool _specialGuestPopupChk;
	public float _specialGuestPopupTimer;
	public bool _bankurupcySelectTimerChk;	// bankruptcy choice countdown running
	public float _bankurupcySelectTimer;
	public float _fatigueTimer;				// staff fatigue tick
	public float _fatigueTimerLimit;
	public float _fatigueDCTimer;

	void Awake()
	{
		GameData.Instance._gm = this;
	}

	// Adds gold (negative spends; gold may go below zero, bankruptcy follows) and refreshes the gold label.
	public void GoldGet(long value, bool effect = false)
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd.gold += value;
		if (pd.gold > pd.maxGold)
		{
			pd.maxGold = pd.gold;
		}
		GameData.Instance._uiMN._labelList[4].text = GameData.Instance._unitChangeMN.ChangeUnit(pd.gold);
	}

	// Adds diamonds (negative spends and counts in totalUsingDia) and refreshes the diamond label.
	public void DiaGet(long value)
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd.diamond += value;
		if (value < 0)
		{
			pd.totalUsingDia -= value;
		}
		GameData.Instance._uiMN._labelList[5].text = pd.diamond.ToString();
	}

	public void FeverOnOff()
	{
	}

	public void MorningNightChange()
	{
	}

	public void SpecialPopupTrigger()
	{
	}

	public void SeasonPopupTimerSet(bool on)
	{
	}

	public void ChallengeModeEnd()
	{
	}

	public void ResetAllEvent()
	{
	}

	// After the tutorial: loads the real save, carries the tutorial's diamonds over and plays on.
	// Going back into the tutorial: loads the tutorial save and starts it.
	public IEnumerator LoadData()
	{
		GameData gd = GameData.Instance;
		if (gd._isNowTutorial)
		{
			yield return StartCoroutine(gd.LoadTutoData());
			gd._tutorialMN.InitTutorial();
			yield break;
		}
		yield return StartCoroutine(gd.LoadData());
		gd._tutorialMN._tutorialState = false;
		gd._tutorialMN._tutorialPopup.SetActive(false);
		DiaGet(gd._tutorialDia);
		gd._backKeyMN.Normal();
		gd._gameLoadingState = 4;
		Time.timeScale = 1f;
	}

	// Popup target after a cloud save was found.
	public void LoadCloudSave()
	{
		StartCoroutine(GameData.Instance.LoadFromCloud());
	}

	public void LoadSceneAgain()
	{
	}

	public void EndGame()
	{
	}

	public void EndGameDone()
	{
	}
}
