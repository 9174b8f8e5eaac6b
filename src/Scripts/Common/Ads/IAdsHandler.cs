/*
 * Base ad component that stores the finish, skip and fail callbacks for the current showing and
 * manages a blank popup used as a background. m_isActiveBG keeps EnableBG and DisableBG paired, so
 * the popup is opened at most once before it is closed.
 */
using UnityEngine;

public class AdsBase : MonoBehaviour
{
    [SerializeField]
    public bool m_TestMode;
    
    private bool m_isActiveBG;

	[SerializeField]
	public string m_AndroidID = string.Empty;

	[SerializeField]
	public string m_iOSID = string.Empty;


    public DelegateDefault DelegateViewFinish = null;
    public DelegateDefault DelegateViewSkip = null;
    public DelegateDefault DelegateViewFail = null;


    //----------------------------------------------------



    public virtual void Init()
    {
        m_TestMode = false;
        m_isActiveBG = false;
    }

    /// <summary>
    /// Each call replaces all three callbacks; any argument left out clears the earlier callback to
    /// null.
    /// </summary>
    public virtual void Show(DelegateDefault finish = null, DelegateDefault skip = null, DelegateDefault fail = null)
    {
        DelegateViewFinish = finish;
        DelegateViewSkip = skip;
        DelegateViewFail = fail;
    }

    public void EnableBG()
    {
        if (UISystem.UIManager.Instance != null)
        {
            if(!m_isActiveBG)
            {
                // The flag changes only when the UI manager reports that the open or close
                // succeeded, so a failed call can be tried again.
                if (UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_BLANK))
                {
                    m_isActiveBG = true;
                    Debug.Log("Ads Reward BG Active!!");
                }
            }
        }
    }

    public void DisableBG()
    {
        if (UISystem.UIManager.Instance != null)
        {
            if (m_isActiveBG)
            {
                if (UISystem.UIManager.Instance.CloseSubUI(1))
                {
                    m_isActiveBG = false;
                    Debug.Log("Ads Reward BG Deative!!");
                }
            }
        }
    }
}
