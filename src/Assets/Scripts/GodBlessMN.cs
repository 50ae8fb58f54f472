using UnityEngine;
using System.Collections.Generic;

// The god's blessing: a timed bonus with its popup and timer badge.
public class GodBlessMN : MonoBehaviour
{
	public List<UITween> _godBlessTween = new List<UITween>();
	public GameObject _godBlessTimerObj;

	void Awake()
	{
		GameData.Instance._godBlessMN = this;
	}

	public void GodBlessSetting()
	{
	}

	public void GodBlessTimerChk()
	{
	}

	public void CloseGodBless()
	{
	}
}
