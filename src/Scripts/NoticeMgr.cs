/*
 * Queues notice strings and scrolls them one at a time across a banner. Play opens the banner with
 * a fade tween. PlayMsg takes the oldest notice, sizes the scroll tween to the label width and
 * starts it, and when the queue is empty it fades the banner back out. PlayMsg is public and is
 * not called inside this class, so each message step has to be started by a caller.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UISystem
{
    public class NoticeMgr : MonoBehaviour
    {

        [SerializeField]
        private GameObject obj_;

        [SerializeField]
        private TweenAlpha openNotice_;
        [SerializeField]
        private UILabel labNotice_;
        [SerializeField]
        private TweenPosition playMsg_;

        private List<string> noticeList_ = new List<string>();

        public static NoticeMgr Instance;


        public void SetNotice(string _notice)
        {
            // Null and empty strings are dropped and never reach the queue.
            if (_notice != null && _notice.Length > 0)
            {
                noticeList_.Add(_notice);
            }
        }

        public void Play()
        {
            // With nothing queued the banner stays closed.
            if (noticeList_.Count < 1)
            {
                return;
            }

            obj_.SetActive(true);

            openNotice_.ResetToBeginning();
            openNotice_.PlayForward();
        }

        public void Play(string _notice)
        {
            SetNotice(_notice);
            Play();
        }

        public void Reset()
        {
            obj_.SetActive(false);
            // Puts the label back at x 340, the right-hand start of the scroll.
            labNotice_.cachedTransform.localPosition = new Vector3(340, 0, 0);
            playMsg_.ResetToBeginning();
        }

        private void Off()
        {
            openNotice_.PlayReverse();
        }

        public void PlayMsg()
        {
            if (noticeList_.Count < 1)
            {
                Off();
                return;
            }

            // Oldest notice first: it is shown, then removed from the queue.
            labNotice_.text = noticeList_[0];
            noticeList_.RemoveAt(0);
            labNotice_.MakePixelPerfect();
            // Duration grows with width. A 450-pixel label gives 6 + 450/100 = 10 seconds with
            // integer division. The end point, -340 - 450 = -790, carries the whole text past the
            // left edge.
            int _timeFactor = 6 + labNotice_.width / 100;
            playMsg_.duration = _timeFactor;
            playMsg_.to = new Vector3(-340 - labNotice_.width, 0, 0);
            playMsg_.ResetToBeginning();
            playMsg_.PlayForward();
        }

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            Instance = null;
        }
    }
}
