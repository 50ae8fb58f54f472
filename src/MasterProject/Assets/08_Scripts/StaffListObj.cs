using UnityEngine;

// An entry of the staff list and dictionary.
public class StaffListObj : MonoBehaviour
{
	public int index;
	public int grade;
	public int designType;
	public int workingType;
	public int skillType;
	public int totalStatus;
	public bool purchased;
	public bool firstGetDia;
	public string staffName;
	public Texture _characterTexture;
	public GameObject _selectIcon;
	public GameObject _reopenStaffSelect;

	// Redraws the entry.
	public void InitStaffInfo()
	{
	}

	// Selects the entry and shows its details.
	public void ShowCharacterInfo()
	{
	}
}
