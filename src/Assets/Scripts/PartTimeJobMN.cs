/*
 * Only registers this component in GameData's shared instance when it wakes.
 */
using UnityEngine;

// Part-time jobs.
public class PartTimeJobMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._partTimeJobMN = this;
	}
}
