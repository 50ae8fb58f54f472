using UnityEngine;

// The game's own tween: moves a target to _endPos, or back to where it was; its end sends _onFinished to _onFinishedTarget
// (as NGUI tweens end in onFinished).
public class UITween : MonoBehaviour
{
	public Vector3 _endPos;
	public GameObject _onFinishedTarget;
	public string _onFinished;
	Vector3 _startPos;

	/// <summary>
	/// Jumps straight to the end position without easing.
	/// </summary>
	public void TweeneStart(GameObject target, bool forward = true)
	{
		if (forward)
		{
			_startPos = target.transform.localPosition;
			target.transform.localPosition = _endPos;
		}
		else
		{
			// If no forward call came first, this moves the target to the zero vector.
			target.transform.localPosition = _startPos;
		}
		if (_onFinishedTarget != null)
		{
			_onFinishedTarget.SendMessage(_onFinished);
		}
	}
}
