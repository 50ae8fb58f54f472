// Stand-in for the Facebook Graph API's photo read (https://graph.facebook.com/v2.7/{id}?fields=images): every photo exists.
using System;
using System.Collections.Generic;

namespace Servers
{
	public class FacebookGraph : LocalServer
	{
		protected override string Answer(string method, string[] path, Dictionary<string, string> form)
		{
			if (path.Length != 2 || path[0] != "v2.7")
			{
				throw new InvalidOperationException("no such endpoint");
			}
			// Any id answers, unlike Graph, which gives an error for an unknown id.
			return Json(new { id = path[1], images = new object[0] });
		}
	}
}
