/*
 * Represents one choice in the control-scheme menu. Set receives a scheme type, instantiates that
 * scheme's preview prefab under a center transform, and fills a bold type name, an optional
 * Default or Flipped tag, and the accelerate, brake and steering descriptions. It also records
 * whether the scheme accelerates automatically. Select switches the bar and check mark between
 * selected and normal, and a click reports the stored type back to the parent menu given to Set,
 * so Set must run before OnClick_Item. On destroy, the component drops its widget references.
 */
using UnityEngine;
using Revolt3;
using static Revolt3.User.Data;
using static Revolt3.User.ControlInfo;
using STR = Revolt3.Constants.STR;
using ResourcePath = Revolt3.Constants.ResourcePath;

namespace UISystem.Option
{
    /// <summary>
    /// 조작 메뉴 아이템.
    /// 조작 방법에 따른 정보.
    /// </summary>
    public class uControlItem : MonoBehaviour
    {
        /// <summary>
        /// 현재 조작 종류(조작 방식 설정시 다른값 사용할 수 있으니 주의해야함)
        /// </summary>
        [SerializeField]
        private TYPE type_ = TYPE.ButtonA;

        [SerializeField]
        private Btn_NGUIEvent_ScrollView btn_;

        [SerializeField]
        private GameObject objBarSelect_;
        [SerializeField]
        private GameObject objBarNormal_;
        [SerializeField]
        private GameObject objCheck_;
        [SerializeField]
        private uBoldLabel blabType_;
        [SerializeField]
        private UILabel labOption_;
        [SerializeField]
        private Transform center_;
        [SerializeField]
        private UILabel labAccValue_;
        [SerializeField]
        private UILabel labBrakeValue_;
        [SerializeField]
        private UILabel labHandleValue_;
        
        /// <summary>
        /// 부모 오브젝트
        /// </summary>
        private uControlMenu parent_;
        /// <summary>
        /// Cached by Set so callers can reach this item's transform directly.
        /// </summary>
        public Transform transform_;

        /// <summary>
        /// 현재 조작방식의 엑셀 홀딩 상태값(편의상...)
        /// </summary>
        public bool autoAccHold_ { get; private set; }

        /// <summary>
        /// Selected shows the highlighted bar and the check mark; unselected shows the normal bar
        /// and hides the check, so exactly one bar is active either way.
        /// </summary>
        public void Select(bool _select)
        {
            if(_select)
            {
                objBarSelect_.SetActive(true);
                objBarNormal_.SetActive(false);
                objCheck_.SetActive(true);
            }
            else
            {
                objBarSelect_.SetActive(false);
                objBarNormal_.SetActive(true);
                objCheck_.SetActive(false);
            }
        }

        public void Set(TYPE _type, UIScrollView _scrollView, uControlMenu _parent)
        {
            // type_ is overwritten here, so its serialized default only matters before Set runs;
            // the scroll view goes to the button, and the parent is kept for OnClick_Item.
            type_ = _type;
            btn_.ScrollView = _scrollView;
            parent_ = _parent;
            transform_ = transform;

            // The option tag and the check start hidden; only ButtonA and the three flipped types
            // turn the tag back on below.
            labOption_.cachedGameObject.SetActive(false);
            objCheck_.SetActive(false);
            // 옵션
            GameObject go = ResourceManager.Instance.LoadRes(Values.MakeString(ResourcePath.OptionControl, type_.ToString())) as GameObject;
            Transform trans = GameObject.Instantiate(go).transform;
            // Assigning parent keeps the world transform, so local position and scale are reset
            // right after, placing the preview at the center with unit scale.
            trans.parent = center_;
            trans.localPosition = Values.vector3Zero_;
            trans.localScale = Values.vector3One_;

            // The schemes whose acceleration text is AccAuto (ButtonA, ButtonD, TiltB and Sliding)
            // are the ones that set autoAccHold_ to true, and every other listed type sets it to
            // false; a type that none of the branches match keeps the earlier texts and flag.
            if (type_ == TYPE.ButtonA)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.ButtonA));
                labOption_.text = GameManager.GetString(STR.Option_Default);
                labOption_.cachedGameObject.SetActive(true);
                labAccValue_.text = GameManager.GetString(STR.AccAuto);
                labBrakeValue_.text = GameManager.GetString(STR.BreakBoth);
                labHandleValue_.text = GameManager.GetString(STR.HandlingBoth);

