// Stand-in for a hosts file: the GAME_HOSTS value pointing the host names the scripts hard-code at the local servers.
namespace Servers
{
	public static class Hosts
	{
		// "dust-monitor.example=127.0.0.1:p,billing.example=127.0.0.1:p,graph.facebook.com=127.0.0.1:p"
		public static string For(DustServer dust, Billing billing, FacebookGraph graph)
		{
			return "dust-monitor.example=" + dust.Address + ",billing.example=" + billing.Address + ",graph.facebook.com=" + graph.Address;
		}
	}
}
