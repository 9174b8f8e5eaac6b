/*
 * Shows the player's progress toward a given VIP level. A level below the player's shows the
 * completed text with a full bar, and a level above shows the not-reached text with an empty bar.
 * Only the player's own level shows numeric experience, unless that level is the maximum.
 */
using UnityEngine;

namespace UISystem.VIP
{
    public class uVipExp : MonoBehaviour
    {
        #region SERIALIZE

        [SerializeField]
        private UILabel labVipExp_;
        [SerializeField]
        private UISlider sliderExp_;

        #endregion SERIALIZE


        #region PUBLIC

        public void Set(MyData.Data.RV3_VIPTable _nowTable)
        {
            //초기 세팅(지나간 VIP, 최고vip는 작동 안함)
            if (Revolt3.GameManager.Instance == null) return;

            int nowLv = Revolt3.GameManager.Instance.UserData.MyInfo.vip_level;
            int nowExp = Revolt3.GameManager.Instance.UserData.MyInfo.vip_exp;

            //이번VIP보다 낮음-지나감
            if (nowLv > _nowTable.VIPLevel)
            {
                labVipExp_.text = Revolt3.Constants.STR.VIPMsg_Ok;
                sliderExp_.value = 1.0f;
                return;
            }

            //이번VIP보다 높음-못함
            if (nowLv < _nowTable.VIPLevel)
            {
                labVipExp_.text = Revolt3.Constants.STR.VIPMsg_Fail;
                sliderExp_.value = 0.0f;
                return;
            }

            //최고 vip
            if(nowLv == Revolt3.Constants.GlobalWeight_INT.VipMaxLevel)
            {
                labVipExp_.text = Revolt3.Constants.STR.VIPMsg_MaxLv;
                sliderExp_.value = 1.0f;
                return;
            }

            //이번vip레벨 -exp 세팅
            labVipExp_.text = Values.MakeString(new string[] { nowExp.ToString(), " / ", _nowTable.VIPNextExp.ToString() });
            sliderExp_.value = Mathf.InverseLerp(0, _nowTable.VIPNextExp, nowExp);
        }

        #endregion PUBLIC
    }
}
