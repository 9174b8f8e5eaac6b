/*
 * Loading dots that repeat a five-second cycle: all dots hide, then one more appears each second.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uLoadingDot : MonoBehaviour
    {
        [SerializeField]
        private UILabel loadMsg_;
        [SerializeField]
        private GameObject[] dots_ = new GameObject[4];

        void Start()
        {
            // The loop starts once here and runs until OnDestroy stops it.
            StartCoroutine(CorDotLoop());
        }

        void OnDestroy()
        {
            StopAllCoroutines();
        }

        IEnumerator CorDotLoop()
        {
            while (true)
            {
                for (int i = 0; i < dots_.Length; ++i)
                {
                    dots_[i].SetActive(false);
                }

                yield return new WaitForSeconds(1f);
                // The fixed indices 0 to 3 need at least four entries in dots_. Extra entries are
                // only hidden.
                dots_[0].SetActive(true);
                yield return new WaitForSeconds(1f);
                dots_[1].SetActive(true);
                yield return new WaitForSeconds(1f);
                dots_[2].SetActive(true);
                yield return new WaitForSeconds(1f);
                dots_[3].SetActive(true);
                yield return new WaitForSeconds(1f);
            }
        }
    }
}
