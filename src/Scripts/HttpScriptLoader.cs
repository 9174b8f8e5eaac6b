using UnityEngine;

/// <summary>
/// Hands out the request builder. The original built HttpBase from an encrypted assembly (AssemblyScript, GainedKey,
/// GainedIv, set by NetworkManager); here HttpBase is plain code and those settings go unused.
/// </summary>
public class HttpScriptLoader : MonoBehaviour
{
	public static HttpScriptLoader Instance { get; private set; }

	public TextAsset AssemblyScript;
	public string GainedKey;
	public string GainedIv;

	HttpBase http_;

	void Awake()
	{
		Instance = this;
	}

	public void Init()
	{
		http_ = new HttpBase();
	}

	public HttpBase GetHttp()
	{
		return http_;
	}
}
