/*
 * Fills one leaderboard row with a user's photo, name, nation flag, level and campaign progress,
 * and opens that user's details when the row is clicked. Init must supply the parent list before
 * any click, because the parent opens the info view. index_ is used both for GameManager's
 * FriendList and for parent_.OpenFriendInfo, so a row's index must match that list. A click shows
 * the loading indicator and fetches friend data only if it has not been received yet. The
 * indicator is then held for a short minimum time before the info view or an error popup appears.
 */
using Boomlagoon.JSON;
using MyData.Data;
using Revolt3;
using UISystem;
using UISystem.MyInfo;
using UISystem.UserInfo;
using UnityEngine;

namespace UISystem.Lobby
{
    public class uLeaderboardItem : MonoBehaviour
    {
        [SerializeField] uUserPhoto uPhoto;
        [SerializeField] UILabel labName_;
        [SerializeField] UITexture flag_;
        [SerializeField] UILabel labLevel_;
        [SerializeField] uRaceGraph campaignRace;

        uLeaderboard parent_;
        int index_;
        string userToken;
        float clickTime;

        public void Init(uLeaderboard _parent)
        {
            parent_ = _parent;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Set(int _index, string _userToken, bool _isFBFriend, string _PicUrl, string _name, string _nation, int _level, int _lastStage)
        {
            gameObject.SetActive(true);

            index_ = _index;
            userToken = _userToken;
            isFBFriend = _isFBFriend;
            uPhoto.Set(_PicUrl);
            labName_.text = _name;

            // The flag is loaded asynchronously by appending the nation code to the flag prefab
            // path. Its bundle is unloaded as soon as the texture is assigned.
            string strFlagPath = Constants.PrefabPath.NationFlag + _nation;
            StartCoroutine(BundleMgr.Ins.LoadAssetAsync(
                    strFlagPath,
                    _request =>
                    {
                        Texture _textFlag = _request.GetAsset<Texture>();
                        flag_.mainTexture = _textFlag;
                        BundleMgr.UnloadAssetBundle(strFlagPath);
                    },
                    typeof(Texture)
                )
            );

            // Pads the level to two digits: 7 becomes "07", while 123 stays "123".
            labLevel_.text = string.Format("{0:00}", _level);

            //  내 id에 들어있는 lastStage값에 대한 ChapterNum과 StageNum가져와 해당 변수로 setting
            if (_lastStage == 0)
            {
                string strMyProgress = string.Format(Constants.STR.Progress_Chapter, 1, 0);
                campaignRace.Set(strMyProgress);
            }
            else
            {
                // A stage ID of 0, or one missing from the campaign table, both fall back to
                // chapter 1, stage 0.
                RV3_CampaignModeTable StageInfo_ = DataManager.GetRV3_CampaignModeTable(_lastStage);
                if (StageInfo_ == null)
                {
                    string defaultStage = string.Format(Constants.STR.Progress_Chapter, 1, 0);
                    campaignRace.Set(defaultStage);
                    return;
                }
                string strMyProgress = string.Format(Constants.STR.Progress_Chapter, StageInfo_.ChapterNum, StageInfo_.StageNum);
                campaignRace.Set(strMyProgress);
            }
        }

        public void OnClick_Info()
        {
            GameManager.Instance.ShowLoading(true);

            // Sets a target about 0.2 s after the click, used to keep the loading indicator up for
            // a minimum time.
            clickTime = Time.realtimeSinceStartup + 0.2f;

            if (GameManager.Instance.UserData.FriendList[index_].IsReceiveInfoData == false)
            {
                NetworkManager.Instance.SendFriendInfo(userToken, Callback_FriendInfo);
            }
            else
            {
                // Data that is already cached opens after a fixed 0.1 s delay without a network
                // call.
                Invoke("Invoke_OpenFriendInfo", 0.1f);
            }
        }

        void Callback_FriendInfo(NetworkManager.HttpResult _err, JSONObject _json)
        {
            if (_err == NetworkManager.HttpResult.SUCCESS)
            {
                GameManager.Instance.UserData.FriendList[index_].FromJsonObjectInfo(_json);

                // The remaining wait is the target minus the current time, with a minimum of 0.1
                // s. A reply after 0.05 s waits 0.15 s more, and a reply after 0.5 s waits 0.1 s.
                float remainClickTime = clickTime - Time.realtimeSinceStartup;
                if(remainClickTime < 0.1f)
                    remainClickTime = 0.1f;

                // Invoke calls the method by its string name, so renaming Invoke_OpenFriendInfo or
                // Invoke_ErrorPupop breaks these calls.
                Invoke("Invoke_OpenFriendInfo", remainClickTime);
            }
            else
            {
                float remainClickTime = clickTime - Time.realtimeSinceStartup;
                if (remainClickTime < 0.1f)
                    remainClickTime = 0.1f;

                Error = _err;
                Invoke("Invoke_ErrorPupop", remainClickTime);
            }
        }

        void Invoke_OpenFriendInfo()
        {
            GameManager.Instance.ShowLoading(false);

            parent_.OpenFriendInfo(index_);
        }

        /// <summary>
        /// Holds the failed result, because a method started by Invoke cannot receive arguments.
        /// </summary>
        NetworkManager.HttpResult Error;
        void Invoke_ErrorPupop()
        {
            GameManager.Instance.ShowLoading(false);

            UIManager.OpenErrorPopup(Error);
        }
        
        bool isFBFriend;
    }
}
