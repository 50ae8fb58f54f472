// Stand-in for the house-ad server (http://adserver.example/adlist/excuteGetADList.ctv): it lists no ads.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class AdServer : LocalServer
	{
		protected override string Answer(string method, string[] path, Dictionary<string, string> form)
		{
			if (string.Join("/", path) != "adlist/excuteGetADList.ctv")
			{
				throw new InvalidOperationException("no such endpoint");
			}
			return Json(new { data = new object[0] });
		}
	}
}
