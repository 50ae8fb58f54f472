using UnityEngine;

// An interview candidate.
public class StaffGotChaObj : MonoBehaviour
{
	public int index;
	public bool purchased;

	public void InitStaffGotchaObj(int index, int grade, int designType, bool purchased, int order)
	{
		this.index = index;
		this.purchased = purchased;
	}
}
