/*
 * A queue customer on the loading screen: it walks in from x=700 to x=0, waits 1.6 unscaled
 * seconds, then turns and walks back out and destroys itself. As it leaves, it drops out of the
 * loading client list and the remaining customers are reparented to the waiting points and walk
 * forward. QuickRemove makes the next Update start the exit at once, with a shorter 0.8 s walk.
 */
using UnityEngine;

public class LoadingClient : MonoBehaviour 
{
	public SpriteAnim _spriteAnim;
	
	public TweenPosition t;
	public TweenColor tc;
	
	public int type;
	
	public float timer;

	/// <summary>
	/// True while no wait countdown is running; WaitArrive clears it to start the countdown in
	/// Update.
	/// </summary>
	private bool _endmotion = true;
	
	private float _duration = 2f;
	
	void Update ()
	{
		if (!_endmotion) {
			// Unscaled time keeps the countdown running even when Time.timeScale is 0.
			timer+= Time.unscaledDeltaTime;
			if(timer > 1.6f)
			{
				ExpressionAndBack();
				timer =0f;
				_endmotion = true;
			}
		}
	}

	public void QuickRemove()
	{
		_endmotion = false;
		// A timer already past 1.6 makes the very next Update trigger ExpressionAndBack.
		timer = 100;
		_duration = 0.8f;
	}
	
	public void ReArrange()
	{
		
		LoadingMN _loadingMN = GameData.Instance._loadingMN;
		OrderMN _orderMN = GameData.Instance._orderMN;
		for(int i = 0; i < _loadingMN._loadingClientList.Count; i++)
		{
			LoadingClient _customer = _loadingMN._loadingClientList[i].GetComponent<LoadingClient>();
			
			_customer.transform.SetParent(_orderMN._clientWaitingPoint[i]);
			// The list was already shortened by the leaving client, so index i shifts each
			// remaining customer one waiting point forward.
			_customer.ReArrangeDone(i);
		}
	}

	public void ReArrangeDone(int order)
	{
		this._spriteAnim.InitAnimation(4);
		t.from = this.transform.localPosition;
		t.to = new Vector3(0f,20f,0f);
		// Walk time is proportional to distance: x=700 gives about 3 s, and x=350 gives about 1.5
		// s.
		t.duration = this.transform.localPosition.x * 0.00428f;
		t.ResetToBeginning();
		t.PlayForward();
		t.AddOnFinished(WaitArrive);
	}
	public void SettingClient(int _type)
	{
		this.type = _type;
		_spriteAnim._texture = GameData.Instance._staffMN._characterTexture[type];
		_spriteAnim.InitTexture();
		_spriteAnim.InitAnimation(4);

		t.from = new Vector3(700f,20f,0f);
		t.to = new Vector3(0f,20f,0f);
		t.duration = 2f;
		t.ResetToBeginning();
		t.PlayForward();
		t.enabled = true;
		
		t.AddOnFinished(WaitArrive);
	}
	public void WaitArrive()
	{
		_endmotion = false;
		_spriteAnim.InitAnimation(2);
	}
	public void ExpressionAndBack()
	{
		_spriteAnim.InitAnimation(4);
		// Flipping x makes the sprite face the exit. It is removed from the list before ReArrange
		// so it does not take a waiting point.
		this.transform.localScale = new Vector3(-1f, 1f,1f);
		this.transform.SetParent(GameData.Instance._orderMN._exitePoint);
		GameData.Instance._loadingMN._loadingClientList.Remove(this.gameObject);
		ReArrange();
		tc.enabled = true;
		// from is read after reparenting, so it is the position relative to the exit point.
		t.from = new Vector3(this.transform.localPosition.x,20f,0f);
		t.to = new Vector3(700f,20f,0f);
		t.duration = _duration;
		t.ResetToBeginning();
		t.PlayForward();
		t.AddOnFinished(DestroySelf);
		t.enabled = true;
	}
	public void DestroySelf()
	{
		Destroy (this.gameObject);
	}
	
}
