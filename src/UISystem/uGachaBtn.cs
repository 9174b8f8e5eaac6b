/*
 * Shows a free badge on the gacha button when a free draw is available. Static helpers compute
 * availability and countdown seconds for standard and premium draws from the user's refresh times
 * and remaining counts. SetFreeGachaBtn cancels pending invokes, asks CheckFreeGacha, and swaps
 * the badge and the plain background. The checks compare the refresh date with today's date from
 * DateClass.Now. On an earlier day they refill the daily count and report free; otherwise they may
 * schedule SetFreeGachaBtn through the static instance to re-check later.
 */
using UnityEngine;
using Revolt3;

namespace UISystem {
public class uGachaBtn : MonoBehaviour {
    [SerializeField]
    GameObject objFree_;
    [SerializeField]
    GameObject objBg_;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static checks skip scheduling a re-check while it
    /// is null.
    /// </summary>
    static uGachaBtn instance_;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        // Drops re-checks scheduled by the static checks before the instance is destroyed.
        CancelInvoke();

        instance_ = null;
    }

    public bool IsFreeGacha_
    {
        get
        {
            // Reflects the badge as last set by SetFreeGachaBtn; it does not recompute
            // availability.
            return objFree_.activeSelf;
        }
    }

    public void OnClick_Gacha()
    {
        UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS);
    }

    public void SetFreeGachaBtn()
    {
        // Clears earlier re-checks so that only those scheduled during this check remain.
        CancelInvoke();

        bool isFreeGacha = CheckFreeGacha();

        objFree_.SetActive(isFreeGacha);
        objBg_.SetActive(!isFreeGacha);
    }

    public static bool CheckFreeGacha()
    {
        if (NetworkManager.Instance.connectServer_ == false)
        {
            return false;
        }

        // CheckPremium runs, and may refill its count or schedule a re-check, only when
        // CheckStandard returns false.
        return CheckStandard() || CheckPremium();
    }

    /// <summary>
    /// Returns seconds until the next free standard draw, or 0 when data is missing or a draw is
    /// already free.
    /// </summary>
    public static long FreeStandartGachaTime()
    {
        if (GameManager.Instance.UserData == null)
        {
            return 0;
        }
        if (GameManager.Instance.UserData.exclusiveItemInfo_ == null)
        {
            return 0;
        }

        MyData.Data.RV3_DrawingTable GachaType1 = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Normal);
        System.DateTime _now = DateClass.Now;
        // Drops the time of day so that the comparison below works on whole dates.
        System.DateTime refreshTime = new System.DateTime(
            GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Year,
            GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Month,
            GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Day
            );
        System.DateTime today = new System.DateTime(
            _now.Year,
            _now.Month,
            _now.Day
        );

        int compareDay = System.DateTime.Compare(refreshTime, today);
        if (compareDay < 0)
        {
            return 0;
        }

        System.DateTime addTime = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.AddMinutes(GachaType1.FreeDrawingTime);
        System.TimeSpan gapTime = addTime - _now;
        
        if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0 && gapTime.TotalSeconds > 0)
        {
            return (long)gapTime.TotalSeconds;
        }
        else if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1)
        {
            // With no draws left, counts down to the next midnight; for example, at 21:30 this
            // returns 9000.
            return (long)(today.AddDays(1) - _now).TotalSeconds;
        }

        return 0;
    }

    static bool CheckStandard()
    {
        MyData.Data.RV3_DrawingTable GachaType1 = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Normal);
        System.DateTime _now = DateClass.Now;

        System.DateTime refreshTime = new System.DateTime(
            GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Year, 
            GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Month, 
            GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.Day
            );
        System.DateTime today = new System.DateTime(
            _now.Year,
            _now.Month,
            _now.Day
        );

        int compareDay = System.DateTime.Compare(refreshTime, today);
        if (compareDay < 0)
        {
            // On a new day only the count is refilled from the table; the refresh time itself is
            // left unchanged.
            GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ = GachaType1.FreeDrawingDailyCount;
            return true;
        }
        // Free draws unlock FreeDrawingTime minutes after the stored refresh time; for example,
        // 10:00 plus 30 gives 10:30.
        System.DateTime addTime = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTime_Standard_.AddMinutes(GachaType1.FreeDrawingTime);
        System.TimeSpan gapTime = addTime - _now;

        if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0 && gapTime.TotalSeconds > 0)
        {
            if (instance_ != null)
            {
                // Schedules a re-check for when the cooldown ends; Invoke takes float seconds and
                // finds the method by name.
                instance_.Invoke("SetFreeGachaBtn", (float)gapTime.TotalSeconds);
            }

            return false;
        }
        else if(GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ < 1)
        {
            System.TimeSpan resetTime = today.AddDays(1) - _now;

            if (instance_ != null)
            {
                instance_.Invoke("SetFreeGachaBtn", (float)resetTime.TotalSeconds);
            }
            return false;
        }

        // Reached only when draws remain and the cooldown has passed.
        return true;
    }

    public static long FreePremiumGachaTime()
    {
        if (GameManager.Instance.UserData == null)
        {
            return 0;
        }
        if (GameManager.Instance.UserData.exclusiveItemInfo_ == null)
        {
            return 0;
        }

        MyData.Data.RV3_DrawingTable GachaType1 = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Premium);
        // Here today holds the premium refresh date and nowTime holds the current date.
        System.DateTime today = new System.DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Day);
        
        System.DateTime _n = DateClass.Now;
        System.DateTime nowTime = new System.DateTime(
            _n.Year,
            _n.Month,
            _n.Day
            );

        if (System.DateTime.Compare(today, nowTime) < 0)
        {
            return 0;
        }

        System.DateTime addTime = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.AddMinutes(GachaType1.FreeDrawingTime);
        System.TimeSpan gapTime = addTime - _n;

        if (GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ > 0 && gapTime.TotalSeconds > 0)
        {
            return (long)gapTime.TotalSeconds;
        }
        else if(GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1)
        {
            return (long)(nowTime.AddDays(1) - _n).TotalSeconds;
        }

        return 0;
    }

    static bool CheckPremium()
    {
        MyData.Data.RV3_DrawingTable GachaType1 = Constants.GetMyGachaTable(MyData.Data.eDrawingType.Premium);
        System.DateTime today = new System.DateTime(GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Year, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Month, GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.Day);
        System.DateTime _now = DateClass.Now;
        System.DateTime nowTime = new System.DateTime(
            _now.Year,
            _now.Month,
            _now.Day
            );

        int compareDay = System.DateTime.Compare(today, nowTime);
        if (compareDay < 0)
        {
            GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ = GachaType1.FreeDrawingDailyCount;
            return true;
        }

        System.DateTime addTime = GameManager.Instance.UserData.exclusiveItemInfo_.refreshTine_Premium_.AddMinutes(GachaType1.FreeDrawingTime);
        System.TimeSpan gapTime = addTime - _now;

        // Premium is not free while the cooldown runs or when no premium draws remain.
        if (gapTime.TotalSeconds > 0 || GameManager.Instance.UserData.exclusiveItemInfo_.premiumCount_ < 1)
        {
            // The re-check here is scheduled only when standard draws remain, and it targets the
            // next midnight.
            if (GameManager.Instance.UserData.exclusiveItemInfo_.standardCount_ > 0)
            {
                System.TimeSpan resetTime = nowTime.AddDays(1) - _now;

                if (instance_ != null)
                {
                    instance_.Invoke("SetFreeGachaBtn", (float)resetTime.TotalSeconds);
                }
            }

            return false;
        }

        // Reached only when premium draws remain and the cooldown has passed.
        return true;
    }
}
}
