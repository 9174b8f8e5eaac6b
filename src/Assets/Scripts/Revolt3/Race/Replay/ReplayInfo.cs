/*
 * Per-race replay metadata: whether the recorded car retired and on which fixed step it did.
 */
using UnityEngine;

namespace Revolt3.Replay
{
    [System.Serializable]
    public class ReplayInfo
    {
        public bool IsRetire_;
        public ushort RetireCount_;

        public ReplayInfo()
        {
            Reset();
        }

        public void Reset()
        {
            IsRetire_ = false;
            RetireCount_ = 0;
        }
    }
}
