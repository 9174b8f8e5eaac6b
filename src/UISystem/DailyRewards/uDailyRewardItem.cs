/*
 * Shows one day's attendance reward: a coin, gem, item or car piece icon with its amount, an
 * optional VIP badge, and a received or today marker. Init stores the reward type, item index,
 * amount and VIP level, then calls SetState. SetState rebuilds the whole cell from those fields
 * each time, so it can be called again later just to change the marker. Piece items show the icon
 * of the car body reached through the joint table, and their count goes into a separate widget.
 * The grade stars appear only for non-piece items, and only when openStar_ is set beforehand.
 */
using UnityEngine;

namespace UISystem.DailyRewards
{
    public class uDailyRewardItem : MonoBehaviour
    {
        /// <summary>
        /// ON shows the received marker, SELECT shows the select marker after a delay, and OFF
        /// shows neither.
        /// </summary>
        public enum eSTATE
        {
            ON,
            OFF,
            SELECT,
        }

        [SerializeField] UISprite iconVip_;
        [SerializeField] UILabel labVip_;
        [SerializeField] UISprite iconReward_;
        [SerializeField] MyUITexture iconPiece_;
        [SerializeField] UISprite countBg_;
        [SerializeField] UILabel labRewardCount_;
        [SerializeField] uWidgetWithLabel wwlPieceCount_;
        [SerializeField] GameObject objComplete_;
        [SerializeField] GameObject objSelect_;
        [SerializeField] uClassStar star_;
        /// <summary>
        /// Read inside SetState, so it must be set before Init or SetState to take effect.
        /// </summary>
        public bool openStar_ = false;
        MyData.Data.eAttendanceRewardType itemType_;
        /// <summary>
        /// Item table id, used only when the reward type is neither Coin nor Gem.
        /// </summary>
        int Index_ = 0;
        int value_ = 0;
        int VIPLevel_ = 0;

        public void Init(eSTATE _stateType, MyData.Data.eAttendanceRewardType _itemType, int _Index, int _value, int _VIPLevel)
        {
            itemType_ = _itemType;
            Index_ = _Index;
            value_ = _value;
            VIPLevel_ = _VIPLevel;

            SetState(_stateType);
        }

        public void SetState(eSTATE _stateType)
        {
            // Hidden first, so the star shows only on the non-piece branch with openStar_ set.
            star_.gameObject.SetActive(false);
            if (itemType_ == MyData.Data.eAttendanceRewardType.Coin) // 아이템 타입이 코인일 때
            {
                SetRewardIcon("icon-coin");
                SetRewardCount(false);
            }
            else if (itemType_ == MyData.Data.eAttendanceRewardType.Gem) // 아이템 타입이 젬일 때
            {
                SetRewardIcon("icon-jem");
                SetRewardCount(false);
            }
            else // 아이템 타입이 기타일 때
            {
                // Any type other than Coin or Gem is treated as an item and looked up by Index_.
                MyData.Data.RV3_ItemTable itemData = MyData.Data.DataManager.GetRV3_ItemTable(Index_);

                if (itemData.MaterialType != MyData.Data.eMaterialType.Piece) // 피스가 아닐 때
                {
                    SetRewardIcon(itemData.MaterialIcon);
                    SetRewardCount(true);
                    if(openStar_)
                    {
                        star_.gameObject.SetActive(true);
                        star_.Set(itemData.MaterialGrade);
                    }
                }
                else
                {
                    SetRewardPiece(itemData.CarConnect);
                    SetPieceCount();
                }
            }

            // A VIP level of 0 hides the badge. Otherwise the off or on sprite and text are picked
            // by comparing the user's Vip_level with VIPLevel_. For example, user level 2 against
            // a requirement of 3 shows the off variant.
            if (VIPLevel_ == 0)
            {
                iconVip_.cachedGameObject.SetActive(false);
            }
            else
            {
                iconVip_.cachedGameObject.SetActive(true);

                if (Revolt3.GameManager.Instance.UserData.Vip_level < VIPLevel_)
                {
                    iconVip_.spriteName = "icon_vip-x2_off";
                    labVip_.text = string.Format(Revolt3.GameManager.GetString(Revolt3.Constants.STR.DisibleDailyRewardVipValue), Values.MakeString(VIPLevel_.ToString(), " "));
                }
                else
                {
                    iconVip_.spriteName = "icon_vip-x2";
                    labVip_.text = string.Format(Revolt3.GameManager.GetString(Revolt3.Constants.STR.EnableDailyRewardVipValue), Values.MakeString(VIPLevel_.ToString(), " "));
                }
            }

            // Both markers are cleared first, so a repeated SetState does not leave the previous
            // marker showing.
            objComplete_.SetActive(false);
            objSelect_.SetActive(false);

            if (_stateType == eSTATE.ON)
            {
                objComplete_.SetActive(true);
            }
            else if (_stateType == eSTATE.SELECT)
            {
                // Invoke calls SelectTodayItem by name after 1.5 seconds, so renaming that method
                // would silently stop the marker from appearing.
                Invoke("SelectTodayItem", 1.5f);
            }
        }

        void SelectTodayItem()
        {
            objSelect_.SetActive(true);
        }

        void SetRewardIcon(string _spriteName)
        {
            iconPiece_.cachedGameObject.SetActive(false);
            iconReward_.cachedGameObject.SetActive(true);

            iconReward_.spriteName = _spriteName;
        }

        /// <summary>
        /// Follows the joint id to its joint row, then to the body row through BodyID. The body
        /// icon is loaded into the texture, and the count background is tinted by indexing
        /// CarGradeBgColor with CarGrade.
        /// </summary>
        void SetRewardPiece(int _jointID)
        {
            iconPiece_.cachedGameObject.SetActive(true);
            iconReward_.cachedGameObject.SetActive(false);

            MyData.Data.RV3_CarJointTable jointData = MyData.Data.DataManager.GetRV3_CarJointTable(_jointID);
            MyData.Data.RV3_CarBodyTable bodyData = MyData.Data.DataManager.GetRV3_CarBodyTable(jointData.BodyID);

            Revolt3.BundleMgr.Ins.LoadCarIcon(iconPiece_, bodyData.CarBodyIcon, null, false);
            countBg_.color = Values.CarGradeBgColor[bodyData.CarGrade];
        }

        /// <summary>
        /// "N0" adds group separators and no decimals, so 12000 shows as "12,000" in an English
        /// culture. Items get an "X " prefix, while coins and gems show the bare amount.
        /// </summary>
        void SetRewardCount(bool _isCount)
        {
            labRewardCount_.cachedGameObject.SetActive(true);
            wwlPieceCount_.SetActive(false);

            if (_isCount)
                labRewardCount_.text = Values.MakeString( "X " , value_.ToString("N0"));
            else
                labRewardCount_.text = value_.ToString("N0");
        }

        /// <summary>
        /// Piece counts go into the separate widget, always with the "X " prefix.
        /// </summary>
        void SetPieceCount()
        {
            labRewardCount_.cachedGameObject.SetActive(false);
            wwlPieceCount_.SetActive(true);

            wwlPieceCount_.text_ = Values.MakeString( "X " , value_.ToString("N0"));
        }
    }
}
