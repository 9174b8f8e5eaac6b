/*
 * One collapsible news entry. Set fills in fixed sample text and sizes a tweened divider line to
 * the body label. Each click on the item slides that line down to reveal the body and action
 * button, or back up to hide them. The line's transform and position also give the next entry in a
 * stacked list its anchor and start height.
 */
using UnityEngine;

namespace UISystem.Mail
{
    public class uNewsItem : MonoBehaviour
    {
        #region UI
        [SerializeField] UIWidget myWidget_;
        [SerializeField] UILabel labDate_;
        [SerializeField] UILabel labTitle_;
        [SerializeField] UILabel labValue_;
        [SerializeField] GameObject objBtnVideo_;
        [SerializeField] GameObject objBtnLink_;
        [SerializeField] Transform traArrow_;
        [SerializeField] TweenPosition twPosLine_;
        #endregion

        #region const & readonly
        enum eBtnState { None = 0, Video, Link, }
        #endregion

        #region vars
        /// <summary>
        /// Arrow rotations: z = 90 while collapsed, z = -90 once expanded.
        /// </summary>
        Vector3 vecDown_ = new Vector3(0f, 0f, 90f);
        Vector3 vecUp_ = new Vector3(0f, 0f, -90f);
        bool openState_ = false;

        eBtnState btnState_;
        #endregion

        #region methods
        public void Set()
        {
            labDate_.text = "02-01-2016";
            labTitle_.text = "Community Sportlights - New car : MEGA VOLT";
            labValue_.text = "Find out  how to play new update car : MEGA VOLT\n- High speed, Max ride RC-Car\nOhOh RC-CAR ohoh\nRevolt3 -_-)b";
            labValue_.MakePixelPerfect();

            // The line starts 7 units below the body label's origin and travels down by the
            // label's height. For example, label y = 20 and height 50 give a tween from y = 13 to
            // y = -37.
            Vector3 vecBegPos = twPosLine_.cachedTransform.localPosition;
            vecBegPos.y = labValue_.cachedTransform.localPosition.y - 7f;
            twPosLine_.from = vecBegPos;
            twPosLine_.cachedTransform.localPosition = vecBegPos;
            Vector3 vecEndPos = vecBegPos;
            vecEndPos.y -= labValue_.height;
            twPosLine_.to = vecEndPos;

            twPosLine_.ResetToBeginning();

            btnState_ = eBtnState.Link;
        }

        public void SetAnchor(Transform _anchor)
        {
            myWidget_.topAnchor.target = _anchor;
            // Puts the item's top edge one unit off the anchor target, which is the previous
            // item's divider line.
            myWidget_.topAnchor.absolute = -1;

            myWidget_.ResetAnchors();
            myWidget_.UpdateAnchors();
        }
        #endregion

        #region UI_Events
        /// <summary>
        /// Each onFinished list is cleared before a handler is added, so a handler from the
        /// opposite direction does not also fire. Closing hides the body and button at once, while
        /// opening shows them only when the tween ends. openState_ flips at click time, not when
        /// the tween finishes.
        /// </summary>
        public void OnClick_Item()
        {
            if (openState_ == false)
            {
                twPosLine_.onFinished.Clear();
                twPosLine_.SetOnFinished(OpenValue);
                twPosLine_.PlayForward();
            }
            else
            {
                labValue_.cachedGameObject.SetActive(false);
                SetActive_Btn(false);
                twPosLine_.onFinished.Clear();
                twPosLine_.SetOnFinished(CloseValue);
                twPosLine_.PlayReverse();
            }
            openState_ = !openState_;
        }

        public void OnClick_Video()
        {

        }

        public void OnClick_Link()
        {

        }

        public Transform GetNextAnchor()
        {
            return twPosLine_.cachedTransform;
        }

        /// <summary>
        /// Start height for the next item: 2 units below this item's line.
        /// </summary>
        public float GetNextPosY()
        {
            return twPosLine_.cachedTransform.localPosition.y - 2f;
        }

        void OpenValue()
        {
            traArrow_.localEulerAngles = vecUp_;
            labValue_.cachedGameObject.SetActive(true);
            SetActive_Btn(true);
        }

        void CloseValue()
        {
            traArrow_.localEulerAngles = vecDown_;
        }

        /// <summary>
        /// Only the button matching btnState_ is toggled; with None both stay hidden.
        /// </summary>
        void SetActive_Btn(bool _active)
        {
            if (btnState_ == eBtnState.Video)
                objBtnVideo_.SetActive(_active);
            else if (btnState_ == eBtnState.Link)
                objBtnLink_.SetActive(_active);
            else
            {
                objBtnVideo_.SetActive(false);
                objBtnLink_.SetActive(false);
            }
        }
        #endregion
    }
}
