/*
 * Sends rewarded-ad requests to one provider chosen in the Inspector and turns a watched ad into a
 * server reward request. Awake stores the singleton, picks the provider for m_AdsType and
 * initializes it; NONE leaves no provider, so Show then does nothing. Show records the reward type
 * and UI callback, the provider reports back through ResultFinished, ResultSkipped or
 * ResultFailed, and a successful server reply runs the stored callback.
 */
using Boomlagoon.JSON;
using Revolt3;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public enum ADS_TYPE
    {
        NONE        = 0,
        VUNGLE      = 1,
        UNITY       = 2,
        GOOGLE      = 3,
    }

    [SerializeField]
    private ADS_TYPE m_AdsType;
    private AdsBase m_Ads;
    [SerializeField]
    private AdsGoogle m_Google;
    [SerializeField]
    private AdsUnity m_Unity;
    [SerializeField]
    private AdsVungle m_Vungle;

    private DelegateDefault DelegateUiUpdate;
    private MyData.Data.eRewardType m_eRewardType;

    private static AdsManager m_Instance = null;
    public static AdsManager Instance
    {
        get { return m_Instance; }
    }

    private void Awake()
    {
        m_Instance = this;

        m_Ads = null;

        InitValue();

        switch(m_AdsType)
        {
            case ADS_TYPE.VUNGLE:
                m_Ads = m_Vungle;
                break;

            case ADS_TYPE.UNITY:
                m_Ads = m_Unity;
                break;

            case ADS_TYPE.GOOGLE:
                m_Ads = m_Google;
                break;
        }

        if (null != m_Ads)
            m_Ads.Init();
    }

    private void InitValue()
    {
        DelegateUiUpdate = null;
        m_eRewardType = MyData.Data.eRewardType.None;
    }

    public void Show(MyData.Data.eRewardType eType, DelegateDefault uiUpdate = null)
    {
        // Clearing first means a new call, even one rejected just below, discards the type and
        // callback of any earlier ad.
        InitValue();

        if (MyData.Data.eRewardType.Coin != eType &&
            MyData.Data.eRewardType.Gem != eType)
            return;

        if (null != m_Ads)
        {
            m_eRewardType = eType;
            DelegateUiUpdate = uiUpdate;
            m_Ads.Show(ResultFinished, ResultSkipped, ResultFailed);
        }
    }

    /// <summary>
    /// Sends the reward request only while the user's count for that type is below its limit; with
    /// no ads info, or a type other than Coin or Gem, nothing is sent.
    /// </summary>
    private void SendEvent()
    {
        if (GameManager.Instance.UserData.AdsInfo_ == null)
            return;

        bool bEnablePlay = false;

        switch (m_eRewardType)
        {
            case MyData.Data.eRewardType.Coin:
                if (GameManager.Instance.UserData. AdsInfo_.rewardCoinCount < Constants.GlobalWeight_INT.FreeCoinAD_Max)
                    bEnablePlay = true;
                break;

            case MyData.Data.eRewardType.Gem:
                if (GameManager.Instance.UserData.AdsInfo_.rewardGemCount < Constants.GlobalWeight_INT.FreeGemAD_Max)
                    bEnablePlay = true;
                break;
        }

        if (bEnablePlay)
        {
            NetworkManager.Instance.SendEventADReward(m_eRewardType.ToString(), new NetworkManager.onCallBack(RecvADRewardResult));
            Debug.Log("Request Ads View Reward!!");
        }
    }

    private void ResultFinished()
    {
        SendEvent();
    }

    /// <summary>
    /// A skipped ad earns the same reward request as a finished one.
    /// </summary>
    private void ResultSkipped()
    {
        SendEvent();
    }

    private void ResultFailed()
    {
    }

    private void RecvADRewardResult(NetworkManager.HttpResult _err, JSONObject _json)
    {
        if (_err == NetworkManager.HttpResult.SUCCESS)
        {
            Debug.Log("Recived Ads View Reward!!");
            if (null != DelegateUiUpdate)
                DelegateUiUpdate();
        }
    }
}
