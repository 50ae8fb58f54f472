using UnityEngine;

// The +gold / +reputation marker that flies up after a sale.
public class ResultObjMN : MonoBehaviour
{
	public void SetObj(int value)
	{
	}

	public void StartAnim()
	{
	}
}
