/*
 * Wraps the Facebook Unity SDK for the game: SDK start-up, login, binding a Facebook account to
 * the game server, posting a screenshot, and paging through the friend and invitable-friend lists.
 * Each public entry point saves the caller's delegate in the shared CallBack field and sets
 * IsSendPK, so new requests are dropped while a chain runs. A chain usually goes SDK login, then a
 * Graph "/me" query, then a server or Graph call. Each step's callback first clears IsSendPK, then
 * either sets it again and starts the next step, or reports to CallBack. Profile data goes into
 * the public fields and into GameManager's UserData. The friend lists keep a cursor and a finished
 * flag each, so repeated calls fetch the next page until InitFBData resets them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Boomlagoon.JSON;
using Facebook.Unity;
using Revolt3;
using static Revolt3.User.Data;
using UISystem;
using STR = Revolt3.Constants.STR;

/**
* @class FaceBookMgr
* @brief    유니버설 페북 관리
*/
public class FaceBookMgr : MonoBehaviour
{
    /***************************************************************************/
    /**************************< Static Function *********************************/
    /***************************************************************************/
    /**
    * Instavce 변수
    */
    public static FaceBookMgr Ins = null;


    /**
    * FaceBook 유무
    */
    public static bool IsLoggedIn
    {
        // Reads the SDK's live state rather than a cached field, so a logout done anywhere shows
        // here at once.
        get { return FB.IsLoggedIn; }
    }


    /***************************************************************************/
    /**************************< Static Function *********************************/
    /***************************************************************************/
    #region Login
    /**
    * 파괴될때 초기화 함.
    */
    void OnDestroy()
    {
        // Clearing the static reference means the static LogOut can reach InitFBData only while a
        // live instance is registered.
        Ins = null;
    }

    /**
    * 초기화
    */
    void Awake()
    {
        // The reset runs before Ins is published and before SDK start-up, so lists left in
        // UserData by an earlier session are emptied before any new page is fetched.
        InitFBData();

        Ins = this;
        // FB.Init is called only while the SDK is not yet initialised; if an earlier instance
        // already started it, this instance only logs app activation.
        if (!FB.IsInitialized)
            FB.Init(InitCallback, OnHideUnity);
        else
            FB.ActivateApp();
    }

    /**
    * Facebook 데이타를 초기화 함.
    */
    void InitFBData()
    {
        // Resets both lists' paging state (cursor, finished flag, offset) so the next
        // GetFriendList or GetInviteFriendList starts again from the first page instead of the
        // saved cursor.
        IsFriendListFinish = false;
        FriendCountOffset = 0;
        NextFriendList = string.Empty;
        IsInviteFriendListFinish = false;
        InviteFriendCountOffset = 0;
        NextInviteFriendList = string.Empty;
        InviteFriendList.Clear();
        FriendList.Clear();
        // The UserData copies are cleared only when GameManager and its UserData exist, because
        // Awake can run before they are created.
        if (GameManager.Instance != null && GameManager.Instance.UserData != null)
        {
            GameManager.Instance.UserData.FriendList.Clear();
            GameManager.Instance.UserData.InviteFBFriendList.Clear();
        }
    }

