using UnityEngine;
using System.Collections.Generic;

// The loading screen: its panels, customers and falling fish; then into play.
public class LoadingMN : MonoBehaviour
{
	public List<TweenPosition> _loadingPanelTween = new List<TweenPosition>();
	public List<GameObject> _loadingClientList = new List<GameObject>();
	public List<GameObject> _fallingFishList = new List<GameObject>();

	void Awake()
	{
		GameData.Instance._loadingMN = this;
	}

	public void StartGame()
	{
	}
}
