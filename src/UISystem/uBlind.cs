/*
 * Provides a single full-screen blind sprite that fades in and out, reached through the static
 * Instance set in Awake. Show_Coroutine reparents it under the screen-out panel and ramps alpha
 * from 0 to 1. Hide_Coroutine ramps alpha back to 0 and then deactivates it, while Hide switches
 * it off at once. Both coroutines return at once if the blind is already in the requested state.
 */
using Revolt3;
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uBlind : MonoBehaviour
    {
        #region Field
        static uBlind instance_ = null;
        public static uBlind Instance {
            get {
                return instance_;
            }
        }

        Transform trans_;
        [SerializeField]
        private UISprite img_;
        GameObject imgGo_;

        [SerializeField]
        float defaultFadeTime_ = 0.1f;
        #endregion

        #region MonoBehaviour Methods
        void Awake()
        {
            instance_ = this;
            if (img_ != null) {
                imgGo_ = img_.gameObject;
            }
            trans_ = transform;
        }

		#endregion

		public IEnumerator Show_Coroutine(float fTime = 0f) {
            if (imgGo_.activeSelf) {
                yield break;
            }

            float fFadeTime = defaultFadeTime_;
            // A time of zero means use defaultFadeTime_; e.g. Show_Coroutine() fades over 0.1 s by
            // default, and Show_Coroutine(1f) over one second.
            if (false == fTime.Equals(0f)) {
                fFadeTime = fTime;
            }
            trans_.parent = UIManager.Instance.GetScreenOutPanel();
            img_.alpha = 0;
            imgGo_.SetActive(true);
            
            // Real time since startup is used, so the fade advances independently of
            // Time.timeScale.
            float startTime = Time.realtimeSinceStartup;
            float progressTime = 0;
            do
            {
                // Progress is clamped, so the final frame sets alpha to exactly 1 and ends the
                // loop.
                progressTime = Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / fFadeTime);
                img_.alpha = Mathf.Lerp(0, 1, progressTime);
                yield return null;
            } while (progressTime < 1f);
        }

		public IEnumerator Hide_Coroutine(float fTime = 0f)
		{
            if (!imgGo_.activeSelf) {
                yield break;
            }

            float fFadeTime = defaultFadeTime_;
            if (false == fTime.Equals(0f)) {
                fFadeTime = fTime;
            }
            img_.alpha = 1f;

            float startTime = Time.realtimeSinceStartup;
            float progressTime = 0;

            do {
                progressTime = (Time.realtimeSinceStartup - startTime) / fFadeTime;
                img_.alpha = Mathf.Lerp(1, 0, progressTime);
                yield return null;
            } while (progressTime < 1f);

            imgGo_.SetActive(false);
        }

        public void Hide() {
            if (imgGo_ != null) {
                imgGo_.SetActive(false);
            }
        }
    }
}
