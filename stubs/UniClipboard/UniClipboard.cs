// Stand-in for the UniClipboard plugin (the device clipboard): the text is kept in memory.
public static class UniClipboard
{
	static string _text = "";

	public static void SetText(string text)
	{
		_text = text;
	}

	public static string GetText()
	{
		return _text;
	}
}
