// Stand-in for an animation event: sends a message to its own object once, a set time after it starts (the logo's LogoEnd).
using UnityEngine;

namespace Host
{
	public class Fire : MonoBehaviour
	{
		public float after;
		public string message;
		float timer;

		void Update()
		{
			timer += Time.deltaTime;
			if (timer > after)
			{
				enabled = false;
				gameObject.SendMessage(message);
			}
		}
	}
}
