/*
 * Fills one entry of the VIP level picker with a looked-up title and passes the entry's level to
 * its child widget.
 */
using UnityEngine;

namespace UISystem.VIP
{
    public class uVipItem : MonoBehaviour
    {
        #region SERIALIZE

        [SerializeField]
        private UILabel labVipLv_;
        [SerializeField]
        private uVipSet vipSet_;

        #endregion SERIALIZE


        #region PUBLIC

        /// <summary>
        /// Position in the picker's item array. The picker reads it back when the centering
        /// component reports this entry.
        /// </summary>
        public int index_;
        public void Set(int _index, MyData.Data.RV3_VIPTable _table)
        {
            index_ = _index;
            labVipLv_.text = Revolt3.GameManager.GetString(_table.VIPGuideTitle);
            vipSet_.Set(_table.VIPLevel);
        }

        #endregion PUBLIC
    }
}
