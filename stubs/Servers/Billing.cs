// Stand-in for the billing server (https://billing.example/) and the store's payment: every purchase is unpaid unless a test pays.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Servers
{
	public class Billing : LocalServer
	{
		// receipts of the paid purchases
		public static readonly List<string> Issued = new List<string>();

		static bool _payNext;

		readonly JsonNode _products = JsonNode.Parse(Beside("ServerData.json"))["products"];

		// Test-only: the next purchase is paid and its receipt recorded in Issued.
		public static void PayForTest()
		{
			lock (Issued)
			{
				_payNext = true;
			}
		}

		// The store's payment for a product: null when unpaid, else the receipt issued.
		public static string Purchase(string productId)
		{
			lock (Issued)
			{
				if (!_payNext)
				{
					return null;
				}
				_payNext = false;
				string receipt = Json(new { orderId = "ORDER." + (Issued.Count + 1), productId = productId, purchaseToken = "token." + (Issued.Count + 1) });
				Issued.Add(receipt);
				return receipt;
			}
		}

		public static bool IsIssued(string receipt)
		{
			lock (Issued)
			{
				return receipt != null && Issued.Contains(receipt);
			}
		}

		// POST ProductList: packageName; POST PurchaseVerification (or v3/PurchaseVerification): json, code, user_id, udid, serverType, os
		protected override string Answer(string method, string[] path, Dictionary<string, string> form)
		{
			if (path[path.Length - 1] == "ProductList")
			{
				return Json(new { Item = new[] { new { msgcode = "10000", productlist = _products } } });
			}
			if (path[path.Length - 1] != "PurchaseVerification")
			{
				throw new System.InvalidOperationException("no such endpoint");
			}
			string json;
			form.TryGetValue("json", out json);
			return Json(new { Item = new[] { new { msgcode = IsIssued(json) ? "10000" : "20000" } } });
		}
	}
}
