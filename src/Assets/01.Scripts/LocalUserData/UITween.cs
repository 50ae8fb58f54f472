using UnityEngine;

// The game's own tween: moves a target to _endPos (or back).
public class UITween : MonoBehaviour
{
	public Vector3 _endPos;

	public void TweeneStart(GameObject target, bool forward = true)
	{
	}
}
