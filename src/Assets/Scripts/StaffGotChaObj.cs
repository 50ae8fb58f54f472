using UnityEngine;
using System.Collections.Generic;

// An interview candidate.
public class StaffGotChaObj : MonoBehaviour
{
	public int index;
	public bool purchased;
	public SpriteAnim _photo;
	public List<GameObject> _gradeIcon = new List<GameObject>();	// by grade - 1
	public GameObject _alreadyIcon;									// shown when the staff is owned already
	public float _space;											// distance between candidates

	public void InitStaffGotchaObj(int index, int grade, int designType, bool purchased, int order)
	{
		this.index = index;
		this.purchased = purchased;
		_photo._texture = GameData.Instance._staffMN._characterTexture[designType];
		_photo.InitTexture();
		_photo.InitAnimation(4);
		// Grades start at 1, icon lists at 0.
		GameData.Instance._uiMN.ListOrder(_gradeIcon, grade - 1);
		_alreadyIcon.SetActive(purchased);
		TweenPosition walk = GetComponent<TweenPosition>();	// walks in to its place
		// Candidates line up from x = -210; with _space 140, orders 0, 1 and 2 land at -210, -70
		// and 70.
		walk.to = new Vector3(-210f + order * _space, 0f, 0f);
		// Rewound first, so the walk-in plays from its start even on a reused tween.
		walk.ResetToBeginning();
		walk.PlayForward();
	}

	// The tap: this candidate is picked; the hire button shows.
	void OnClick()
	{
		GameData.Instance._staffGotChaObj = this;
		GameData.Instance._staffMN._hireBtn.SetActive(true);
		GameData.Instance._staffMN.SelectStaffDictionaryFromIndex(index);
	}
}
