/*
 * A wait box that shows a localized "checking" text on open and, after 30 seconds, replaces it
 * with a localized delay text. Both texts come from built-in three-entry arrays indexed by a
 * private language enum. Disabling the object stops the timer. A box closed before 30 seconds
 * therefore never shows the delay text, and each reopen starts a fresh wait.
 */
using System.Collections;
using Revolt3;
using UnityEngine;

namespace UISystem
{
    public class uMsgBox_Wait : SubUIBase
    {
        private const float MAX_DELAY_CHECK_TIME = 30.0f;

        [SerializeField] private UILabel labMsg_;

        /// <summary>
        /// The enum values double as array indices (EN 0, KR 1, CN 2), so each text array must keep
        /// that order.
        /// </summary>
        private enum eLANGUAGE_KIND
        {
            EN = 0,
            KR,
            CN,
        }

        private string[] m_CheckText = new string[] { "Checking Available Update Data", "업데이트 파일 유무를 검사 중입니다.", "Checking Available Update Data" };
        private string[] m_DelayText = new string[] { "Not connected to the current server.", "네트워크가 불안하여 서버응답이 지연되고 있습니다.", "Not connected to the current server." };

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_WAIT;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            string strCheckText = m_CheckText[(int)eLANGUAGE_KIND.EN];
            // Both Chinese variants use the CN entry and Korean uses KR. Every other system
            // language falls back to EN.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.ChineseSimplified: strCheckText = m_CheckText[(int)eLANGUAGE_KIND.CN]; break;
                case SystemLanguage.ChineseTraditional: strCheckText = m_CheckText[(int)eLANGUAGE_KIND.CN]; break;
                case SystemLanguage.Korean: strCheckText = m_CheckText[(int)eLANGUAGE_KIND.KR]; break;
                default: strCheckText = m_CheckText[(int)eLANGUAGE_KIND.EN]; break;
            }

            SetTextField(strCheckText);

            StartCoroutine(UpdateCheckState());

            return base.OnOpen(_value);
        }

        private IEnumerator UpdateCheckState()
        {
            yield return new WaitForSeconds(MAX_DELAY_CHECK_TIME);

            string strText = m_DelayText[(int)eLANGUAGE_KIND.EN];
            switch (Application.systemLanguage)
            {
                case SystemLanguage.ChineseSimplified: strText = m_DelayText[(int)eLANGUAGE_KIND.CN]; break;
                case SystemLanguage.ChineseTraditional: strText = m_DelayText[(int)eLANGUAGE_KIND.CN]; break;
                case SystemLanguage.Korean: strText = m_DelayText[(int)eLANGUAGE_KIND.KR]; break;
                default: strText = m_DelayText[(int)eLANGUAGE_KIND.EN]; break;
            }

            SetTextField(strText);

            yield return null;
        }

        private void SetTextField(string strText)
        {
            // Skipping an unassigned label lets the timer coroutine finish without an exception.
            if (labMsg_ != null)
            {
                labMsg_.text = strText;
            }
        }

        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
