/*
 * Scrollable shop list that picks an item by price and scrolls it to the middle of the view:
 * SelectMorePrice chooses an entry of item_, marks it selected and calls CenterOn, which shifts
 * the clipped panel until that item sits at the panel's center.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.Shop
{
    public class uShopItemList : MonoBehaviour
    {
        #region Inspector
        [SerializeField]
        protected UIScrollView scrollView_;
        [SerializeField]
        protected UIGrid grid_;
        #endregion

        #region Variables
        protected uShopItem[] item_;
        #endregion

        #region Methods
        public virtual void Init()
        {
            scrollView_.GetComponent<UIPanel>().depth = GetComponentInParent<UIPanel>().depth + 1;
        }

        /// <summary>
        /// Needs item_ to hold at least one entry, since item_[0] seeds the minimum. Picks the last
        /// item priced from _morePrice up to just under twice it; failing that, the cheapest if
        /// even it costs more than _morePrice, else the most expensive. With _morePrice 100:
        /// [50,150,300] gives 150, [250,400] gives 250, [30,60] gives 60.
        /// </summary>
        public int SelectMorePrice(int _morePrice)
        {
            int index = -1;

            int _maxVal = 0;
            int _maxIndex = 0;

            int _minVal = item_[0].GetValue();
            int _minIndex = 0;
            

            for (int i = 0; i < item_.Length; i++)
            {
                int _val = item_[i].GetValue() - _morePrice;

                if (_minVal > item_[i].GetValue())
                {
                    _minVal = item_[i].GetValue();
                    _minIndex = i;
                }
                else if (item_[i].GetValue() > _maxVal)
                {
                    _maxVal = item_[i].GetValue();
                    _maxIndex = i;
                }

                if (_val >= 0 && _morePrice > _val)
                    index = i;
            }

            if(index > -1)
            {
                item_[index].SetSelect(true);
                CenterOn(item_[index].GetTransform());

                return item_[index].GetValue();
            }
            
            int _costIndex = 0;

            if (_minVal > _morePrice)
                _costIndex = _minIndex;
            else
                _costIndex = _maxIndex;

            item_[_costIndex].SetSelect(true);
            CenterOn(item_[_costIndex].GetTransform());

            return item_[_costIndex].GetValue();
        }

        protected void CenterOn(Transform target)
        {
            Transform _trans = scrollView_.panel.cachedTransform;

            Vector3[] _corners = scrollView_.panel.worldCorners;
            Vector3 _centerPos = (_corners[2] + _corners[0]) * 0.5f;

            Vector3 _bgPos = _trans.InverseTransformPoint(target.position);
            Vector3 _origin = _trans.InverseTransformPoint(_centerPos);
            Vector3 _offset = _bgPos - _origin;

            if (!scrollView_.canMoveHorizontally) _offset.x = 0f;
            if (!scrollView_.canMoveVertically) _offset.y = 0f;
            _offset.z = 0f;

            // Moving the panel by the negated offset brings the target to the center, and
            // clipOffset is set to the opposite of that position so the clipped area stays in
            // place on screen while its content moves.
            Vector3 _localPos = _trans.localPosition - _offset;

            _trans.localPosition = _localPos;
            scrollView_.panel.clipOffset = ((Vector2)_localPos) * -1;
            grid_.ConstrainWithinPanel();
        }

        #endregion
    }
}
