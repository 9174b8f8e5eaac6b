/*
 * Shows the limit-mode retry counter as a row of icons. The user's VIP level decides how many
 * icons are visible, and the passed count decides how many of those are white rather than gray.
 */
using UnityEngine;
using MyData.Data;
using MyData;

namespace Revolt3
{
    namespace UI
    {
        namespace Limit
        {
            public class MainInfo : MonoBehaviour
            {
                [SerializeField]
                UISprite[] goCountIcons = new UISprite[3];

                public void Set(RV3_CampaignModeTable _Table, int _Count)
                {
                    // The VIP table row for the current user's level supplies VIPLimitRetryCount,
                    // the number of icons shown.
                    RV3_VIPTable _Vip = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level);

                    // For example, with a retry count of 2 and _Count 1, icon 0 is white, icon 1
                    // is gray and icon 2 is hidden.
                    for (int i = 0; i < goCountIcons.Length; ++i)
                    {
                        // Icons at or past the VIP retry count are hidden whatever _Count is.
                        if(i < _Vip.VIPLimitRetryCount)
                        {
                            goCountIcons[i].gameObject.SetActive(true);

                            if (i < _Count)
                                goCountIcons[i].color = Constants.Col.White;
                            else
                                goCountIcons[i].color = Constants.Col.Gray;
                        }
                        else
                        {
                            goCountIcons[i].gameObject.SetActive(false);
                        }
                    }

                }
            }
        }
    }
}
