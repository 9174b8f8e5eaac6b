using UnityEngine;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 닉네임 변경 버튼 (SU_POPUP_NAMESETTING 을 연다)
    /// </summary>
    public class uNameSettingBtn : MonoBehaviour
    {
        public void OnClick_NameSetting()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_NAMESETTING);
        }
    }
}
