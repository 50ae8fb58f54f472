using UnityEngine;

// Formats gold amounts for the HUD.
public class UnitChangeMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._unitChangeMN = this;
	}

	// With thousands separators, as the other gold labels are written ({0:n0}).
	public string ChangeUnit(long value)
	{
		return string.Format("{0:n0}", value);
	}
}
