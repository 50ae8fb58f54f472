using UnityEngine;

// The +gold / +reputation marker that flies up after a sale; when it starts, the value is credited.
public class ResultObjMN : MonoBehaviour
{
	public int _resultType;		// 0 gold, 1 reputation
	public UILabel _label;
	public int _value;
	bool started;

	public void SetObj(int value)
	{
		_value = value;
		_label.text = "+" + value;
	}

	public void StartAnim()
	{
		if (started)
		{
			return;
		}
		started = true;
		if (_resultType == 0)
		{
			GameData.Instance._gm.GoldGet(_value, true);
		}
		else
		{
			GameData.Instance._famouesMN.CalculatePlayerFameous(_value);
		}
	}
}
