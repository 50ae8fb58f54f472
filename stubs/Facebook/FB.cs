// Stand-in for the Facebook SDK for Unity (Facebook.Unity): a local signed-in user; answers are made locally, at once.
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { POST }
	public enum ShareDialogMode { AUTOMATIC }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult { }
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { }
	public interface IAppInviteResult : IResult { }

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	// every answer is a success holding a locally made JSON object
	class Result : ILoginResult, IGraphResult, IShareResult, IAppRequestResult, IAppInviteResult
	{
		public Result(Dictionary<string, object> dict)
		{
			ResultDictionary = dict;
			RawResult = Json.Serialize(dict);
		}

		public string Error { get { return null; } }
		public bool Cancelled { get { return false; } }
		public string RawResult { get; private set; }
		public IDictionary<string, object> ResultDictionary { get; private set; }
		public string PostId { get { return ResultDictionary.TryGetValue("post_id", out object id) ? (string)id : null; } }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; internal set; }
		public string UserId { get; internal set; }
		public IEnumerable<string> Permissions { get; internal set; }
	}

	public static class FB
	{
		const string LocalUserId = "local-user";
		static int _lastId;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		static string NewId(string kind)
		{
			return "local-" + kind + "-" + (++_lastId);
		}

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
		{
			// onHideUnity and authResponse are ignored here, so onHideUnity is never called,
			// unlike the SDK, which calls it when a Facebook view covers the game.
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp()
		{
			Console.WriteLine("[Facebook] ActivateApp");
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			// Every requested permission is granted and no dialog shows, whereas the SDK lets the
			// player cancel or decline permissions and reports that in the result.
			AccessToken.CurrentAccessToken = new AccessToken { TokenString = "local-token", UserId = LocalUserId, Permissions = new List<string>(permissions) };
			callback(new Result(new Dictionary<string, object> { { "user_id", LocalUserId }, { "access_token", "local-token" } }));
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		// a graph call (e.g. a photo upload) answers with a locally made id
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
		{
			Console.WriteLine("[Facebook] " + method + " " + query);
			callback(new Result(new Dictionary<string, object> { { "id", NewId("photo") } }));
		}

		public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
		{
			callback(new Result(new Dictionary<string, object> { { "post_id", NewId("post") } }));
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			callback(new Result(new Dictionary<string, object> { { "post_id", NewId("post") } }));
		}

		// the invited friends come back as one comma-separated "to" string
		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			// The recipients come back as the same two local ids whatever to holds, where the SDK
			// returns the friends actually chosen.
			callback(new Result(new Dictionary<string, object> { { "request", NewId("request") }, { "to", "local-friend-1,local-friend-2" } }));
		}

		public static class Mobile
		{
			public static ShareDialogMode ShareDialogMode { get; set; }

			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
			{
				callback(new Result(new Dictionary<string, object> { { "did_complete", true } }));
			}
		}
	}
}
