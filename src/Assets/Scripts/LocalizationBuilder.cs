using UnityEngine;

// Builds a sentence from a localized template: {0}, {1}, ... take the arguments; an escaped \n becomes a line break.
public class LocalizationBuilder : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._localizationBuilder = this;
	}

	public string SentenceBuild(string template, params string[] args)
	{
		string result = template.Replace("\\n", "\n");
		for (int i = 0; i < args.Length; i++)
		{
			result = result.Replace("{" + i + "}", args[i]);
		}
		return result;
	}
}
