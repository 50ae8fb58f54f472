// Stand-in for the Become SDK: the scripts only import its namespace (billing goes through the billing server stand-in).
namespace BecomeSDK
{
	// keeps the namespace present for `using BecomeSDK;`
	static class Marker
	{
	}
}
