using UnityEngine;

// Cloud save.
public class SocialMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._socialMN = this;
	}

	public void GoogleCloudSave()
	{
	}

	public void CloudSaveInfo()
	{
	}
}
