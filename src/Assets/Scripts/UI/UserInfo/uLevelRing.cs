/*
 * Shows a user level as a two-digit label and a ring filled by current experience over that
 * level's NextEXP. It caches the level table row between calls.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.UserInfo
{
    public class uLevelRing : MonoBehaviour
    {
        [SerializeField]
        private UISprite levelRing_;
        [SerializeField]
        private UILabel labLevel_;

        private RV3_UserLevelUpTable levelTable_;

        public void Set(int _level, int _nowExp)
        {

            // The table lookup runs again only when there is no cached row or the level has
            // changed.
            if (levelTable_ == null || levelTable_.Level != _level)
            {
                levelTable_ = DataManager.GetRV3_UserLevelUpTable(_level);
            }

            if (levelTable_ == null)
            {
                return;
            }

            int _maxExp = levelTable_.NextEXP;

            // Zero or negative experience gives an empty ring. Otherwise InverseLerp clamps, so 50
            // of 100 fills 0.5 and 150 of 100 fills 1.
            if (_nowExp < 1)
            {
                levelRing_.fillAmount = 0;
            }
            else
            {
                levelRing_.fillAmount = Mathf.InverseLerp(0f, _maxExp, _nowExp);
            }
            // Pads to two digits, so level 7 shows as 07.
            labLevel_.text = _level.ToString("00");           
        }

        /// <summary>
        /// Reads the level and experience from the current user data.
        /// </summary>
        public void Set()
        {
            int _nowExp = GameManager.Instance.UserData.Exp;
            Set(GameManager.Instance.UserData.Level, _nowExp);
        }

    }
}
