// Stand-in for the Facebook SDK for Unity (Facebook.Unity): sign-in succeeds at once as this machine's player, the Graph API
// answers /me with a name and no picture and every friend list empty, nothing goes out, and a payment always comes back cancelled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}
	public interface ILoginResult : IResult { AccessToken AccessToken { get; } }
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { }
	public interface IPayResult : IResult { }

	class Result : ILoginResult, IGraphResult, IAppRequestResult, IPayResult
	{
		public string Error { get; private set; }
		public bool Cancelled { get; private set; }
		public string RawResult { get; private set; }
		public IDictionary<string, object> ResultDictionary { get; private set; }
		public AccessToken AccessToken { get; private set; }

		internal static Result Answer(Dictionary<string, object> _values, AccessToken _token = null)
		{
			return new Result { ResultDictionary = _values, RawResult = JsonSerializer.Serialize(_values), AccessToken = _token, Cancelled = _values.ContainsKey("cancelled") };
		}
		internal static Result Fail(string _error)
		{
			return new Result { Error = _error, ResultDictionary = new Dictionary<string, object>() };
		}
	}

	public class AccessToken
	{
		// A new start of the host is a new app process: no one is signed in yet.
		static AccessToken() { Host.Resetting += () => CurrentAccessToken = null; }

		public static AccessToken CurrentAccessToken { get; internal set; }
		public string TokenString { get; internal set; }
		public string UserId { get; internal set; }
		public IEnumerable<string> Permissions { get; internal set; }
	}

	public static class FB
	{
		static int s_NextId;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		// App-event logging: nothing goes out.
		public static void ActivateApp() { }

		public static void LogOut() { AccessToken.CurrentAccessToken = null; }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) { LogIn(permissions, callback); }
		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) { LogIn(permissions, callback); }

		static void LogIn(IEnumerable<string> _permissions, FacebookDelegate<ILoginResult> _callback)
		{
			IEnumerable<string> granted = (AccessToken.CurrentAccessToken?.Permissions ?? Enumerable.Empty<string>()).Union(_permissions ?? Enumerable.Empty<string>()).ToList();
			AccessToken token = AccessToken.CurrentAccessToken = new AccessToken { TokenString = Guid.NewGuid().ToString("N"), UserId = SystemInfo.deviceUniqueIdentifier, Permissions = granted };
			_callback?.Invoke(Result.Answer(new Dictionary<string, object> { { "access_token", token.TokenString }, { "user_id", token.UserId }, { "granted_permissions", string.Join(",", granted) } }, token));
		}

		// The Graph API as this machine knows it: the signed-in user, no friends, a photo upload kept nowhere.
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, WWWForm formData = null)
		{
			AccessToken token = AccessToken.CurrentAccessToken;
			string path = query.Split('?')[0].TrimEnd('/');
			Result result;
			if (token == null) result = Result.Fail("An active access token must be used to query information about the current user.");
			else if (path == "/me" && method == HttpMethod.GET)
				result = Result.Answer(new Dictionary<string, object> { { "id", token.UserId }, { "name", "Player" }, { "picture", new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "url", "" } } } } } });
			else if ((path == "/me/friends" || path == "/me/invitable_friends") && method == HttpMethod.GET)
				result = Result.Answer(new Dictionary<string, object> { { "data", new object[0] } });
			else if (path == "/me/photos" && method == HttpMethod.POST)
				result = Result.Answer(new Dictionary<string, object> { { "id", (++s_NextId).ToString() } });
			else result = Result.Fail("Unsupported request: " + method + " " + query);
			callback?.Invoke(result);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			callback?.Invoke(Result.Answer(new Dictionary<string, object> { { "request", (++s_NextId).ToString() }, { "to", (to ?? Enumerable.Empty<string>()).ToArray() } }));
		}

		public static class Canvas
		{
			public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null, string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
			{
				callback?.Invoke(Result.Answer(new Dictionary<string, object> { { "cancelled", true } }));
			}
		}
	}
}
