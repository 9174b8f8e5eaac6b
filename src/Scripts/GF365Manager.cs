/*
 * Bridges to an Android Java class through static calls. Instance creates the manager lazily as a
 * child of the scene object named "Singleton". Awake binds the Java class, logs through it and
 * asks it for an event token. SetEvtToken stores a token passed in as a string, CallLandingPage
 * forwards to the Java side, and AndroidLog and CallFromNative write received strings to the Unity
 * log.
 */
using UnityEngine;

public class GF365Manager : MonoBehaviour {
	static GF365Manager mInstance;
	
	AndroidJavaObject	mCurActivity;
	AndroidJavaClass 	mPluginJavaClass;
	string				mEvtToken;

	public static GF365Manager Instance()
	{
		if(mInstance == null)
		{
			// Requires an active object named Singleton in the scene; without one, goParentObj is
			// null and reading its transform throws.
			GameObject goParentObj = GameObject.Find ("Singleton");
			mInstance = new GameObject("GF365Manager").AddComponent<GF365Manager>();
			mInstance.transform.parent	= goParentObj.transform;
		}
		
		return mInstance;
	}
	
	void Awake()
	{
		// mPluginJavaClass is assigned only here, so RequestEvtToken and CallLandingPage depend on
		// Awake having run first.
		mPluginJavaClass = new AndroidJavaClass("com.dorsaren.revolt3.gf365Activity");
		
		mPluginJavaClass.CallStatic("LogUnity", "<<<<< GF365Manager::Start() >>>>>");
		
		RequestEvtToken();
	}

	public void RequestEvtToken()
	{
		mPluginJavaClass.CallStatic("GetEvtToken");
	}

	public void SetEvtToken( string evtToken )
	{
		mEvtToken = evtToken;
		Debug.Log ("GF365Manager::SetEvtToken");
	}
	
	public void RequestAuthorizeEvtToken(string evtToken)
	{		
	}

	public void ResultAuthorizeEvtToken(string evtAuthToken, string evtEndTime)
	{
	}
	
	private void ReportUserScore()
	{
	}
	
	private void ReportUserPayment()
	{
	}
	
	public void CallLandingPage()
	{
		mPluginJavaClass.CallStatic("CallLandingPage");
	}

	public void AndroidLog(string aLog){
		Debug.Log (aLog);
	}

	public void CallFromNative(string strLog)
	{
		Debug.Log( strLog );
	}
}
