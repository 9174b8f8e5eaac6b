/*
 * Shows the monthly package card. It fills its reward slots from the end of the daily-challenge
 * tables and shows the store price for the monthly product at the given index. It enables the buy
 * button only when the user's monthly date is not later than today. Clicking buy opens the
 * confirmation box, whose accept callback shows the loading screen and buys through IABMgr. The
 * purchase callback logs analytics and calls Set again to refresh the button.
 */
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;
using System;
using UnityEngine;

namespace UISystem.Shop
{
    public class uSpecialItem : MonoBehaviour
    {
        #region Inspector

        [SerializeField]
        Btn_NGUIEvent btnBuy_;
        [SerializeField]
        UILabel labPrice_;

        [SerializeField]
        uMonthlyItem[] item_;

        #endregion

        int index_;
        
        #region Methods
        public void Set(int _index)
        {
            index_ = _index;


            var monthlys = MyData.Data.DataManager.GetRV3_DailyChallangeTables();

            // Slots take the last item_.Length tables; with 10 tables and 3 slots they get entries
            // 7, 8 and 9. Fewer tables than slots gives a negative start index and an exception.
            int index = monthlys.Length - item_.Length;

            for (int i = 0; i < item_.Length; i++)
            {
                item_[i].Set(monthlys[index++]);
            }

            // 월정 구매 여부에 따라 구매 버튼 활성화 처리
            var NowLocalTime = DateClass.Now;

            // Drops the time of day, so the comparison is against today's midnight.
            NowLocalTime = new DateTime(NowLocalTime.Year, NowLocalTime.Month, NowLocalTime.Day);

            labPrice_.text = IABMgr.Instance.GetItemPrice(GameManager.Instance.UserData.shopMonthlyList_[_index].id_);

            // A monthly date later than today's midnight blocks buying.
            if (GameManager.Instance.UserData.MyInfo.monthlyDate > NowLocalTime )
            {
                btnBuy_.Disable();

            }
            else
            {
                btnBuy_.Enable();
            }
        }

        #endregion

        #region Event
        public void OnClick_BuyMonthly()
        {
            string _monthlyPriceText= IABMgr.Instance.GetItemPrice(GameManager.Instance.UserData.shopMonthlyList_[index_].id_);
            
            uMsgBox_BuyIt.Value _val = new uMsgBox_BuyIt.Value(
                _monthlyPriceText,
                GameManager.Instance.UserData.shopMonthlyList_[index_].priceType_,
                uMsgBox_BuyIt.Value.eType.Package,
                delegate () {

                    Revolt3.GameManager.Instance.ShowLoading(true);

                    BuyMonthly();
                });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT , _val);
        }

        void BuyMonthly()
        {
            IABMgr.Instance.BuyItem(eShopType.Monthly, eCostType.Cash, GameManager.Instance.UserData.shopMonthlyList_[index_].id_,
                delegate
                {
                    
                        AnalyticsManager.Instance.SendEvent(Revolt3.Constants.Ananlytics.Category_Shop,
                        Revolt3.Constants.Ananlytics.Action_Special,
                        GameManager.Instance.UserData.shopMonthlyList_[index_].id_.ToString(),
                        Revolt3.Constants.Ananlytics.Value_Count);

                    Set(index_);

                });
        }
        #endregion
    }
}
