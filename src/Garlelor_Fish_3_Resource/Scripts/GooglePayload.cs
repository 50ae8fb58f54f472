/*
 * Plain serializable holders: one pairs a json string with its signature, the other carries a
 * single developerPayload string.
 */
using UnityEngine;
[System.Serializable]
public class GooglePayload
{

	public string json;
	public string signature;


	public GooglePayload()
	{
	}
}
[System.Serializable]
public class GooglePayloadJson
{
	public string developerPayload;


	public GooglePayloadJson()
	{
	}
}
