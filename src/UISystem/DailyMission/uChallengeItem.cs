/*
 * Displays one mission row, either a daily mission or an event challenge. SetDailyItem or
 * SetEventItem looks up the table row for the mission id and fills in the title, the message, the
 * progress slider and its percent label, the type badge and the reward icon, then applies the
 * reward state through SetState. SetState sets the completion marker and the claim button.
 * OnClick_Success sends a claim for the stored id and mission type. When the reply carries the
 * same id, the row switches to Completion and calls callback_Success_ so the owning menu can
 * recount. GetMissionClear tells the menus whether the row can still be claimed.
 */
using UnityEngine;

namespace UISystem.DailyMission
{
    public class uChallengeItem : MonoBehaviour
    {
        [SerializeField] UILabel labType_;
        [SerializeField] UILabel labTitle_;
        [SerializeField] UILabel labMsg_;
        [SerializeField] UISlider slider_;
        [SerializeField] UILabel labSliderValue_;
        [SerializeField] GameObject objCompletion_;
        [SerializeField] Btn_NGUIEvent_ScrollView btnSuccess_;
        [SerializeField] UISprite iconReward_;
        [SerializeField] UILabel labRewardCount_;
        [SerializeField] UILabel labMsgMonthly_;

        /// <summary>
        /// Assigned by the owning menu, and invoked only after a claim reply for this row's id,
        /// once the state has already become Completion.
        /// </summary>
        public DelegateDefault callback_Success_;
        int eventIndex_;
        /// <summary>
        /// Last state passed to SetState; GetMissionClear reads it.
        /// </summary>
        Revolt3.User.Data.MissionInfo.eCompleteType completeType_;
        /// <summary>
        /// Set by SetDailyItem or SetEventItem, then cast to int and sent with the claim request.
        /// </summary>
        Revolt3.User.Data.MissionInfo.eType missionType_;

        /// <summary>
        /// Mission id taken from the MissionInfo. It is sent with the claim and compared against
        /// the id the reply returns.
        /// </summary>
        int myID_;
        public void OnClick_Success()
        {
            Revolt3.NetworkManager.Instance.MissionSuccess(myID_, (int)missionType_, (int _id) =>
            {
                // A reply for any other id leaves this row unchanged.
                if (_id == myID_)
                {
                    SetState(Revolt3.User.Data.MissionInfo.eCompleteType.Completion);

                    if (callback_Success_ != null)
                        callback_Success_();
                }
            });
        }

        /// <summary>
        /// Badge for daily rows: Monthly gets the "E" label and one tint, and every other challenge
        /// type gets "D" and another tint.
        /// </summary>
        void SetEventType(MyData.Data.eChallangeType _type)
        {
            if (_type == MyData.Data.eChallangeType.Monthly)
            {
                labType_.text = "E";
                labType_.color = new Color32(14, 232, 235, 255);
            }
            else
            {
                labType_.text = "D";
                labType_.color = new Color32(171, 234, 2, 255);
            }
        }

        /// <summary>
        /// Event rows show the mission id itself as the badge text, in a fixed grey.
        /// </summary>
        void SetEventType(int _index)
        {
            labType_.text = _index.ToString();

            labType_.color = new Color32(173, 173, 173, 255);
        }

