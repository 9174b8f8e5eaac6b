using UnityEngine;

#if NO_DEBUG
using Debug = Revolt3.Debug_Log;
#endif

namespace UISystem.Shop
{
    public class uShopCoin : MonoBehaviour
    {
        [SerializeField]
        uShopCoinList listItem_;

        [SerializeField]
        UILabel m_RewardCoin;
        [SerializeField]
        UILabel m_FreeCount;

        private void Start()
        {
            if (m_RewardCoin != null)
            {
                m_RewardCoin.text = Revolt3.Constants.GlobalWeight_INT.FreeCoinReward.ToString("#,0");
            }

            UpdateFreeCount();
        }

        public void Init()
        {
            if (m_ViewAds != null)
            {
                m_ViewAds.SetActive(false);
            }
            listItem_.Init();
        }

        #region button event
        [SerializeField]
        private GameObject m_ViewAds;
        public void OnClick_ViewAD()
        {
            AnalyticsManager.Instance.SendEvent(Revolt3.Constants.Ananlytics.Category_Ads,
                    Revolt3.Constants.Ananlytics.Action_FreeCoin,
                    Revolt3.Constants.Ananlytics.Label_Video,
                    Revolt3.Constants.Ananlytics.Value_Count);
            AdsManager.Instance.Show(MyData.Data.eRewardType.Coin, UpdateFreeCount);
        }

        void UpdateFreeCount()
        {
            if (m_FreeCount != null)
            {
                int count = 0;
                if(Revolt3.GameManager.Instance.UserData.AdsInfo_ != null)
                {
                    count = Mathf.Clamp(
                        Revolt3.Constants.GlobalWeight_INT.FreeCoinAD_Max -
                        Revolt3.GameManager.Instance.UserData.AdsInfo_.rewardCoinCount, 0,
                        Revolt3.Constants.GlobalWeight_INT.FreeCoinAD_Max);
                }
                m_FreeCount.text = Values.MakeString("X ", count.ToString());
            }
        }

        #endregion
    }
}
