/*
 * Part buttons for body painting on the customize screen. Set(true) reads the current paint table
 * from uSetCustomize.Instance, shows one button per part that has a default color and slides the
 * panel in. Clicks go back through SelectPart to uSetCustomize.
 */
using UnityEngine;

namespace UISystem.Customize
{
    public class uSetParts : MonoBehaviour
    {
        [SerializeField]
        private TweenPosition twPos_;
        [SerializeField]
        private uSelectPart[] item_;


        /// <summary>
        /// Records whether the tween last played forward, so the same direction is never replayed.
        /// </summary>
        private bool twState_;
        private MyData.Data.RV3_CarBodyPaintTable paintTable_;


        void Awake()
        {
            // Each button is wired once in Awake with its own index.
            for (int i = 0; i < item_.Length; ++i) {
                item_[i].Set(i, SelectPart);
            }
        }


        public void Set(bool _active)
        {
            if (_active) {

                paintTable_ = uSetCustomize.Instance.paint_;
                int count = GetPartsCount();
                
                for (int i = 0; i < item_.Length; ++i) {
                    if (i >= count) {
                        item_[i].SetActive(false);
                    }
                    else {
                        item_[i].SetActive(true);
                    }

                    // Every button starts deselected; the caller highlights one through SetSelect.
                    item_[i].SetSelect(false);
                }

                OpenPartList();
            }
            else {
                ClosePartList();
            }
        }


        private void OpenPartList()
        {
            if (twState_) { return; }

            twPos_.PlayForward();
            twState_ = true;
        }


        private void ClosePartList()
        {
            if (twState_ == false) { return; }

            twPos_.PlayReverse();
            twState_ = false;
        }


        private int GetPartsCount()
        {
            int count = 0;

            // A color above -1 counts as a part, so BodyColor1 = 3, BodyColor2 = 7 and the rest at
            // -1 give 2.
            if (paintTable_.BodyColor1 > -1) { ++count; }
            if (paintTable_.BodyColor2 > -1) { ++count; }
            if (paintTable_.BodyColor3 > -1) { ++count; }
            if (paintTable_.BodyColor4 > -1) { ++count; }

            return count;
        }


        public void SelectPart(int _index)
        {
            uSetCustomize.Instance.SelectPart(_index);
        }


        public void SetSelect(int _index, bool _active)
        {
            item_[_index].SetSelect(_active);
        }
    }
}
