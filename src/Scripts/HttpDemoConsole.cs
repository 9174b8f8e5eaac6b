using System.Collections.Generic;

/// <summary>The load-test players NetworkManager's dummy path (ReqLogin, ReqUserInfo, MuiltJoin) logs in, by id.</summary>
public static class HttpDemoConsole
{
	public class DummyUser
	{
		public ulong uuid;
		public string acesstoken;
		public StateObject peer;
		public bool move;
	}

	public static Dictionary<string, DummyUser> mDicDummys = new Dictionary<string, DummyUser>();
}
