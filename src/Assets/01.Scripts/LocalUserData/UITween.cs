using UnityEngine;

// The game's own tween: moves a target to _endPos, or back to where it was.
public class UITween : MonoBehaviour
{
	public Vector3 _endPos;
	Vector3 _startPos;

	public void TweeneStart(GameObject target, bool forward = true)
	{
		if (forward)
		{
			_startPos = target.transform.localPosition;
			target.transform.localPosition = _endPos;
		}
		else
		{
			target.transform.localPosition = _startPos;
		}
	}
}
