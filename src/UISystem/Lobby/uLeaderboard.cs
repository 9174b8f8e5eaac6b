/*
 * Drives a slide-out friends leaderboard. Awake publishes the instance in a static field, and
 * Start resets the tween and arrow and then fills the list. SetList lays out one row per friend 55
 * units apart, reusing pooled rows and cloning the first row for extras. It then hides surplus
 * rows and enables scrolling only when the friends fill the view. Opening sorts friends by level
 * before rebuilding. Scrolling near the end requests more friends through the Facebook manager and
 * rebuilds the list after a successful callback.
 */
using Boomlagoon.JSON;
using MyData;
using Revolt3;
using System.Collections.Generic;
using System.Linq;
using UISystem;
using UISystem.MyInfo;
using UISystem.UserInfo;
using UnityEngine;

namespace UISystem.Lobby
{
public class uLeaderboard : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no leaderboard exists.
    /// </summary>
    public static uLeaderboard Ins;

    [SerializeField] List<uLeaderboardItem> items_ = new List<uLeaderboardItem>();
    [SerializeField] TweenPosition twPos_;
    [SerializeField] Transform Arrow_;
    [SerializeField] UILabel labFriendCount_;
    [SerializeField] UIScrollView scrollView_;
    [SerializeField] uFriendInfo friendInfo_;
    /// <summary>
    /// True while the panel is slid out; OnClick_Open toggles it and OnClick_Search forces it
    /// false.
    /// </summary>
    bool openState_ = false;
    Vector3 arrowLeft = Values.vector3Zero_;
    Vector3 arrowRight = new Vector3(0f, 0f, 180f);

    public float centerItemPos_ = 0;
    /// <summary>
    /// Realtime timestamp before which ChangeScroll ignores further friend requests; zero means no
    /// request has been made yet.
    /// </summary>
    float clickTime = 0;

    void OnDestroy() { Ins = null; }
    void Awake() { Ins = this; }

    void Start()
    {
        Init();
    }

    void Init()
    {
        openState_ = false;
        twPos_.ResetToBeginning();
        FinishMenuEvent();
        SetList();
    }

    // 패널에 아이템 리스트배정
    void SetList()
    {
        for (int i = 0; i < GameManager.Instance.UserData.FriendList.Count; i++)
        {
            if (i < items_.Count)
            {
                Revolt3.User.Data.Friend info = GameManager.Instance.UserData.FriendList[i];
                items_[i].Init(this);
                items_[i].Set(i, info.token, info.IsFBFriend, info.DescInfo_.pic_url, info.DescInfo_.nickname, info.DescInfo_.country, info.Level, info.laststage);
                items_[i].transform.localPosition = new Vector3(0, -55 * i, 0);
            }
            else
            {
                // Clones the first row as the template, so items_ must hold at least one row
                // before SetList runs. The clone is parented beside it and reset to unit scale.
                Transform copy = (Instantiate(items_[0]) as uLeaderboardItem).transform;
                copy.parent = items_[0].transform.parent; 
                copy.localPosition = new Vector3(0, -55 * i, 0);
                copy.localScale = Values.vector3One_;

                uLeaderboardItem item = copy.GetComponent<uLeaderboardItem>();
                item.Init(this);
                item.gameObject.SetActive(true);
                Revolt3.User.Data.Friend info = GameManager.Instance.UserData.FriendList[i];
                item.Set(i, info.token, info.IsFBFriend, info.DescInfo_.pic_url, info.DescInfo_.nickname, info.DescInfo_.country, info.Level, info.laststage);

                items_.Add(item);
            }
        }

        int datas = GameManager.Instance.UserData.FriendList.Count;
        // Number of 55-unit rows the view fits; for example, a 330-high view gives 6. With fewer
        // friends than that, the scroll bar value is reset to 0 and scrolling is disabled.
        int maxsrcoll = Mathf.RoundToInt(scrollView_.panel.GetViewSize().y / 55);

        // Rows left over from an earlier, longer list are hidden rather than destroyed so a later
        // SetList can reuse them.
        for (int i = datas; i < items_.Count; i++) items_[i].Hide();

        if (datas < maxsrcoll)
        {
            scrollView_.verticalScrollBar.value = 0;
            scrollView_.enabled = false;
        }
        else
        {
            scrollView_.enabled = true;
            scrollView_.ResetPosition();
        }

        labFriendCount_.text = string.Format(Constants.STR.Friends_Total, GameManager.Instance.UserData.MaxInGameFriendCount.ToString("0"), Constants.Total_Friends_Count.ToString());
    }
    

