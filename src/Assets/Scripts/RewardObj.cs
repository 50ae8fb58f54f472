using UnityEngine;

// One row of the reward mailbox.
public class RewardObj : MonoBehaviour
{
	public int _rewardType;		// coupon reward type 0..4
	public int _rewardValue;
	public int _originIndex;	// server reward index, -1 = local welcome reward

	public void InitRewardObj(int order, int rewardType, int rewardValue, int originIndex, string text)
	{
		_rewardType = rewardType;
		_rewardValue = rewardValue;
		_originIndex = originIndex;
	}

	public void Done()
	{
	}
}
