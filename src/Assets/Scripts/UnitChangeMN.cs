using UnityEngine;

// Formats gold amounts for the HUD.
public class UnitChangeMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._unitChangeMN = this;
	}

	public string ChangeUnit(long value)
	{
		return value.ToString();
	}
}
