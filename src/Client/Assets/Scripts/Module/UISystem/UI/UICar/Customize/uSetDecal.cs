/*
 * Decal slot list of the customize screen. SetDecalList shows one button per decal in the selected
 * car's group and highlights the saved slot. Each button calls SelectDecal, which moves the
 * highlight, toggles the buy button and forwards the choice to uSetCustomize.Instance.
 */
using UnityEngine;

namespace UISystem.Customize
{
    public class uSetDecal : MonoBehaviour
    {
        [SerializeField]
        private Btn_NGUIEvent btn_;
        [SerializeField]
        private uSelectDecal[] item_;

        /// <summary>
        /// Index into item_ of the highlighted button, starting at the saved decalSlot.
        /// </summary>
        private int selectIndex_;


        /// <summary>
        /// 데칼 리스트 초기화
        /// </summary>
        public void SetDecalList()
        {
            Revolt3.Car.CarTableData table = Revolt3.GameManager.Instance.UserData.SelectedCarTableData;

            // 셋팅하려는 차량의 데칼
            selectIndex_ = table.decalSlot;
            
            for (int i = 0; i < item_.Length; ++i) {
                
                // 슬롯 초과시 비활성
                if (i >= table.DecalGroupTable.Count) {
                    item_[i].SetActive(false);
                    continue;
                }

                item_[i].SetActive(true);
                item_[i].Set(i, SelectDecal);
                item_[i].SetSelect(i == table.decalSlot);                
            }

            // 적용 버튼 닫기
            btn_.BtnActive(false);   
        }


        public void SelectDecal(int _index)
        {
            item_[selectIndex_].SetSelect(false);
            selectIndex_ = _index;
            item_[selectIndex_].SetSelect(true);

            // The buy button appears only when the car's decalBuyInfo entry is 0 and the item is
            // not marked owned.
            if (Revolt3.GameManager.Instance.UserData.SelectedCarTableData.decalBuyInfo[selectIndex_] == 0 &&
               item_[selectIndex_].owned_ == false) {
                btn_.BtnActive(true);
            }
            else {
                btn_.BtnActive(false);
            }

            uSetCustomize.Instance.SelectDecal(selectIndex_);
        }


        public bool GetDecalBuyInfo(int _selectPart)
        {
            // The argument is used as a decal slot index into item_.
            return item_[_selectPart].owned_;
        }
    }
}
