/*
 * Shows one friend's detail panel. Open writes the nickname into the label, activates the panel
 * root and hands the friend to the item component. Close refreshes the scroll panel's anchors
 * before hiding it, and isOpen_ reports whether the root is active.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Lobby
{
public class uFriendInfo : MonoBehaviour
{
    public bool isOpen_
    {
        get {
            return gameObj_.activeSelf;
        }
    }

    [SerializeField]
    GameObject gameObj_;
    [SerializeField]
    UISprite bg_;
    [SerializeField]
    UIScrollView scrollView_;
    [SerializeField]
    UIScrollBar scrollBar_;
    [SerializeField]
    UILabel labFriendName_;

    [SerializeField]
    uUserInfoItem FriendInfo;

    void Awake()
    {
    }

    void Update()
    {
    }
    
    public void SetFriendInfo()
    {
        Debug.Log("친구 정보만 Change!");
    }

    public void Open(Revolt3.User.Data.Friend _Friend)
    {
        labFriendName_.text = _Friend.DescInfo_.nickname;
        
        gameObj_.SetActive(true);

        FriendInfo.Set(_Friend);
    }

    public void Close()
    {
        // Returning early makes repeated Close calls harmless, and it skips the anchor update on a
        // panel that is already hidden.
        if (gameObj_.activeSelf == false)
        {
            return;
        }

        scrollView_.panel.UpdateAnchors();

        gameObj_.SetActive(false);
    }
}
}