    public void OnClick_Open()
    {
        if (openState_ == true)
        {
            CloseFriendInfo();
            twPos_.PlayReverse();
        }
        else
        {
            // Sorting reassigns the shared FriendList, so index i used by SetList and by
            // OpenFriendInfo refers to the level-sorted order.
            GameManager.Instance.UserData.FriendList = GameManager.Instance.UserData.FriendList.OrderByDescending(i => i.Level).ToList();
            SetList();

            twPos_.PlayForward();
        }
        // Toggled after either branch, so the next click runs the other branch.
        openState_ = !openState_;
    }

    public void OnClick_Search()
    {
        CloseFriendInfo();
        twPos_.PlayReverse();
        openState_ = false;

        UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_FRIEND);
    }

    /// <summary>
    /// Zero rotation while open and 180 degrees around Z while closed; Init calls this after
    /// forcing the state closed.
    /// </summary>
    public void FinishMenuEvent()
    {
        if (openState_ == true)
        {
            Arrow_.localEulerAngles = arrowLeft;
        }
        else
        {
            Arrow_.localEulerAngles = arrowRight;
        }
    }

    public void OpenFriendView(bool _topPoosition, int _selectIndex)
    {
        // Acts only when the info panel is already open; otherwise the call does nothing.
        if (friendInfo_.isOpen_ == true)
        {
            friendInfo_.SetFriendInfo();
        }
    }

    public void OpenFriendInfo(int _index)
    {
        // Indexes the current FriendList, so _index must be a row index from the last SetList.
        Revolt3.User.Data.Friend FriendInfo = GameManager.Instance.UserData.FriendList[_index];
        friendInfo_.Open(FriendInfo);
    }

    public void CloseFriendInfo()
    {
        friendInfo_.Close();
    }

    public void ChangeScroll()
    {
        // Fires once the vertical scroll bar passes 0.9, which is near the end of the list.
        if (scrollView_.verticalScrollBar.value > 0.9)
        {
            // 정보 중복 요청 방지
            if (clickTime != 0 && clickTime > Time.realtimeSinceStartup)
                return;

            // The loading overlay and the 0.5 s guard are set only when GetFriendList returns
            // true.
            if (FaceBookMgr.Ins != null && FaceBookMgr.Ins.GetFriendList(Callback_FBFriendList) == true)
            {
                //페이스북 페이지 끝으로 들어간 상태
                GameManager.Instance.ShowLoading(true);

                // 클릭하자마자 일어나버리면 로딩창이 안뜨는데 사실 지금 Block 로딩창 없음.
                clickTime = Time.realtimeSinceStartup + 0.5f;
            }
        }
    }

    void Callback_FBFriendList(NetworkManager.HttpResult _err, string _ErrorMsg = "")
    {
        if (_err == NetworkManager.HttpResult.SUCCESS)
        {
            // 클릭하자마자 일어나버리면 로딩창이 안뜨는데 사실 지금 Block 로딩창 없음.
            // 그렇다고 이 시간만큼 기다렸다가 조회하기엔 좀 그러니까 실제 완료까지 대략 0.5~ 1초 정도 사이일 때는 0.1 시간을 강제로 넣어줌.
            float remainClickTime = clickTime - Time.realtimeSinceStartup;
            // The delay is the remaining guard time but at least 0.1 s. For example, a reply 0.2 s
            // after the request leaves 0.3 s, and one 0.6 s after gives -0.1, which becomes 0.1.
            if(remainClickTime < 0.1f)
                remainClickTime = 0.1f;

            // Invoke finds the method by its name string, so renaming Invoke_SetFriendList stops
            // this call from reaching it.
            Invoke("Invoke_SetFriendList", remainClickTime);
        }
        else
        {
            GameManager.Instance.ShowLoading(false);
            // A server-supplied message takes priority over the generic popup for the result code.
            if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Constants.STR.Error, _ErrorMsg, null);
            }
            else
            {
                UIManager.OpenErrorPopup(_err);
            }
        }
    }

    /// <summary>
    /// Rebuilds the rows from the updated friend list, then hides the overlay that ChangeScroll
    /// showed.
    /// </summary>
    void Invoke_SetFriendList()
    {
        SetList();
        GameManager.Instance.ShowLoading(false);
    }
}
}
