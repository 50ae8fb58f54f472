using UnityEngine;

// Staff draws.
public class GotChaMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._gotchaMN = this;
	}

	// Gives a random staff member of grade.
	public void GetStaff_Index(int grade)
	{
	}
}
