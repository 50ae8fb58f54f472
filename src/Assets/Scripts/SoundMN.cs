using UnityEngine;

// Sound effects: clicks, popups, customers, the timer loop.
public class SoundMN : MonoBehaviour
{
	public AudioSource _click;		// click sound, muted around some popups

	void Awake()
	{
		GameData.Instance._soundMN = this;
	}

	// Plays effect number index (0 open, 1 close, 2 toast, ...).
	public void ClickSOund(int index)
	{
	}

	public void TimerSound(bool on)
	{
	}
}