    /**
    * 로그아웃
    */
    public static void LogOut()
    {
        // Acts only while the SDK reports a login; after the SDK logout it applies the same reset
        // as Awake, through Ins.
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
            Ins.InitFBData();
        }
    }


    /**
    * 초기화 함수에서 호출됨.
    */
    private void InitCallback()
    {
        // The SDK calls this after FB.Init whether or not start-up worked, so the flag is checked
        // again before logging app activation.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            Debug.Log("!!! Success to Initialize the Facebook SDK : IsLoggedIn = " + FB.IsLoggedIn);
        }
        else {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    /**
    * Unity Hide 함수에서 호출됨.
    */
    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("!!! OnHideUnity : isGameShown = " + isGameShown);

        // Game time stops (scale 0) while the SDK overlay hides the game and goes back to 1 when
        // the game is shown; the value 1 replaces any other time scale that was set before.
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    /**
    * Simple 전용 - Facebook Login
    * @param _callback 콜백
    */
    public void CallOnlyFBLogin(NetworkManager.CallbackResult _callback)
    {
        // A second call while a chain is pending returns here silently, and the given callback is
        // never invoked.
        if (IsSendPK == true)
        {
            return;
        }

        IsSendPK = true;

        CallBack = _callback;
        // ONLYSIMPLE mode makes LoginResult reject a Facebook account that differs from
        // NetworkManager.Facebookid; after "/me" succeeds, it reports OK to the caller and then
        // fetches the friend list instead of logging in to the server.
        LoginType = (int)eLoginType.ONLYSIMPLE;
        // Cleared so an id from an earlier session cannot survive a chain that fails before a new
        // id is stored.
        user_id = string.Empty;

        // When a session already exists, the login dialog is skipped and the chain goes straight
        // to the "/me" query; access_token is only updated by the dialog path.
        if (FB.IsLoggedIn == false)
        {
            Debug.Log("!!! CallFBLogin : LogInWithReadPermissions");
            FB.LogInWithReadPermissions(Permissions1, LoginResult);
        }
        else {
            Debug.Log("!!! CallFBLogin : FB.API");
            FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
        }
    }

    /**
    * Facebook Login
    * @param _callback 콜백
    */
    public void CallFBLogin(NetworkManager.CallbackResult _callback)
    {
        if (IsSendPK == true)
        {
            return;
        }

        IsSendPK = true;

        CallBack = _callback;
        // DEFAULT mode ends in NetworkManager.Login with the Facebook id, and only the server's
        // reply reaches the caller.
        LoginType = (int)eLoginType.DEFAULT;
        user_id = string.Empty;

        if (FB.IsLoggedIn == false)
        {
            Debug.Log("!!! CallFBLogin : LogInWithReadPermissions");
            FB.LogInWithReadPermissions(Permissions1, LoginResult);
        }
        else {
            Debug.Log("!!! CallFBLogin : FB.API");
            FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
        }
    }

    /**
    * Facebook Login결과를 처리하는 함수.
    * @param result 결과
    */
    protected void LoginResult(ILoginResult result)
    {
        Debug.Log("!!! LoginResult");
        // The busy flag is cleared first; each branch that carries the chain on sets it again just
        // before the next SDK call.
        IsSendPK = false;
        if (result == null)
        {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Null Response");
            return;
        }

        // Results are tested in this order: error text, cancelled, non-empty raw body, then
        // anything else as an empty response. The first match wins.
        if (!string.IsNullOrEmpty(result.Error))
        {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error);
        }
        else if (result.Cancelled)
        {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, STR.Msg_FaceBookLoginCancel);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            // In DEFAULT mode any account is accepted here; the "/me" callback checks it against
            // the server's id afterwards.
            if (LoginType == (int)eLoginType.DEFAULT)
            {
                IsSendPK = true;
                access_token = result.AccessToken.TokenString;
                user_id = result.AccessToken.UserId;
                FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
            }
            else
            {
                // ONLYSIMPLE and INVITE accept the account only if the server has no Facebook id
                // yet or the ids match. Example: Facebookid "A" and token user "B" give an SDK
                // logout and Msg_AnotherFaceBookLogin.
                if (NetworkManager.Instance.Facebookid.Length == 0 || NetworkManager.Instance.Facebookid == result.AccessToken.UserId)
                {
                    IsSendPK = true;
                    access_token = result.AccessToken.TokenString;
                    user_id = result.AccessToken.UserId;
                    FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_LoginApiMe);
                }
                else
                {
                    user_id = string.Empty;
                    // This logs out through the SDK directly, not through LogOut, so the friend
                    // paging state is kept.
                    FB.LogOut();
                    if (CallBack != null)
                        CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, STR.Msg_AnotherFaceBookLogin);
                }
            }
        }
        else {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Empty Response");
        }
    }

    /**
    * Facebook Api 콜백함수
    * @param _Result 결과
    */
    private void Callback_LoginApiMe(IGraphResult _IResult)
    {
        Debug.Log("!!! Callback_LoginApiMe");
        // Same pattern as LoginResult: clear the busy flag, then test error, cancelled, non-empty
        // body, else empty.
        IsSendPK = false;
        if (_IResult == null)
        {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API : Null Response");
            return;
        }

        if (!string.IsNullOrEmpty(_IResult.Error))
        {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error);
        }
        else if (_IResult.Cancelled)
        {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.RawResult);
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            Debug.Log("!!! Callback API Me : Success Response = " + _IResult.RawResult);
            // The "/me" body is read for id, name, an optional email and picture.data.url; the
            // picture path is followed without null checks.
            JSONObject Data = JSONObject.Parse(_IResult.RawResult);

            string id = Data.GetString("id");
            // The account check is repeated on the "/me" id for every login type, DEFAULT
            // included. A null or empty Facebookid means no account is bound yet, so any id
            // passes.
            if (NetworkManager.Instance.Facebookid != null && NetworkManager.Instance.Facebookid.Length > 0 && id != NetworkManager.Instance.Facebookid)
            {
                user_id = string.Empty;
                if (CallBack != null)
                    CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, STR.Msg_AnotherFaceBookLogin);
            }
            else {
                string raw_name = Data.GetString("name");

                // The email permission can be declined, so the key may be missing; user_email then
                // becomes empty rather than keeping an older value.
                if (Data.ContainsKey("email"))
                {
                    string email = Data.GetString("email");
                    user_email = Constants.DecodeEncodedNonAsciiCharacters(email);
                }
                else
                {
                    user_email = string.Empty;
                }
                string name = Constants.DecodeEncodedNonAsciiCharacters(raw_name);
                string pic_url_temp = Data.GetObject("picture").GetObject("data").GetString("url");

                IsSendPK = true;
                // Graph JSON may escape slashes as "\/"; for example "a\/b" becomes "a/b". The
                // result is written to both pic_url and UserData.PicUrl.
                GameManager.Instance.UserData.PicUrl = pic_url = pic_url_temp.Replace(@"\/", "/");
                user_id = id;
                user_name = name;

                // DEFAULT hands control to the server login. INVITE loads the next
                // invitable-friend page, whose callback reports. ONLYSIMPLE reports OK at once and
                // then calls GetFriendList with no callback, which sets CallBack to null, so
                // friend results go unreported.
                if (LoginType == (int)eLoginType.DEFAULT)
                {
                    NetworkManager.Instance.Login(Constants.facebook, user_id, string.Empty, (_err, _ErrorMsg) =>
                    {
                        IsSendPK = false;
                        if (CallBack != null)
                            CallBack(_err, _ErrorMsg);
                    });
                }
                else if (LoginType == (int)eLoginType.INVITE)
                {
                    GetInviteFriendList();
                }
                else
                {
                    if (CallBack != null)
                        CallBack(NetworkManager.HttpResult.OK, string.Empty);
                    GetFriendList();
                }
            }
        }
        else {
            user_id = string.Empty;
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response");
        }
    }


    /**
    * Platform 바인드
    * @param _Type 타입
    * @param _callback 콜백
    */
    public void PlatformBind(int _Type, NetworkManager.CallbackResult _callback)
    {
        // Always opens the SDK read-permission login, even when a session exists. _Type decides
        // the follow-up in CallBack_PlatformBind.
        if (IsSendPK == true)
        {
            return;
        }

        IsSendPK = true;

        Debug.Log("!!! PlatformBind");

        CallBack = _callback;

        PlatformBindType = _Type;

        FB.LogInWithReadPermissions(Permissions1, PlatformBindResult);
    }

    /**
    * Platform 바인드 결과를 처리하는 함수.
    * @param result 결과
    */
    protected void PlatformBindResult(ILoginResult result)
    {
        Debug.Log("!!! PlatformBindResult");
        // Each failure branch reports through CallBack and leaves IsSendPK cleared, so the caller
        // can retry.
        IsSendPK = false;
        if (result == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Null Response");
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error);
        }
        else if (result.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, STR.Msg_FaceBookLoginCancel);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            // The token's user id and token string are stored, then "/me" is queried for the
            // display name and picture.
            IsSendPK = true;
            user_id = result.AccessToken.UserId;
            access_token = result.AccessToken.TokenString;
            FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_PlatformBindApiMe);
        }
        else
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Empty Response");
        }
    }

    /**
    * PlatformBind - Facebook Api 콜백함수
    * @param _Result 결과
    */
    private void Callback_PlatformBindApiMe(IGraphResult _IResult)
    {
        Debug.Log("!!! Callback_PlatformBindApiMe");
        IsSendPK = false;
        if (_IResult == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API : Null Response");
            return;
        }

        if (!string.IsNullOrEmpty(_IResult.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error);
        }
        else if (_IResult.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.RawResult);
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            Debug.Log("!!! Callback PlatformBind Api Me : Success Response = " + _IResult.RawResult);

            JSONObject Data = JSONObject.Parse(_IResult.RawResult);

            // Unlike the login path, the id is not compared with NetworkManager.Facebookid here;
            // the server call decides whether the bind succeeds.
            string id = Data.GetString("id");
            string raw_name = Data.GetString("name");
            string name = Constants.DecodeEncodedNonAsciiCharacters(raw_name);
            string pic_url_temp = Data.GetObject("picture").GetObject("data").GetString("url");

            IsSendPK = true;
            // The cleaned picture URL is only kept in pic_url for now and reaches UserData.PicUrl
            // only when the server confirms the bind.
            pic_url = pic_url_temp.Replace(@"\/", "/");
            user_id = id;
            user_name = name;

            // user_id goes in two argument positions, together with the decoded name and
            // UserData.Country; the reply goes to CallBack_PlatformBind.
            NetworkManager.Instance.PlatformBind(Constants.facebook, 0, user_id, user_id, user_name, GameManager.Instance.UserData.Country, CallBack_PlatformBind);
        }
        else
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response");
        }
    }

    /**
    * 페이스북 플랫폼 바인드 콜백
    * @param err 오류코드
    * @param _ErrorMsg 오류문자열
    */
    void CallBack_PlatformBind(NetworkManager.HttpResult err, string _ErrorMsg = "")
    {
        Debug.Log("!!! CallBack_PlatformBind : err = " + err);
        IsSendPK = false;
        // On failure, LogOut ends the SDK session and resets the paging state, so the next attempt
        // starts with a fresh login.
        if (err == NetworkManager.HttpResult.OK)
        {
            GameManager.Instance.UserData.PicUrl = pic_url;
        }
        else {
            LogOut();
        }

        // LOGIN reports the result and, on success, loads friends with no callback. SCREENSHOT
        // goes on to publish permission. Any other value is handled like INVITEFRIEND and loads
        // invitable friends, whose callback reports.
        if (PlatformBindType == (int)eFaceBookPlatformBindType.LOGIN)
        {
            if (CallBack != null)
                CallBack(err, _ErrorMsg);

            if (err == NetworkManager.HttpResult.OK)
                GetFriendList();
        }
        else if (PlatformBindType == (int)eFaceBookPlatformBindType.SCREENSHOT)
        {
            if (err == NetworkManager.HttpResult.OK)
            {
                // GetFriendList replaces CallBack with its own lambda. Saving the caller's
                // delegate here and putting it back inside the lambda lets the permission and
                // upload steps report to the original caller. The friend result itself is ignored.
                NetworkManager.CallbackResult callback = CallBack;
                // GetFriendList returns false when there is no session or the list is complete; in
                // that case CallBack is untouched and publish permission is requested at once.
                if (!GetFriendList((_friendErr, _friendMsg) =>
                {
                    CallBack = callback;
                    FB.LogInWithPublishPermissions(Permissions2, Callback_SetPublishPermission);
                }))
                    FB.LogInWithPublishPermissions(Permissions2, Callback_SetPublishPermission);
            }
            else
            {
                if (CallBack != null)
                    CallBack(err, _ErrorMsg);
            }
        }
        else
        {
            if (err == NetworkManager.HttpResult.OK)
                GetInviteFriendList();
            else {
                if (CallBack != null)
                    CallBack(err, _ErrorMsg);
            }
        }
    }
    #endregion

    /***************************************************************************/
    /*************************< ScreenShot Function *******************************/
    /***************************************************************************/
    #region ScreenShot
    /**
    * 스크린샷
    * @param _Msg 메시지
    * @param _callback 콜백
    */
    public void UploadScreenShot(string _Msg, NetworkManager.CallbackResult _callback)
    {
        // Rejected silently while busy, like the other entry points. The message is kept in Msg,
        // because the upload can start several callbacks later.
        if (IsSendPK == true)
        {
            return;
        }

        IsSendPK = true;

        CallBack = _callback;

        Msg = _Msg;

        // With a session, the upload starts directly if the token already has publish_actions, and
        // otherwise publish permission is requested first.
        if (IsLoggedIn == true)
        {
            if (AccessToken.CurrentAccessToken != null && AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
            {
                StartCoroutine(TakeScreenshot(Msg));
            }
            else
            {
                FB.LogInWithPublishPermissions(Permissions2, Callback_SetPublishPermission);
            }
        }
        else
        {
            // Without a session, an account known to the server means re-login with read
            // permissions; with no known account, the user is asked to bind one.
            if (NetworkManager.Instance.IsFacebookID == true)
            {
                FB.LogInWithReadPermissions(Permissions1, UploadScreenShotResult);
            }
            else
            {
                // Must be cleared before the dialog: the Yes handler calls PlatformBind, which
                // returns at once while IsSendPK is set.
                IsSendPK = false;

                uMsgBox_YesNo.Value sendData = new uMsgBox_YesNo.Value(STR.Title_FaceBookPlatformBind, STR.Msg_UploadScreenShotFaceBookPlatformBind, eCautionButtonType.YES_NO, Callback_UploadScreenShotPlatformBindYes, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, sendData);
            }
        }
    }

    /**
    * % - 유니버설 페이스북 바인드 예 콜백
    */
    void Callback_UploadScreenShotPlatformBindYes()
    {
        Debug.Log("!!! Callback_UploadScreenShotPlatformBindYes");
        // Passes on the CallBack saved by UploadScreenShot, so the bind chain reports to the
        // screenshot caller.
        PlatformBind((int)eFaceBookPlatformBindType.SCREENSHOT, CallBack);
    }

    /**
    * Facebook Login결과를 처리하는 함수.
    * @param result 결과
    */
    protected void UploadScreenShotResult(ILoginResult result)
    {
        IsSendPK = false;
        if (result == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Null Response");
            return;
        }

        Debug.Log("!!! UploadScreenShotResult : RawResult = " + result.RawResult);

        if (!string.IsNullOrEmpty(result.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error);
        }
        else if (result.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, STR.Msg_FaceBookLoginCancel);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            // Needs an exact match with NetworkManager.Facebookid. Any other account goes through
            // LogOut, which also resets friend paging, and then gets Msg_AnotherFaceBookLogin.
            if (NetworkManager.Instance.Facebookid == result.AccessToken.UserId)
            {
                IsSendPK = true;
                user_id = result.AccessToken.UserId;
                access_token = result.AccessToken.TokenString;
                FB.API("/me?fields=picture,name,email", HttpMethod.GET, Callback_UploadScreenShotApiMe);
            }
            else
            {
                LogOut();
                if (CallBack != null)
                    CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, STR.Msg_AnotherFaceBookLogin);
            }
        }
        else
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback FBLogin : Empty Response");
        }
    }

    /**
    * Facebook Api 콜백함수
    * @param _Result 결과
    */
    private void Callback_UploadScreenShotApiMe(IGraphResult _IResult)
    {
        IsSendPK = false;
        if (_IResult == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API : Null Response");
            return;
        }

        Debug.Log("!!! Callback_UploadScreenShotApiMe : RawResult = " + _IResult.RawResult);
        if (!string.IsNullOrEmpty(_IResult.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error);
        }
        else if (_IResult.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.RawResult);
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            Debug.Log("!!! Callback API Me : Success Response = " + _IResult.RawResult);

            JSONObject Data = JSONObject.Parse(_IResult.RawResult);
            // A body that does not parse is reported like an empty response.
            if (Data != null)
            {
                string id = Data.GetString("id");
                string raw_name = Data.GetString("name");
                string name = Constants.DecodeEncodedNonAsciiCharacters(raw_name);
                string pic_url_temp = Data.GetObject("picture").GetObject("data").GetString("url");

                IsSendPK = true;
                pic_url = pic_url_temp.Replace(@"\/", "/");
                GameManager.Instance.UserData.PicUrl = pic_url;
                user_id = id;
                user_name = name;

                // The confirmed Facebook id and provider constant are written to PlayerPrefs under
                // the FBID and PID keys.
                UnityEngine.PlayerPrefs.SetString(Constants.PlayerPrefs.FBID, user_id);
                UnityEngine.PlayerPrefs.SetString(Constants.PlayerPrefs.PID, Constants.facebook);

                // Publish permission is always requested at this point, even if the token already
                // holds it. Success continues in Callback_SetPublishPermission, which takes the
                // screenshot.
                FB.LogInWithPublishPermissions(Permissions2, Callback_SetPublishPermission);
            }
            else
            {
                if (CallBack != null)
                    CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response");
            }
        }
        else
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback API Me : Empty Response");
        }
    }

    /**
    * Facebook Permission 처리.
    * @param result 콜백
    */
    private void Callback_SetPublishPermission(ILoginResult result)
    {
        IsSendPK = false;
        if (result == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback PublishPermission : Null Response");
            return;
        }

        Debug.Log("!!! Callback_SetPublishPermission : RawResult = " + result.RawResult);
        if (!string.IsNullOrEmpty(result.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error);
        }
        else if (result.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, STR.Msg_FaceBookLoginCancel);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            // Starts the capture with the message saved earlier; IsSendPK stays cleared while the
            // coroutine waits for the frame.
            StartCoroutine(TakeScreenshot(Msg));
        }
        else {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback PublishPermission : Empty Response");
        }
    }

    /**
    * Screen 획득
    * @param _Msg 메시지
    */
    IEnumerator TakeScreenshot(string _Msg)
    {
        // Waits until the frame is fully rendered, because ReadPixels copies from the current
        // render target and would otherwise capture a partly drawn frame.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        // A full-screen RGB24 texture without mipmaps. For example, 1920×1080 holds 1920×1080×3 =
        // 6,220,800 bytes before PNG compression.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        byte[] screenshot = tex.EncodeToPNG();
        // Only the PNG bytes are needed after encoding, so the texture is destroyed at once
        // instead of one texture staying alive per upload.
        DestroyImmediate(tex);

        // Turns literal backslash-n pairs in the message into real line breaks, so "A\nB" is
        // posted as two lines.
        _Msg = _Msg.Replace(@"\n", "\n");

        var wwwForm = new WWWForm();
        // The "image" and "caption" fields make up the multipart POST body for "/me/photos"; the
        // file name is only a label.
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        wwwForm.AddField("caption", _Msg);

        // Callback_Screenshot ends the chain and gives the caller its final result.
        FB.API("/me/photos", HttpMethod.POST, Callback_Screenshot, wwwForm);
    }

    /**
    * Screen 획득 콜백
    * @param _Result 결과
    */
    void Callback_Screenshot(IGraphResult _IResult)
    {
        // This is the last step of the upload: OK is reported only for a non-empty body with no
        // error or cancel.
        IsSendPK = false;
        if (_IResult == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "ScreenShot : Null Response");
            return;
        }

        Debug.Log("!!! Callback_Screenshot : RawResult = " + _IResult.RawResult);
        if (!string.IsNullOrEmpty(_IResult.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error);
        }
        else if (_IResult.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.RawResult);
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.OK, string.Empty);
        }
        else
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "ScreenShot : Empty Response");
        }
    }
    #endregion

    /***************************************************************************/
    /**************************< Friend Function *********************************/
    /***************************************************************************/
    #region Friend
    /**
    * 친구 목록 요청
    * @param _callback 콜백
    */
    public bool GetFriendList(NetworkManager.CallbackResult _callback = null)
    {
        // Works only with a session and while pages remain; otherwise it returns false without
        // touching CallBack, so callers can fall back. When it runs, it overwrites whatever
        // delegate was stored, with null if no argument is given.
        if (FB.IsLoggedIn == true && IsFriendListFinish == false)
        {
            CallBack = _callback;
            // The first page is requested without a cursor and later pages pass the saved "after"
            // cursor. With a limit of 25 the first request is "/me/friends?pretty=0&limit=25".
            if (NextFriendList == null || NextFriendList.Length == 0)
            {
                FB.API("/me/friends?pretty=0&limit=" + FriendCountLimit.ToString("0"), HttpMethod.GET, Callback_FriendList);
            }
            else
            {
                FB.API("/me/friends?pretty=0&limit=" + FriendCountLimit.ToString("0") + "&after=" + NextFriendList, HttpMethod.GET, Callback_FriendList);
            }
            return true;
        }
        return false;
    }

    /**
    * 페이스북 친구목록 Api 응답.
    * @param _Result 결과
    */
    void Callback_FriendList(IGraphResult _IResult)
    {
        // The Graph reply ends the chain for this page, so the busy flag is released before the
        // result is checked.
        IsSendPK = false;
        if (_IResult == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_FriendList : Null Response");
            return;
        }

        Debug.Log("!!! Callback_FriendList : RawResult = " + _IResult.RawResult);
        if (!string.IsNullOrEmpty(_IResult.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error);
        }
        else if (_IResult.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.RawResult);
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            // Counts the page size requested, not the entries received: after two pages it is 50
            // even if only 30 friends came back.
            FriendCountOffset += FriendCountLimit;

            JSONObject Data = JSONObject.Parse(_IResult.RawResult);
            if (Data != null)
            {
                JSONArray FriendList = Data.GetArray("data");
                JSONObject Paging = Data.GetObject("paging");
                // More pages exist only when both a "next" link and a cursors.after value are
                // present; any missing part marks the list finished, so GetFriendList stops
                // sending requests.
                if (Paging != null && Paging.ContainsKey("next") && Paging.ContainsKey("cursors"))
                {
                    if (Paging.GetObject("cursors").ContainsKey("after") == true)
                    {
                        NextFriendList = Paging.GetObject("cursors").GetString("after");
                    }
                    else
                    {
                        NextFriendList = string.Empty;
                        IsFriendListFinish = true;
                    }
                }
                else
                {
                    NextFriendList = string.Empty;
                    IsFriendListFinish = true;
                }

                // The local FriendList array hides the field of the same name, hence "this.". Ids
                // build up in the field across pages, and the whole list is sent each time: 25 ids
                // on page one, then 35 if page two adds 10.
                if (FriendList != null && FriendList.Length > 0)
                {
                    int iLen = FriendList.Length;
                    for (int i = 0; i < iLen; ++i)
                    {
                        string token = FriendList[i].Obj.GetString("id");
                        this.FriendList.Add(token);
                    }

                    // The server's reply is handled in Callback_FindFBFriendList, which reports to
                    // CallBack.
                    NetworkManager.Instance.SendFaceBook(this.FriendList.ToArray(), Callback_FindFBFriendList);
                }
                else
                {
                    // An empty page reports OK without a server call.
                    if (CallBack != null)
                        CallBack(NetworkManager.HttpResult.OK, string.Empty);
                }
            }
            else
            {
                // A body that does not parse is treated as the end of the list and still reports
                // OK.
                NextFriendList = string.Empty;
                IsFriendListFinish = true;
                if (CallBack != null)
                    CallBack(NetworkManager.HttpResult.OK, string.Empty);
            }
        }
        else
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_FriendList : Empty Response");
        }
    }

    /**
    * 서버에 있는 친구목록을 얻는 콜백.
    * @param _err 오류코드
    * @param _json json객체
    */
    void Callback_FindFBFriendList(NetworkManager.HttpResult _err, JSONObject _json)
    {
        // UserData is updated only on OK; the error code is passed on with an empty message either
        // way.
        if (_err == NetworkManager.HttpResult.OK)
        {
            GameManager.Instance.UserData.FromJsonObjectFBFriend(_json);
        }
        if (CallBack != null)
            CallBack(_err, string.Empty);
    }
    #endregion

    /***************************************************************************/
    /**********************< InvitingFriend Function *****************************/
    /***************************************************************************/
    #region InvitingFriend
    /**
    * 모바일 앱을 사용하는 초대 가능한 친구 목록을 전송
    * @param _callback 콜백
    */
    public bool SendInviteFriendList(NetworkManager.CallbackResult _callback)
    {
        // Returns false when busy or when all invitable pages have been received. True means a
        // request, a re-login or a bind dialog was started.
        if (IsSendPK == true)
            return false;

        if (IsInviteFriendListFinish == true)
            return false;

        IsSendPK = true;
        CallBack = _callback;
        // With a session the next page is loaded directly. Otherwise LoginType INVITE makes the
        // "/me" callback load the page after re-login.
        if (IsLoggedIn == true)
        {
            GetInviteFriendList();
        }
        else
        {
            if (NetworkManager.Instance.IsFacebookID == true)
            {
                LoginType = (int)eLoginType.INVITE;
                FB.LogInWithReadPermissions(Permissions1, LoginResult);
            }
            else
            {
                // Cleared before the dialog so the Yes handler's PlatformBind call is not
                // rejected; the loading indicator is hidden so the dialog is visible.
                IsSendPK = false;

                GameManager.Instance.ShowLoading(false);

                uMsgBox_YesNo.Value sendData = new uMsgBox_YesNo.Value(STR.Title_FaceBookPlatformBind, STR.Msg_FriendListFaceBookPlatformBind, eCautionButtonType.YES_NO, Callback_InviteFriendListPlatformBindYes, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, sendData);
            }
        }
        return true;
    }

    /**
    * % - 유니버설 페이스북 바인드 예 콜백
    */
    void Callback_InviteFriendListPlatformBindYes()
    {
        Debug.Log("!!! Callback_UploadScreenShotPlatformBindYes");
        // Binds with INVITEFRIEND, so a successful bind loads invitable friends and reports to the
        // same CallBack.
        PlatformBind((int)eFaceBookPlatformBindType.INVITEFRIEND, CallBack);
    }

    /**
    * 초대 가능한 친구 목록 요청
    */
    void GetInviteFriendList()
    {
        // Sets neither IsSendPK nor CallBack; it depends on the caller having set both. The first
        // page adds pretty=0 and later pages send only the limit (15) and the "after" cursor.
        if (NextInviteFriendList == null || NextInviteFriendList.Length == 0)
        {
            FB.API("/me/invitable_friends?pretty=0&limit=" + InviteFriendCountLimit.ToString("0"), HttpMethod.GET, Callback_InviteFriendList);
        }
        else
        {
            FB.API("/me/invitable_friends?limit=" + InviteFriendCountLimit.ToString("0") + "&after=" + NextInviteFriendList, HttpMethod.GET, Callback_InviteFriendList);
        }
    }

    /**
    * 초대 가능한 페이스북 친구목록 Api 응답.
    * @param _Result 결과
    */
    void Callback_InviteFriendList(IGraphResult _IResult)
    {
        IsSendPK = false;
        if (_IResult == null)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_FriendList : Null Response");
            return;
        }

        if (!string.IsNullOrEmpty(_IResult.Error))
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.Error);
        }
        else if (_IResult.Cancelled)
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, _IResult.RawResult);
        }
        else if (!string.IsNullOrEmpty(_IResult.RawResult))
        {
            // Grows by the page size of 15 for each successful response, whatever the number of
            // entries.
            InviteFriendCountOffset += InviteFriendCountLimit;

            JSONObject Data = JSONObject.Parse(_IResult.RawResult);
            JSONArray FriendList = Data.GetArray("data");
            // A missing paging object, or paging without "next", cursors or "after", marks the
            // invitable list finished.
            if (Data != null && Data.ContainsKey("paging"))
            {
                JSONObject Paging = Data.GetObject("paging");
                if (Paging.ContainsKey("next") && Paging.ContainsKey("cursors"))
                {
                    if (Paging.GetObject("cursors").ContainsKey("after") == true)
                    {
                        NextInviteFriendList = Paging.GetObject("cursors").GetString("after");
                    }
                    else
                    {
                        NextInviteFriendList = string.Empty;
                        IsInviteFriendListFinish = true;
                    }
                }
                else
                {
                    NextInviteFriendList = string.Empty;
                    IsInviteFriendListFinish = true;
                }
            }
            else
            {
                NextInviteFriendList = string.Empty;
                IsInviteFriendListFinish = true;
            }

            // Each entry becomes an FBFriend appended to UserData.InviteFBFriendList, so pages
            // build up until InitFBData clears the list.
            if (FriendList.Length > 0)
            {
                int iLen = FriendList.Length;
                for (int i = 0; i < iLen; ++i)
                {
                    FBFriend Item = new FBFriend(FriendList[i].Obj);
                    GameManager.Instance.UserData.InviteFBFriendList.Add(Item);
                }
            }

            // OK is reported even when the page had no entries.
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.OK, string.Empty);
        }
        else
        {
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Callback_InviteFriendList : Empty Response");
        }
    }

    /**
    * 초대링크 선택되어 있는 페이스북친구 요청
    * @param _callback 콜백
    */
    public void SendInvitingFriends(bool _IsAllCheck, NetworkManager.CallbackResult _callback)
    {
        // The loading indicator shown here is hidden by InviteFriendListResult whatever the
        // result.
        GameManager.Instance.ShowLoading(true);
        CallBack = _callback;
        int Count = 0;
        InviteFriendList.Clear();
        // Collects the tokens of selected friends in list order and stops at 50. For example, with
        // 60 selected, the first 50 are sent and the other 10 stay selected.
        for (int i = 0; i < GameManager.Instance.UserData.InviteFBFriendList.Count; i++)
        {
            if (GameManager.Instance.UserData.InviteFBFriendList[i].IsSelected == true)
            {
                InviteFriendList.Add(GameManager.Instance.UserData.InviteFBFriendList[i].token);
                Count++;
                if (Count >= 50)
                    break;
            }
        }

        // Opens the SDK app-request dialog for the collected tokens, with a fixed message and an
        // empty title; the result goes to InviteFriendListResult.
        FB.AppRequest(
            message: "Come play this great game!",
            to: InviteFriendList,
            filters: null,
            excludeIds: null,
            maxRecipients: null,
            data: null,
            title: string.Empty,
            callback: InviteFriendListResult
        );
    }

    /// <summary>
    /// Hides the loading indicator in every case, then reports to the CallBack saved by
    /// SendInvitingFriends.
    /// </summary>
    protected void InviteFriendListResult(IResult result)
    {
        GameManager.Instance.ShowLoading(false);
        Debug.Log("!!! HandleResult");
        if (result == null)
        {
            Debug.Log("!!! Null Response");
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Null Response");
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("!!! Error Response:\n" + result.Error);
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log("!!! Cancelled Response:\n" + result.RawResult);
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Cancelled : " + result.RawResult);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("!!! Success Response:\n" + result.RawResult);
            // On success, each sent token is removed from UserData.InviteFBFriendList, first match
            // only. The break after RemoveAt keeps the inner index valid, and tokens not found are
            // skipped. Errors and cancels leave the picker list unchanged.
            for (int i = 0; i < InviteFriendList.Count; i++)
            {
                for (int j = 0; j < GameManager.Instance.UserData.InviteFBFriendList.Count; j++)
                {
                    if (GameManager.Instance.UserData.InviteFBFriendList[j].token == InviteFriendList[i])
                    {
                        GameManager.Instance.UserData.InviteFBFriendList.RemoveAt(j);
                        break;
                    }
                }
            }
            // Cleared only after success; on failure the tokens stay until the next
            // SendInvitingFriends clears them at its start.
            InviteFriendList.Clear();
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.OK, string.Empty);
        }
        else
        {
            Debug.Log("!!! Empty Response\n");
            if (CallBack != null)
                CallBack(NetworkManager.HttpResult.ERR_HTTP_ERROR, "Empty Response");
        }
    }
    #endregion

    /***************************************************************************/
    /**************************< Virable ******************************************/
    /***************************************************************************/
    #region Virable
    /**
    * 유저 아이디
    */
    public string user_id = string.Empty;

    /**
    * 페이스북 토큰
    */
    public string access_token = string.Empty;

    /**
    * 유저 이름
    */
    public string user_name = string.Empty;

    /**
    * 프로필 이미지
    */
    public string pic_url;

    /**
    * 유저 이메일
    */
    public string user_email = string.Empty;

    /**
    * Login시 필수
    */
    private List<string> Permissions1 = new List<string>() { "public_profile", "email", "user_friends", "user_photos" };

    /**
    * 스크린샷 & 초대초대시 권한 처리
    */
    private List<string> Permissions2 = new List<string>() { "publish_actions" };

    /**
    * 응답 대기 여부
    */
    private bool IsSendPK;

    /**
    * 페이스북 플랫폼 바인드 타입
    * eFaceBookPlatformBindType
    */
    private int PlatformBindType;

    /**
    * 로그인 타입
    * eLoginType
    */
    private int LoginType;

    /**
    * 콜백
    */
    private NetworkManager.CallbackResult CallBack;
    private NetworkManager.ActionResult Action;
    private NetworkManager.onCallBack OnCallBack;

    /**
    * 메시지
    */
    private string Msg;

    /**
    * 페이스북 응답을 카운팅한다( _limit 증가)
    */
    int FriendCountOffset;

    /**
    * 페이스북 응답을 카운팅한다( _limit 증가)
    */
    int InviteFriendCountOffset;

    /**
    * 페이스북 친구목록 수신 완료
    */
    bool IsFriendListFinish;

    /**
    * 초대 가능한 페이스북 친구목록 수신 완료
    */
    bool IsInviteFriendListFinish;

    /**
    * 초대할 친구 목록(token)
    */
    List<string> InviteFriendList = new List<string>();

    /**
    * 페이스북 친구 목록(ID)
    */
    List<string> FriendList = new List<string>();
    
    /**
    * 페이스북 친구를 한번 요청할 리밋 카운트
    */
    int FriendCountLimit = 25;

    /**
    * 다음 친구목록을 요청할 커서
    */
    string NextFriendList = string.Empty;

    /**
    * 초대 가능한 페이스북 친구를 한번 요청할 리밋 카운트
    */
    int InviteFriendCountLimit = 15;

    /**
    * 다음 초대 가능한 친구목록을 요청할 커서
    */
    string NextInviteFriendList = string.Empty;
    #endregion
}
