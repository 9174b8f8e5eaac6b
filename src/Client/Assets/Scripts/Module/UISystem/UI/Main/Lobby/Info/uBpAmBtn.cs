/*
 * Button handler that opens the SU_POPUP_SHOP_BPAM popup with no argument.
 */
using UnityEngine;


namespace UISystem.Lobby
{
    public class uBpAmBtn : MonoBehaviour
    {
        public void OnClick_Btn()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_BPAM, null);
        }
    }
}
