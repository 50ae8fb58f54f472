using UnityEngine;

// One row of the reward mailbox: a tap claims it (a server reward through the coupon popup, the welcome reward at once).
public class RewardObj : MonoBehaviour
{
	public int _rewardType;		// coupon reward type 0..4
	public int _rewardValue;
	public int _originIndex;	// server reward index, -1 = local welcome reward
	public UILabel _orderLabel;
	public UILabel _explainLabel;

	public void InitRewardObj(int order, int rewardType, int rewardValue, int originIndex, string text)
	{
		_rewardType = rewardType;
		_rewardValue = rewardValue;
		_originIndex = originIndex;
		_orderLabel.text = order.ToString();
		_explainLabel.text = GameData.Instance._couponMN.RewardExplain(rewardType, rewardValue) + text;
	}

	void OnClick()
	{
		GameData.Instance._rewardObj = this;
		if (_originIndex == -1)
		{
			GameData.Instance._serverMN.GetRewardLocalDone();
		}
		else
		{
			GameData.Instance._couponMN.ConfirmCouponUse(_rewardType, _rewardValue, true);
		}
	}

	// After the coupon popup granted it: the server marks it used and the row goes.
	public void Done()
	{
		ServerMN serverMN = GameData.Instance._serverMN;
		serverMN.StartCoroutine(serverMN.GetReward(_originIndex));
	}
}
