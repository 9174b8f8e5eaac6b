/*
 * Runs a slide-out lobby panel that offers rewarded video ads for coins and gems.
 * OnClick_MenuButton flips the open flag through Menu. Opening first recomputes each reward's
 * remaining daily views, shows or hides its video button, activates the panel and plays the slide
 * tween forward. Closing plays the same tween in reverse. FinishMenuEvent reads menuOpen_ to set
 * the arrow's rotation, so it must run after Menu has updated the flag.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Lobby
{
public class uFreeWatch : MonoBehaviour
{
    private bool menuOpen_ = false;
    public bool IsMenuOpen { get { return menuOpen_; } }
    [SerializeField] TweenPosition twPos_;
    [SerializeField] GameObject objMenu_;
    [SerializeField] UILabel labFreeCoinVideo_;
    [SerializeField] TweenAlpha twFreeCoinVideo_;
    [SerializeField] UILabel labFreeCoinReward_;
    [SerializeField] UILabel labFreeCoinValue_;
    [SerializeField] UILabel labFreeGemVideo_;
    [SerializeField] TweenAlpha twFreeGemVideo_;
    [SerializeField] UILabel labFreeGemReward_;
    [SerializeField] UILabel labFreeGemValue_;
    [SerializeField] UILabel labSpecialOffer_;
    [SerializeField] TweenAlpha twSpecialOffer_;
    [SerializeField] UILabel labSpecialReward_;
    [SerializeField] Transform arrow_;
    /// <summary>
    /// Z rotations for the toggle arrow: -90 while the panel is open, 90 while it is closed.
    /// </summary>
    Vector3 arrowUp = new Vector3(0, 0, -90);
    Vector3 arrowDown = new Vector3(0, 0, 90);
    /// <summary>
    /// Puts the slide tween at its start so the panel begins closed, matching menuOpen_. It also
    /// fills the fixed titles and reward amounts; "#,0" turns 1500 into "1,500".
    /// </summary>
    void Awake()
    {
        twPos_.ResetToBeginning();
        menuOpen_ = false;
        labFreeCoinVideo_.text = Constants.STR.Ads_Video_Title;
        labFreeGemVideo_.text = Constants.STR.Ads_Video_Title;
        labSpecialOffer_.text = Constants.STR.Ads_SpecialOffers_Title;
        
        labFreeCoinValue_.text = Constants.GlobalWeight_INT.FreeCoinReward.ToString("#,0");
        labFreeGemValue_.text = Constants.GlobalWeight_INT.FreeGemReward.ToString("#,0");
    }

    public void SetFreeCoinReward()
    {
        bool isShow = false;
        int remainCount = 0;
        if (GameManager.Instance.UserData.AdsInfo_ != null)
        {
            // When a new day has begun since the coin refresh time, the shared user data's view
            // count is reset to zero before the remainder is computed.
            if (DateClass.IsAfterDay(GameManager.Instance.UserData.AdsInfo_.refreshTime_Coin) == true)
            {
                GameManager.Instance.UserData.AdsInfo_.rewardCoinCount = 0;
            }

            // For example, with a maximum of 5 and 3 views used, this gives 2. With 7 used, it
            // gives -2, which clamps to 0. If AdsInfo_ is null, the remainder stays 0 and the
            // button is hidden.
            remainCount = Mathf.Clamp(Constants.GlobalWeight_INT.FreeCoinAD_Max - GameManager.Instance.UserData.AdsInfo_.rewardCoinCount, 0, Constants.GlobalWeight_INT.FreeCoinAD_Max);

            if (remainCount > 0)
            {
                isShow = true;
            }
        }

        if (isShow)
        {
            twFreeCoinVideo_.gameObject.SetActive(true);

            twFreeCoinVideo_.ResetToBeginning();
            twFreeCoinVideo_.PlayForward();
        }
        else
        {
            twFreeCoinVideo_.gameObject.SetActive(false);
        }

        // The label shows the remaining count even when the button is hidden, so it can read 0.
        labFreeCoinReward_.text = string.Format(Constants.STR.Remain_Count, remainCount);
        // Calls the sprite's Update directly here rather than leaving it to the engine's per-frame
        // call.
        UISprite spr = twFreeCoinVideo_.GetComponent<UISprite>();
        spr.Update();
    }

    public void SetFreeGemReward()
    {
        bool isShow = false;
        int remainCount = 0;
        if (GameManager.Instance.UserData.AdsInfo_ != null)
        {
            // Same daily reset and clamp as the coin path, using the gem counters and the gem
            // maximum.
            if (DateClass.IsAfterDay(GameManager.Instance.UserData.AdsInfo_.refreshTime_Gem) == true)
            {
                GameManager.Instance.UserData.AdsInfo_.rewardGemCount = 0;
            }

            remainCount = Mathf.Clamp(Constants.GlobalWeight_INT.FreeGemAD_Max - GameManager.Instance.UserData.AdsInfo_.rewardGemCount, 0, Constants.GlobalWeight_INT.FreeGemAD_Max);

            if (remainCount > 0)
            {
                isShow = true;
            }
        }

        if (isShow)
        {
            twFreeGemVideo_.gameObject.SetActive(true);

            twFreeGemVideo_.ResetToBeginning();
            twFreeGemVideo_.PlayForward();
        }
        else
        {
            twFreeGemVideo_.gameObject.SetActive(false);
        }
        labFreeGemReward_.text = string.Format(Constants.STR.Remain_Count, remainCount);

        UISprite spr = twFreeGemVideo_.GetComponent<UISprite>();
        spr.Update();
    }

    public void SetSpecialReward()
    {
    }

    /// <summary>
    /// Logs the ad click to analytics, then asks AdsManager to show a coin-reward video with the
    /// lobby top-bar refresh as its callback.
    /// </summary>
    public void OnClick_FreeCoinVideo()
    {
        AnalyticsManager.Instance.SendEvent
            (
              Constants.Ananlytics.Category_Ads,
              Constants.Ananlytics.Action_FreeCoin,
              Constants.Ananlytics.Label_Video,
              Constants.Ananlytics.Value_Count
            );

        AdsManager.Instance.Show(MyData.Data.eRewardType.Coin, LobbyManager.Instance.UpdateTopBarAD);
    }

    public void OnClick_FreeGemVideo()
    {
        AnalyticsManager.Instance.SendEvent
            (
              Constants.Ananlytics.Category_Ads,
              Constants.Ananlytics.Action_FreeGem,
              Constants.Ananlytics.Label_Video,
              Constants.Ananlytics.Value_Count
            );

        AdsManager.Instance.Show(MyData.Data.eRewardType.Gem, LobbyManager.Instance.UpdateTopBarAD);
    }

    public void OnClick_SpecialOffer()
    {
    }

    public void OnClick_MenuButton()
    {
        Menu(!menuOpen_);
    }

    /// <summary>
    /// Only the open path refreshes the reward rows and activates objMenu_. The close path just
    /// clears the flag and reverses the tween.
    /// </summary>
    void Menu(bool _open)
    {
        if (_open == true)
        {
            SetFreeCoinReward();
            SetFreeGemReward();
            SetSpecialReward();
            menuOpen_ = true;
            objMenu_.SetActive(true);
            twPos_.PlayForward();
        }
        else
        {
            menuOpen_ = false;
            twPos_.PlayReverse();
        }
    }

    /// <summary>
    /// The open state sets the arrow to arrowUp. The closed state keeps objMenu_ active and sets it
    /// to arrowDown.
    /// </summary>
    public void FinishMenuEvent()
    {
        if (menuOpen_ == true)
        {
            arrow_.localEulerAngles = arrowUp;
        }
        else
        {
            objMenu_.SetActive(true);
            arrow_.localEulerAngles = arrowDown;
        }
    }
}
}
