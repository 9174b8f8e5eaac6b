/*
 * Pops up a body-type filter panel for the car list. Opening it scales the panel in with the
 * current choice highlighted. Picking a type stores it in the static selectType_, updates the
 * label, scales the panel out and then calls CarSort_ so the listener can re-sort. Because
 * selectType_ is static, the choice carries over between instances, and SetType() replays it
 * without user input.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Cargo
{
    public class uSelectSortType : MonoBehaviour
    {
        [SerializeField] private UIPanel panelType_ = null;
        [SerializeField] private TweenScale twScale_ = null;
        [SerializeField] private Btn_NGUIEvent[] btn_ = null;
        [SerializeField] private UILabel labSelectType_ = null;

        public DelegateDefault CarSort_;

        public static eBodyType selectType_ = eBodyType.None;

        void Start()
        {
            // Three above the parent panel's depth, so the popup draws over the panel it sits in.
            panelType_.depth = GetComponentInParent<UIPanel>().depth + 3;
        }

        public void OnClick_Select()
        {
            // The highlighted button is the one whose array index equals the enum's integer value,
            // so btn_ must be ordered like eBodyType.
            SetButton((int)selectType_);
            panelType_.cachedGameObject.SetActive(true);
            // Cleared before opening so that a hide callback left from the last close cannot fire
            // when the open tween ends.
            twScale_.onFinished.Clear();
            twScale_.PlayForward();
        }

        public void OnClick_All()
        {
            SetType(eBodyType.None);
        }

        public void OnClick_OnRoad()
        {
            SetType(eBodyType.Onroad);
        }

        public void OnClick_Monster()
        {
            SetType(eBodyType.Monster);
        }

        public void OnClick_Buggy()
        {
            SetType(eBodyType.Buggy);
        }

        private void TweenFinished()
        {
            twScale_.onFinished.Clear();
            panelType_.cachedGameObject.SetActive(false);
        }

        private void SetType(eBodyType _type)
        {
            selectType_ = _type;

            if (_type == eBodyType.None)
            {
                labSelectType_.text = "ALL";
            }
            else if (_type == eBodyType.Buggy)
            {
                labSelectType_.text = "BUGGY";
            }
            else if (_type == eBodyType.Monster)
            {
                labSelectType_.text = "MONSTER";
            }
            else if (_type == eBodyType.Onroad)
            {
                labSelectType_.text = "ONROAD";
            }

            // The panel is hidden in TweenFinished, only after the reverse tween completes.
            twScale_.SetOnFinished(TweenFinished);
            twScale_.PlayReverse();

            if (CarSort_ != null)
            {
                CarSort_();
            }
        }

        public void SetType()
        {
            SetType(selectType_);
        }

        private void SetButton(int _index)
        {
            for (int i = 0; i < btn_.Length; i++)
            {
                if (i == _index)
                {
                    btn_[i].SetCurColor(Values.menuBgOnColor_);
                }
                else
                {
                    btn_[i].SetCurColor(Values.menuBgOffColor_);
                }
            }
        }
    }
}
