/*
 * Singleton loading overlay. Show plays its BGM once, then fades behind uBlind to move under the
 * screen-out panel and reveal the image. Hide fades behind uBlind to hide it again, and SetGauge
 * passes a rate to the bar.
 */
using Revolt3;
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uLoading : MonoBehaviour
    {
        #region Field
        static uLoading instance_ = null;
        public static uLoading Instance {
            get {
                return instance_;
            }
        }

        Transform trans_;
        [SerializeField]
        private UITexture img_;
        GameObject imgGo_;
        [SerializeField]
        private uLoadingBar bar_;//로딩바
        [SerializeField]
        AudioClip acBGM;

        bool isLoading_ = false;
        #endregion

        #region MonoBehaviour Methods
        void Awake()
        {
            // The last uLoading to run Awake becomes Instance; until one has run, Instance is
            // null.
            instance_ = this;

            if (img_ != null) {
                imgGo_ = img_.gameObject;
            }
            trans_ = transform;
        }

		#endregion

		public bool GetIsLoading() {
            return isLoading_;
        }

		public void Show() {

            if (null != acBGM) {
                SoundMgr.Instance.SetBgm(acBGM);
                acBGM = null;
                SoundMgr.Instance.PlayBgm();
            }


            // Started by name, so StopCoroutine with the same string can stop it.
            StartCoroutine("Show_Coroutine");
        }
        public IEnumerator Show_Coroutine() {
            // Set before any wait, so GetIsLoading is true throughout; Hide_Coroutine clears it
            // only after its own fade-out finishes.
            isLoading_ = true;

            if (bar_ != null) {
                bar_.Init(eLoadingBarType.LOAD);
                bar_.SetPercent(0.01f);
            }

            yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0f));

            trans_.parent = UIManager.Instance.GetScreenOutPanel();
            // Requires img_ to be assigned, since imgGo_ is set only from it in Awake.
            imgGo_.SetActive(true);

            yield return StartCoroutine(uBlind.Instance.Hide_Coroutine(0f));
            yield return null;
        }

        public void Hide() {
            StartCoroutine(Hide_Coroutine());        
        }

        public IEnumerator Hide_Coroutine() {
            yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0f));

            imgGo_.SetActive(false);
            
            yield return StartCoroutine(uBlind.Instance.Hide_Coroutine(0f));
            isLoading_ = false;
            yield return null;
        }

        public void SetGauge(float _rate) {
            bar_.SetPercent(_rate);
        }

    }
}