        /// <summary>
        /// Must run before OnClick_Success, because the click uses the id and mission type stored
        /// here.
        /// </summary>
        public void SetDailyItem(Revolt3.User.Data.MissionInfo _info)
        {
            missionType_ = Revolt3.User.Data.MissionInfo.eType.DAILYMISSION;
            myID_ = _info.id_;

            MyData.Data.RV3_DailyChallangeTable missionData = MyData.Data.DataManager.GetRV3_DailyChallangeTable(_info.id_);
            labTitle_.text = Revolt3.GameManager.GetString(missionData.DCTitle);

            // Non-monthly text is formatted with the current quantity as {0} and the target count
            // as {1}. Monthly text gets only the first reward count, so 3 becomes "3 ".
            if (missionData.DCType != MyData.Data.eChallangeType.Monthly)
            {
                labMsg_.text = string.Format(Revolt3.GameManager.GetString(missionData.DCText), _info.qty_, missionData.DCCount);
            }
            else
            {
                labMsg_.text = string.Format(Revolt3.GameManager.GetString(missionData.DCText), missionData.RewardCount1.ToString("0 "));
            }

            slider_.value = _info.progress_;

            // "{0:0%}" multiplies by 100 and rounds, so a slider value of 0.456 shows "46%".
            labSliderValue_.text = string.Format("{0:0%}", slider_.value);

            SetState(_info.reward_);
            SetEventType(missionData.DCType);

            // Item rewards take their icon from the item table through RewardItemID1, and other
            // reward types use a per-type icon name.
            if (missionData.RewardType1 == MyData.Data.eRewardType.Item) // 아이템 아이콘 셋
            {
                SetRewardIcon(missionData.RewardItemID1, missionData.RewardCount1);
            }
            else // 리워드 타입 아이콘 셋
            {
                SetRewardIcon(missionData.RewardType1, missionData.RewardCount1);
            }
        }
        /// <summary>
        /// Same fill as SetDailyItem for an event challenge, except that the message always gets
        /// quantity and target, and the badge shows the id.
        /// </summary>
        public void SetEventItem(Revolt3.User.Data.MissionInfo _info)
        {
            missionType_ = Revolt3.User.Data.MissionInfo.eType.CHALLENGE;
            myID_ = _info.id_;

            MyData.Data.RV3_EventChallangeTable missionData = MyData.Data.DataManager.GetRV3_EventChallangeTable(_info.id_);
            labTitle_.text = Revolt3.GameManager.GetString(missionData.ECTitle);
            labMsg_.text = string.Format(Revolt3.GameManager.GetString(missionData.ECText), _info.qty_, missionData.ECCount);
            slider_.value = _info.progress_;
            labSliderValue_.text = string.Format("{0:0%}", slider_.value);

            SetState(_info.reward_);



            SetEventType(myID_);

            if (missionData.RewardType1 == MyData.Data.eRewardType.Item) // 아이템 아이콘 셋
            {
                SetRewardIcon(missionData.RewardItemID1, missionData.RewardCount1);
            }
            else // 리워드 타입 아이콘 셋
            {
                SetRewardIcon(missionData.RewardType1, missionData.RewardCount1);
            }

        }

        /// <summary>
        /// True only in the Success state, meaning the claim button is on; both menus count these
        /// rows and move them to Completion after a claim-all.
        /// </summary>
        public bool GetMissionClear()
        {
            if (completeType_ == Revolt3.User.Data.MissionInfo.eCompleteType.Success)
                return true;
            return false;
        }

        /// <summary>
        /// Completion shows the marker with the button off. Success hides the marker with the
        /// button on. Any other value hides the marker and turns the button off.
        /// </summary>
        public void SetState(Revolt3.User.Data.MissionInfo.eCompleteType _type)
        {
            completeType_ = _type;

            if (completeType_ == Revolt3.User.Data.MissionInfo.eCompleteType.Completion)
            {
                objCompletion_.SetActive(true);
                btnSuccess_.Disable();
            }
            else if (completeType_ == Revolt3.User.Data.MissionInfo.eCompleteType.Success)
            {
                objCompletion_.SetActive(false);
                btnSuccess_.Enable();
            }
            else
            {
                objCompletion_.SetActive(false);
                btnSuccess_.Disable();
            }
        }

        void SetRewardIcon(MyData.Data.eRewardType _type, int _count)
        {
            // The count label is set before the icon, so it stays filled even when the item lookup
            // below fails.
            labRewardCount_.text = Values.MakeString("X ", _count.ToString());

            iconReward_.spriteName = Revolt3.Constants.GetRewardIconName(_type);
        }

        void SetRewardIcon(int _itemId, int _count)
        {
            labRewardCount_.text = Values.MakeString("X ", _count.ToString());

            var item = MyData.Data.DataManager.GetRV3_ItemTable(_itemId);

            // An unknown item id clears the sprite but keeps the count.
            if (item == null)
            {
                iconReward_.spriteName = string.Empty;
                return;
            }

            // Every piece-type item shares one generic sprite instead of its own icon.
            if (item.MaterialType == MyData.Data.eMaterialType.Piece)
                iconReward_.spriteName = "icon_piece";
            else
                iconReward_.spriteName = item.MaterialIcon;
        }
    }
}
