/*
 * Drives the gem shop panel. Start fills the free-gem reward label and the remaining ad-view
 * count, then starts a coroutine that redraws the VIP labels, slider and vipSet_ from the user's
 * VIP level and experience every half second. Init hides the ad view and builds the item grid
 * through itemList_. The ad button sends an analytics event and asks AdsManager for a gem reward,
 * passing UpdateFreeCount so the count label refreshes afterwards. Release, run from OnDestroy,
 * clears the widget references, and that is what ends the VIP coroutine.
 */
using UnityEngine;
using static Revolt3.Constants;
using MyData.Data;

namespace UISystem.Shop
{
    public class uShopGem : MonoBehaviour
    {
        #region Inspector
        [SerializeField]
        uShopGemList itemList_ = null;
        [SerializeField]
        UILabel labVipLv_Now_ = null;
        [SerializeField]
        UILabel labVipLv_Next_ = null;
        [SerializeField]
        UILabel labVipExp_ = null;
        [SerializeField]
        UISlider sliderExp_ = null;

        [SerializeField]
        uVipSet vipSet_ = null;

        [SerializeField]
        UILabel m_RewardGem;

        [SerializeField]
        UILabel m_FreeCount;

        [SerializeField]
        GameObject m_ViewAds = null;
        #endregion

        int buyIndex_ = 0;

        RV3_VIPTable vipTable_ = null;

        #region MonoBehaviour

        private void Start()
        {
            if(m_RewardGem != null)
                m_RewardGem.text = Revolt3.Constants.GlobalWeight_INT.FreeGemReward.ToString("#,0");

            UpdateFreeCount();

            CoroutineMgr.StartCoroutine(CorSetVip());
        }

        System.Collections.IEnumerator CorSetVip()
        {
            while (true)
            {
                // The loop has no other exit. Release clears labVipLv_Now_, so after OnDestroy
                // this check ends the loop on its next pass.
                if (labVipLv_Now_ == null)
                    yield break;

                int _nowLv = Revolt3.GameManager.Instance.UserData.Vip_level;
                int _nextLv = Revolt3.GameManager.Instance.UserData.Vip_level + 1;

                // The next level is capped, so a user at the top level sees the same number in
                // both labels.
                if (_nextLv > Revolt3.Constants.GlobalWeight_INT.VipMaxLevel)
                    _nextLv = Revolt3.Constants.GlobalWeight_INT.VipMaxLevel;

                // The table is fetched only on the first pass or after a level change, so polling
                // every half second does not repeat the lookup.
                if (vipTable_ == null || vipTable_.VIPLevel != _nowLv)
                    vipTable_ = DataManager.GetRV3_VIPTable(Revolt3.GameManager.Instance.UserData.Vip_level);

                labVipLv_Now_.text = string.Format(STR.VipLv, _nowLv.ToString("0"));
                labVipLv_Next_.text = string.Format(STR.VipLv, _nextLv.ToString("0"));

                if (_nowLv == Revolt3.Constants.GlobalWeight_INT.VipMaxLevel)
                {
                    labVipExp_.text = STR.MaxLevel;
                    sliderExp_.value = 1;
                }
                else
                {
                    labVipExp_.text = Values.MakeString(Revolt3.GameManager.Instance.UserData.Vip_exp.ToString(), " / ", vipTable_.VIPNextExp.ToString());
                    // InverseLerp maps experience onto 0..1 and clamps it; for example, 300 of
                    // 1000 gives 0.3.
                    sliderExp_.value = Mathf.InverseLerp(0, vipTable_.VIPNextExp, Revolt3.GameManager.Instance.UserData.Vip_exp);
                }

                vipSet_.Set(Revolt3.GameManager.Instance.UserData.Vip_level);

                yield return new WaitForSeconds(0.5f);
            }
        }
        #endregion



        #region Methods
        public void Init()
        {
            if (m_ViewAds != null)
                m_ViewAds.SetActive(false);

            itemList_.Init();
        }

        public void Release()
        {
            itemList_ = null;
            labVipLv_Now_ = null;
            labVipLv_Next_ = null;
            labVipExp_ = null;
            sliderExp_ = null;
            vipSet_ = null;
        }

        void OnDestroy()
        {
            Release();
        }
        #endregion

        #region Event
        public void OnClick_ViewAD()
        {
            AnalyticsManager.Instance.SendEvent(
                Revolt3.Constants.Ananlytics.Category_Ads,
                Revolt3.Constants.Ananlytics.Action_FreeGem,
                Revolt3.Constants.Ananlytics.Label_Video,
                Revolt3.Constants.Ananlytics.Value_Count);

            AdsManager.Instance.Show(eRewardType.Gem, UpdateFreeCount);
        }

        //  무료 GEM 광고보기 갯수 UI 갱신
        void UpdateFreeCount()
        {
            if (m_FreeCount != null)
            {
                int _count = 0;

                // Remaining views are the maximum minus the views already rewarded, clamped to
                // 0..max. With a maximum of 5 and 7 rewarded, 5 - 7 = -2 shows as 0. Without ad
                // info the label also shows 0.
                if (Revolt3.GameManager.Instance.UserData.AdsInfo_ != null)
                    _count = Mathf.Clamp(Revolt3.Constants.GlobalWeight_INT.FreeGemAD_Max - Revolt3.GameManager.Instance.UserData.AdsInfo_.rewardGemCount
                        , 0
                        , Revolt3.Constants.GlobalWeight_INT.FreeGemAD_Max);
                
                m_FreeCount.text = Values.MakeString("X ", _count.ToString());
            }
        }

        #endregion
    }
}
