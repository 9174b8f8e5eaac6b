/*
 * Plays the TweenColor list one at a time in a loop while isPlay_ is set, rescheduling Play with
 * Invoke after each start. With several tweens, each lasts 0.5 s and the next starts after 0.375
 * s, so they overlap. A single tween lasts 1 s and restarts every second. PathStop clears the
 * flag, which ends the loop at its next call, and resets all tweens.
 */
using UnityEngine;

namespace UISystem.ChapterSelect
{
    public class uPathItem : MonoBehaviour
    {
        [SerializeField] private TweenColor[] tween_ = null;

        int index_;
        float duration_;
        bool isPlay_;

        void Awake()
        {
            if (tween_.Length == 0)
                return;

            if (tween_.Length > 1)
            {
                for (int i = 0; i < tween_.Length; i++)
                {
                    tween_[i].duration = 0.5f;
                }

                duration_ = tween_[0].duration * 0.75f;
            }
            else
            {
                tween_[0].duration = 1.0f;
                duration_ = 1;
            }

            index_ = 0;
            Reset();
        }

        void Play()
        {
            if (tween_.Length == 0 || !isPlay_)
                return;

            // Wraps back to the first tween after the last.
            if (index_ >= tween_.Length)
            {
                index_ = 0;
            }

            if (!tween_[index_].enabled)
            {
                tween_[index_].enabled = true;
            }

            tween_[index_].ResetToBeginning();
            tween_[index_++].PlayForward();

            Invoke("Play", duration_);
        }

        void Reset()
        {
            for (int i = 0; i < tween_.Length; i++)
            {
                tween_[i].ResetToBeginning();
                tween_[i].enabled = false;
            }
        }

        public void PathPlay()
        {
            isPlay_ = true;
            Reset();
            Play();
        }

        public void PathStop()
        {
            isPlay_ = false;
            Reset();
        }
    }
}
