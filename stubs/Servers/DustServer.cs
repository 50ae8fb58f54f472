// Stand-in for the fine-dust monitor (http://dust-monitor.example/mdmonitor/return.php): a reading per region code 0..13 from DustData.json.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class DustServer : LocalServer
	{
		readonly string _readings = Beside("DustData.json");

		protected override string Answer(string method, string[] path, Dictionary<string, string> form)
		{
			if (string.Join("/", path) != "mdmonitor/return.php")
			{
				throw new InvalidOperationException("no such endpoint");
			}
			return _readings;
		}
	}
}
