using UnityEngine;

// Packages on sale.
public class PackageMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._packageMN = this;
	}
}
