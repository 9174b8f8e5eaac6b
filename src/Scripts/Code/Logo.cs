/*
 * Runs the splash sequence. Awake hides m_Dorsaren, and Start launches a coroutine that plays a
 * full-screen movie. On the next end of frame that coroutine shows m_Dorsaren, and three seconds
 * later it loads the "Main" scene.
 */
using System.Collections;
using UnityEngine;

public class uLogo : MonoBehaviour
{
	[SerializeField] GameObject m_Dorsaren;
	
	void Awake()
	{
		if (m_Dorsaren != null)
		{
			m_Dorsaren.SetActive(false);
		}
	}
	
	void Start()
	{
		StartCoroutine(ShowLogo());
	}

	IEnumerator ShowLogo()
	{
		ShowGooglePlay();
		yield return new WaitForEndOfFrame();

		ShowDorsaren();

		yield return new WaitForSeconds(3.0f);

		Application.LoadLevel("Main");
	}

	void ShowGooglePlay()
	{
		Handheld.PlayFullScreenMovie ("googleplay.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
	}

	void ShowDorsaren()
	{
		if (m_Dorsaren != null)
		{
			m_Dorsaren.SetActive(true);
		}
	}
}