                autoAccHold_ = true;
            }
            else if (type_ == TYPE.ButtonB)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.ButtonB));
                labAccValue_.text = GameManager.GetString(STR.AccRight);
                labBrakeValue_.text = GameManager.GetString(STR.BreakRight);
                labHandleValue_.text = GameManager.GetString(STR.HandlingLeft);

                autoAccHold_ = false;
            }
            else if (type_ == TYPE.ButtonB_Flip)
            {
                // Each flipped type mirrors its base type's sides: ButtonB's right accelerate,
                // right brake and left steering become left, left and right.
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.ButtonB));
                labOption_.text = GameManager.GetString(STR.Option_Flipped);
                labOption_.cachedGameObject.SetActive(true);
                labAccValue_.text = GameManager.GetString(STR.AccLeft);
                labBrakeValue_.text = GameManager.GetString(STR.BreakLeft);
                labHandleValue_.text = GameManager.GetString(STR.HandlingRight);

                autoAccHold_ = false;
            }
            else if (type_ == TYPE.ButtonC)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.ButtonC));
                labAccValue_.text = GameManager.GetString(STR.AccBoth);
                labBrakeValue_.text = GameManager.GetString(STR.BreakBoth);
                labHandleValue_.text = GameManager.GetString(STR.HandlingPanelAll);

                autoAccHold_ = false;
            }
            else if (type_ == TYPE.ButtonD)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.ButtonD));
                labAccValue_.text = GameManager.GetString(STR.AccAuto);
                labBrakeValue_.text = GameManager.GetString(STR.BreakBoth);
                labHandleValue_.text = GameManager.GetString(STR.HandlingPanelAll);

                autoAccHold_ = true;
            }
            else if (type_ == TYPE.TiltA)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.TiltA));
                labAccValue_.text = GameManager.GetString(STR.AccRight);
                labBrakeValue_.text = GameManager.GetString(STR.BreakLeft);
                labHandleValue_.text = GameManager.GetString(STR.HandlingTilt);

                autoAccHold_ = false;
            }
            else if (type_ == TYPE.TiltA_Flip)
            {
                // TiltA_Flip swaps TiltA's right accelerate and left brake to left and right; tilt
                // steering is unchanged.
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.TiltA));
                labOption_.text = GameManager.GetString(STR.Option_Flipped);
                labOption_.cachedGameObject.SetActive(true);
                labAccValue_.text = GameManager.GetString(STR.AccLeft);
                labBrakeValue_.text = GameManager.GetString(STR.BreakRight);
                labHandleValue_.text = GameManager.GetString(STR.HandlingTilt);

                autoAccHold_ = false;
            }
            else if (type_ == TYPE.TiltB)
            {
                blabType_.Set(uBoldLabel.eBoldPos.End, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.TiltB));
                labAccValue_.text = GameManager.GetString(STR.AccAuto);
                labBrakeValue_.text = GameManager.GetString(STR.BreakBoth);
                labHandleValue_.text = GameManager.GetString(STR.HandlingTilt);

                autoAccHold_ = true;
            }
            else if (type_ == TYPE.Wheel)
            {
                // Wheel and Sliding put the bold part at the front of the type label; every other
                // scheme puts it at the end.
                blabType_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.Wheel));
                labAccValue_.text = GameManager.GetString(STR.AccRight);
                labBrakeValue_.text = GameManager.GetString(STR.BreakRight);
                labHandleValue_.text = GameManager.GetString(STR.HandlingWheelSliding);

                autoAccHold_ = false;
            }
            else if (type_ == TYPE.Wheel_Flip)
            {
                blabType_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.Wheel));
                labOption_.text = GameManager.GetString(STR.Option_Flipped);
                labOption_.cachedGameObject.SetActive(true);
                labAccValue_.text = GameManager.GetString(STR.AccLeft);
                labBrakeValue_.text = GameManager.GetString(STR.BreakLeft);
                labHandleValue_.text = GameManager.GetString(STR.HandlingWheelSliding);

                autoAccHold_ = false;
            }
            else if (type_ == TYPE.Sliding)
            {
                blabType_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.Sliding));
                labAccValue_.text = GameManager.GetString(STR.AccAuto);
                labBrakeValue_.text = GameManager.GetString(STR.BreakBoth);
                labHandleValue_.text = GameManager.GetString(STR.HandlingCarSliding);

                autoAccHold_ = true;
            }


            // option 표시 유무와 관계없이 Default 표시를 해야하므로
            // 옵션 가로위치를 늘려준다
            Vector3 temp = labOption_.cachedTransform.localPosition;
            // This runs after the branch, so endPosX_ is read once the label's text has been set;
            // the tag sits 8 past the label's end, so an end of 120 puts it at 128.
            temp.x = blabType_.endPosX_ + 8;
            labOption_.cachedTransform.localPosition = temp;
        }

        public void OnClick_Item()
        {
            // Reports this item's type to the parent menu; parent_ is only set by Set.
            parent_.SelectType(type_);
        }

        public void Release()
        {
            // Drops this component's references to its widgets; transform_ and parent_ are not
            // cleared here.
            btn_ = null;
            objBarSelect_ = null;
            objBarNormal_ = null;
            objCheck_ = null;
            blabType_ = null;
            labOption_ = null;
            center_ = null;
            labAccValue_ = null;
            labBrakeValue_ = null;
            labHandleValue_ = null;
        }

        void OnDestroy()
        {
            // Release runs when the object is destroyed, so the references are gone after
            // teardown.
            Release();
        }
    }
}
