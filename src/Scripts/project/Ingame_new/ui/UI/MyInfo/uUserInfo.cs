/*
 * Fills the profile panel from the current user data (photo, level ring, VIP badge and level,
 * country and player ID) and handles the VIP and logout buttons.
 */
using UnityEngine;
using Revolt3;
using Revolt3.UI;
using MyData.Data;
using static Revolt3.User.Data;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 사용자 정보
    /// </summary>
    public class uUserInfo : MonoBehaviour
    {
        [SerializeField]
        private UISystem.UserInfo.uUserPhoto userPhoto_;
        [SerializeField]
        private UILabel labUID_;
        [SerializeField]
        private uLevel levelRing_;
        [SerializeField]
        private uVipSet vipSet_;
        [SerializeField]
        private UILabel labVipLevel_;
        [SerializeField]
        private UISystem.UserInfo.uCountry countryInfo_;
        
        void Start()
        {
            Set();
        }

        public void Set()
        {
            // The photo arrives through a callback, so it may appear after the rest of the panel
            // has been filled.
            GameManager.Instance.UserData.GetTex_Pic((Texture2D _tex_Pic) =>
            {
                userPhoto_.Set(_tex_Pic);
            });

            levelRing_.Set(GameManager.Instance.UserData.Level, GameManager.Instance.UserData.Exp);

            vipSet_.Set(GameManager.Instance.UserData.Vip_level);

            labVipLevel_.text = string.Format(Revolt3.Constants.STR.LevelMsg, GameManager.Instance.UserData.Vip_level);

            countryInfo_.Set(GameManager.Instance.UserData.Country);


            // The ID line is the PlayerID string, a space, then MyID.
            labUID_.text = Values.MakeString(Revolt3.Constants.STR.PlayerID, " ", GameManager.Instance.UserData.MyID);
        }

        public void OnClick_Vip()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_VIP);
        }

        public void OnClick_Logout()
        {
            // The flag is written before UserLogout runs, so it is already stored when logout
            // begins.
            PlayerPrefs.SetInt("Logout", 1);
            GameManager.Instance.UserLogout();
        }
    }
}
