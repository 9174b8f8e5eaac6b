/*
 * Lets the player set a nickname: SetButton shows the save button only while the name label has
 * text and the cancel button otherwise. Saving sends the label text to NetworkManager.NickChange
 * and closes the popup.
 */
using UnityEngine;
using System.Collections;
using Revolt3;

namespace UISystem
{
    public class uPopupNameSetting : SubUIBase
    {
        [SerializeField] GameObject objSaveBtn_;
        [SerializeField] GameObject objCancleBtn_;
        [SerializeField] UILabel labNameBox_;

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_NAMESETTING; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {

            SetButton();

            return base.OnOpen(_value);
        }

        public void SetButton()
        {
            if (labNameBox_.text.Length > 0)
            {
                objSaveBtn_.SetActive(true);
                objCancleBtn_.SetActive(false);
            }
            else
            {
                objSaveBtn_.SetActive(false);
                objCancleBtn_.SetActive(true);
            }
        }

        public void OnClick_Save()
        {
            // The popup closes right after this call; no result of the name change is handled
            // here.
            NetworkManager.Instance.NickChange(labNameBox_.text);

            OnBtnClose();
        }
}
}
