// Stand-in for the Google Play Games saved-game cloud: one save kept in memory for the process.
namespace Servers
{
	public static class Cloud
	{
		static byte[] _data;

		public static void Save(byte[] data)
		{
			_data = data;
			System.Console.WriteLine("[Cloud] saved " + data.Length + " bytes");
		}

		// the save, or an empty array when there is none
		public static byte[] Load()
		{
			return _data ?? new byte[0];
		}
	}
}
