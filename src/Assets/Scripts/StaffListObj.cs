using UnityEngine;
using System.Collections.Generic;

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
	public UILabel _nameLabel;							// name
	public UILabel _statusLabel;						// total status
	public List<GameObject> _gradeIcon = new List<GameObject>();	// by grade - 1
	public List<GameObject> _skillIcon = new List<GameObject>();	// by skill type
	public List<GameObject> _workingIcon = new List<GameObject>();	// 0 idle, 1 oven, 2 manager; hidden while not owned
	public SpriteAnim _photo;

	// Redraws the entry from the save.
	public void InitStaffInfo()
	{
		GameData.StaffSaveData save = GameData.Instance._playerData._staffDataList[index];
		purchased = save.purchased;
		workingType = save.workingType;
		// Truncated toward zero: a status of 63.9 shows as 63.
		totalStatus = (int)GameData.Instance._staffMN.CalculateTotalStatus(save.sense, save.exp, save.crush, save.fatigue);
		if (purchased)
		{
			// Without a purchase, the texture keeps whatever it held before.
			_characterTexture = GameData.Instance._staffMN._characterTexture[designType];
		}
		_photo._texture = _characterTexture;
		_photo.InitTexture();
		// Animation 1 for owned staff, 6 for staff not owned.
		_photo.InitAnimation(purchased ? 1 : 6);
		_nameLabel.text = staffName;
		_statusLabel.text = totalStatus.ToString();
		UIMN uiMN = GameData.Instance._uiMN;
		uiMN.ListOrder(_gradeIcon, grade - 1);
		uiMN.ListOrder(_skillIcon, skillType);
		uiMN.ListOrder(_workingIcon, purchased ? workingType : 100);
	}

	// Selects the entry and shows its details (the tap on the entry).
	public void ShowCharacterInfo()
	{
		// The selection is set before ShowCharacter fills in the details for this index.
		GameData.Instance._staffListObj = this;
		_selectIcon.SetActive(true);
		GameData.Instance._staffMN.ShowCharacter(index);
	}

	void OnClick()
	{
		ShowCharacterInfo();
	}
}
