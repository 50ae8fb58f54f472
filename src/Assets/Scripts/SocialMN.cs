using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// Cloud save: sends the save to the cloud and reads it back for GameData to confirm.
public class SocialMN : MonoBehaviour
{
	public UILabel _cloudSaveInfoLabel;

	void Awake()
	{
		GameData.Instance._socialMN = this;
	}

	// Sends the current save to the cloud (the option button, then every 50th save).
	public void GoogleCloudSave()
	{
		GameData.PlayerData pd = GameData.Instance._playerData;
		pd._cloudSaveUse = true;
		pd._cloudSaveMsg = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		MemoryStream ms = new MemoryStream();
		new BinaryFormatter().Serialize(ms, pd);
		Servers.Cloud.Save(ms.ToArray(), pd._cloudSaveMsg);
		CloudSaveInfo();
	}

	// The option popup's cloud row: when the last cloud save was made.
	public void CloudSaveInfo()
	{
		_cloudSaveInfoLabel.text = GameData.Instance._playerData._cloudSaveMsg;
	}

	// Reads the cloud save and hands it to GameData, which asks to confirm loading it.
	public void CloudLoad()
	{
		GameData.Instance._saveFileDataLog = Servers.Cloud.Description;	// the cloud save's date
		GameData.Instance.ConfirmCloudData(Servers.Cloud.Load());
	}
}
