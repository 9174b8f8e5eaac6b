/*
 * Averages timeScale / deltaTime per frame over about one second of scaled time, writes the result
 * to label_ with one decimal, picks red below 10, yellow below 30 and green otherwise, then waits
 * half a second.
 */
using UnityEngine;
using System.Collections;

public class Fps : MonoBehaviour
{
	private float accum_ = 0.0f;				// @@ 축적
	private int frames_ = 0;					// @@ 프레임
	private float progressTime_ = 0.0f;			// @@ 진행 시간
	private WaitForSeconds interval_ = new WaitForSeconds(0.5f);				// @@ 간격
	
	private Color red_ = Color.red;
	private Color yellow_ = Color.yellow;
	private Color green_ = Color.green;
	private Color curColor_ = Color.white;

	[SerializeField] private UILabel label_ = null;									// @@ 라벨

	void OnEnable()
	{
	}

	private IEnumerator UpdateFps_Coroutine()
	{
		float fps = 0.0f;
		
		while(true)
		{
			while(progressTime_ < 1.0f)
			{
				progressTime_ += Time.deltaTime;
				accum_ += Time.timeScale / Time.deltaTime;
				++frames_;
				
				yield return null;
			}

			// For example, 60 frames of 1/60 s at timeScale 1 give 3600 / 60 = 60.0.
			fps = accum_ / frames_;

			if(fps < 10.0f)
			{
				curColor_ = red_;
			}
			else if(fps < 30.0f)
			{
				curColor_ = yellow_;
			}
			else
			{
				curColor_ = green_;
			}

			progressTime_ = 0.0f;
			accum_ = 0.0f;
			frames_ = 0;
			label_.text = fps.ToString("0.0");
			
			yield return interval_;
		}
	}
}
