using UnityEngine;
using Revolt3.UI;

namespace Multi
{
    class uRank : MonoBehaviour
    {
        /// <summary>
        /// 배경
        /// </summary>
        public UISprite Sprite_BG;

        /// <summary>
        /// 현재 위치
        /// </summary>
        public UILabel Label_Pos;

        /// <summary>
        /// 닉네임
        /// </summary>
        public uUserName UserName;

        /// <summary>
        /// 포인트
        /// </summary>
        public UILabel Point;

        /// <summary>
        /// Hide
        /// </summary>
        public void Hide()
        {
            // This hides the whole row object, not just its labels.
            gameObject.SetActive(false);
        }

    }
}
