// Stand-in for the Google Play Games saved-game cloud: one save and its description kept in memory for the process.
namespace Servers
{
	public static class Cloud
	{
		static byte[] _data;

		// the save's description (the game writes its date there)
		public static string Description { get; private set; }

		public static void Save(byte[] data, string description)
		{
			_data = data;
			Description = description;
			System.Console.WriteLine("[Cloud] saved " + data.Length + " bytes");
		}

		// the save, or an empty array when there is none
		public static byte[] Load()
		{
			return _data ?? new byte[0];
		}
	}
}
