/*
 * Shows the player's level and fills a bar with experience divided by that level's NextEXP, which
 * is read from the level-up table only when the level changes.
 */
using UnityEngine;

using Revolt3;

using UISystem;

namespace Revolt3.UI
{
    public class uLevel : MonoBehaviour
    {
        public UITexture Tex_Level;
        public UILabel Label_Level;

        /// <summary>
        /// Starts at -1 so that the first Set always loads NextEXP.
        /// </summary>
        private int Level_ = -1;
        private float Exp_;
        private int NextEXP_;

        public void SetActive(bool _IsActive)
        {
            gameObject.SetActive(_IsActive);
        }

        public void Set(int _Level, float _Exp)
        {
            if (Level_ != _Level)
            {
                Level_ = _Level;

                var _Data = MyData.Data.DataManager.GetRV3_UserLevelUpTable(_Level);
                NextEXP_ = _Data.NextEXP;
            }

            Exp_ = _Exp;

            Label_Level.text = _Level.ToString("0");
            // Float division: 150 experience against a NextEXP of 600 fills the bar to 0.25.
            if (Tex_Level != null) Tex_Level.fillAmount = _Exp / NextEXP_;
        }
    }
}
