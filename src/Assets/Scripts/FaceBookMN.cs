/*
 * Runs the game's Facebook features: SDK setup and login, screenshot capture and photo upload,
 * link and feed sharing, friend requests and a like-page reward. Login asks for publish
 * permission. loginNextEvent records which action AuthCallback should resume after a successful
 * login: 1 screenshot, 2 friend request, 3 link share. TakeScreenshot fills the screenshot bytes
 * and the preview texture, UploadScreenShot posts them to me/photos, and HandleResult passes the
 * returned post id through _imageUID to GetScreenShotPhoto. Player flags and the invited-friend
 * list live on GameData.Instance._playerData and are persisted with GameData.Instance.SaveData.
 */
using System.Collections;
using UnityEngine;
using Facebook.MiniJSON;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using LitJson;

public class FaceBookMN : MonoBehaviour
{
    /// <summary>
    /// Status and LastResponse hold the text of the latest SDK result, as set by HandleResult,
    /// FeedResult and OnHideUnity. This code only writes and logs them.
    /// </summary>
    public string Status;
    public string LastResponse;

    public UITexture _screenShotTexture;

    /// <summary>
    /// PNG bytes of the last capture from TakeScreenshot. The upload form sends these, so an upload
    /// depends on a capture having run first.
    /// </summary>
    private byte[] screenshot;

    public UIInput _message;
    public UILabel _loginState;
    public UILabel _friendCount;
    public UILabel _currentLoginState;
    public UILabel _currentInvitedFriend;

    public UIInput _facebookMent;

    /// <summary>
    /// The action to resume after login: 0 none, 1 screenshot capture, 2 friend request, 3 link
    /// share, as dispatched in AuthCallback.
    /// </summary>
    public int loginNextEvent = 0;

    public GameObject _screenShotResultObj;

    public string jsonTest;

    /// <summary>
    /// Copied from AccessToken.CurrentAccessToken on login. GetScreenShotPhoto and FeedShare read
    /// the current token directly instead.
    /// </summary>
    private string _accessToken;
    private string _userID;
    bool ScreenShotTest = false;

    public List<GameObject> _socialList = new List<GameObject>();

    /// <summary>
    /// Full path of the PNG that TakeScreenshot writes under the persistent data folder. It stays
    /// empty until the first capture.
    /// </summary>
    public string destination = string.Empty;

    private void Awake() 
    {
        // Registers this instance on the GameData singleton so other managers can reach it. Doing
        // this in Awake means the reference exists before any Start runs.
        GameData.Instance._faceBookMN = this;
    }

    private void Start()
    {
        loginNextEvent = 0;
    }

    /// <summary>
    /// FB.Init is asynchronous and sets the login labels later in OnInitComplete. When the SDK is
    /// already initialized, only the app activation is logged. The friend-count label is filled in
    /// immediately in both cases.
    /// </summary>
    public void InitFaceBook()
    {
        if (!Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.Init(OnInitComplete, OnHideUnity, null);
        }
        else
        {
            Facebook.Unity.FB.ActivateApp();
        }

        // The list can be null in loaded player data. Creating it here keeps the Count read below
        // from failing.
        if (GameData.Instance._playerData._faceBookFriendList == null)
        {
            GameData.Instance._playerData._faceBookFriendList = new List<string>();
        }

        _friendCount.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FACEBOOK_MENT3"), GameData.Instance._playerData._faceBookFriendList.Count.ToString());
    }

    public void LoginState()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            _loginState.text = Localization.Get("UI_TITLE_195");
            _currentLoginState.text = Localization.Get("UI_TITLE_198");
        }
        else
        {
            _currentLoginState.text = Localization.Get("UI_TITLE_199");
            _loginState.text = Localization.Get("UI_TITLE_193");
        }
    }

    /// <summary>
    /// Callback for FB.Init. It picks the same labels as LoginState, and on failure it only logs,
    /// leaving the labels untouched.
    /// </summary>
    void OnInitComplete()
    {
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.ActivateApp();

            if (Facebook.Unity.FB.IsLoggedIn)
            {
                _currentLoginState.text = Localization.Get("UI_TITLE_198");
                _loginState.text = Localization.Get("UI_TITLE_195");
            }
            else
            {
                _currentLoginState.text = Localization.Get("UI_TITLE_199");
                _loginState.text = Localization.Get("UI_TITLE_193");
            }
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    /// <summary>
    /// Works as a toggle. When logged in, it logs out and resets the labels. Otherwise it requests
    /// the publish_actions permission, and the flow continues in AuthCallback.
    /// </summary>
    public void LoginWithPublishPermission()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            Facebook.Unity.FB.LogOut();
            _currentLoginState.text = Localization.Get("UI_TITLE_199");
            _loginState.text = Localization.Get("UI_TITLE_193");
            Debug.Log("Logout");
        }
        else
        {
            List<string> permissions = new List<string>();
            permissions.Add("publish_actions");
            Facebook.Unity.FB.LogInWithPublishPermissions(permissions, AuthCallback);
        }
    }

    /// <summary>
    /// Called for both success and cancellation of the login dialog. Success is judged by
    /// FB.IsLoggedIn, not by the result object.
    /// </summary>
    void AuthCallback(Facebook.Unity.ILoginResult result)
    {
        Debug.Log(result);
        // Reset on every login result, whether or not the login succeeded.
        GameData.Instance._famouesMN.facebookUpload = false;

        if (Facebook.Unity.FB.IsLoggedIn)
        {
            Facebook.Unity.AccessToken accessToken = Facebook.Unity.AccessToken.CurrentAccessToken;

            _accessToken = accessToken.TokenString;

            Debug.Log(accessToken.UserId);
            _loginState.text = Localization.Get("UI_TITLE_195");
            _currentLoginState.text = Localization.Get("UI_TITLE_198");

            _userID = accessToken.UserId;

            foreach (string perm in accessToken.Permissions)
            {
                Debug.Log(perm);
            }

            // The flag is saved only the first time it changes, so repeated logins don't write the
            // data again.
            if (GameData.Instance._playerData.facebookLogin == false)
            {
                GameData.Instance._playerData.facebookLogin = true;
                GameData.Instance.SaveData();
            }

            // Resumes the action that triggered the login, then zeroes the field so a later login
            // doesn't repeat it. A failed login leaves the pending value in place, so the next
            // successful login still resumes it.
            switch(loginNextEvent)
            {
                case 1: FBSShotAndUpload(); break;
                case 2: FriendList(); break;
                case 3: ShareLink(); break;
            }
            loginNextEvent = 0;

            GameData.Instance._firebaseMN.LogEvent("FacebookLogin", "");
        }
        else
        {
            _currentLoginState.text = Localization.Get("UI_TITLE_199");
            _loginState.text = Localization.Get("UI_TITLE_193");
            Debug.Log("User cancelled login");
        }
    }

    public void FaceBookLogin()
    {
        LoginWithPublishPermission();


        // Set after the login call returns, regardless of whether the login finishes.
        Facebook.Unity.FB.Mobile.ShareDialogMode = Facebook.Unity.ShareDialogMode.AUTOMATIC;
    }

    /// <summary>
    /// When logged out, records event 1 so AuthCallback calls this method again after login.
    /// facebookUpload is set true on both paths.
    /// </summary>
    public void FBSShotAndUpload()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            StartCoroutine(FaceBookScreenShot());
            loginNextEvent = 0;
        }
        else
        {
            loginNextEvent = 1;
            LoginWithPublishPermission();
        }

        GameData.Instance._famouesMN.facebookUpload = true;


    }

    /// <summary>
    /// Runs TakeScreenshot as a nested coroutine and finishes when the capture sequence ends.
    /// </summary>
    public IEnumerator FaceBookScreenShot()
    {
        yield return StartCoroutine(TakeScreenshot());       
    }

    /// <summary>
    /// Shows the loading overlay before the upload, and HandleResult hides it when the API replies.
    /// When logged out, it starts a login without recording a pending event, so the upload has to
    /// be requested again.
    /// </summary>
    public void UploadScreenShot() 
    {
        if(Facebook.Unity.FB.IsLoggedIn)
        {
            GameData.Instance._loadingDelay.LoadingOnOff(true);
            StartCoroutine(FaceBookUploadScreenShot());
        }
        else
        {
            LoginWithPublishPermission();
        }
    }

    /// <summary>
    /// Posts the message text and the captured PNG as a form, with a file name made unique by the
    /// current tick count. The coroutine yields only once, and the reply arrives in HandleResult.
    /// </summary>
    public IEnumerator FaceBookUploadScreenShot()
    {
        WWWForm photoForm = new WWWForm();

        photoForm.AddField("message", _facebookMent.value);
        photoForm.AddBinaryData("image", screenshot, "GoFish" + System.DateTime.Now.Ticks + ".png");

        Facebook.Unity.FB.API("me/photos", Facebook.Unity.HttpMethod.POST, HandleResult, photoForm);

        yield return null;
    }

    /// <summary>
    /// Passed to FB.Init as the hide-Unity callback. It only records and logs whether the game is
    /// shown.
    /// </summary>
    void OnHideUnity(bool isGameShown)
    {
        Status = "Success - Check log for details";
        LastResponse = string.Format("Success Response: OnHideUnity Called {0}\n", isGameShown);
        Debug.Log("Is game shown: " + isGameShown);
    }


    /// <summary>
    /// Destroys the preview texture before clearing the reference, so the Texture2D created by
    /// TakeScreenshot is released.
    /// </summary>
    public void CloseSharePopup()
    {
        _screenShotResultObj.SetActive(false);
        _facebookMent.value = "";
        Destroy(_screenShotTexture.mainTexture);
        _screenShotTexture.mainTexture = null;
    }

    protected void HandleResult(Facebook.Unity.IResult result)
    {
        // The overlay and popup are closed and the message cleared before any checks, so the UI
        // resets even on a null or failed result.
        GameData.Instance._loadingDelay.LoadingOnOff(false);

        _screenShotResultObj.SetActive(false);
        _facebookMent.value = "";

        if (result == null)
        {
            Debug.Log("Null Response\n");
            return;
        }

        Status = null;
        LastResponse = null;

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Status = "Error - Check log for details";
            LastResponse = "Error Response:\n" + result.Error;
        }
        else if (result.Cancelled)
        {
            Status = "Cancelled - Check log for details";
            LastResponse = "Cancelled Response:\n" + result.RawResult;
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Status = "Success - Check log for details";
            LastResponse = "Success Response:\n" + result.RawResult;
        }
        else
        {
            LastResponse = "Empty Response\n";
        }

        Debug.Log(Status);
        Debug.Log(LastResponse);

        if (!string.IsNullOrEmpty(result.RawResult))
        {
            // For text that isn't a JSON object, the as-cast yields null, and the post lookup is
            // skipped.
            Dictionary<string, object> responseObject = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
            if (responseObject != null && responseObject.ContainsKey("id"))
            {
                string postId = responseObject["id"].ToString();
                Debug.Log(postId);
                // Kept in a field because GetScreenShotPhoto reads it when it starts.
                _imageUID = postId;
                StartCoroutine(GetScreenShotPhoto());
            }
                
        }
    }

    string _imageUID;

    public IEnumerator TakeScreenshot()
    {
        // ReadPixels copies the rendered screen, which is complete only at the end of the frame.
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;

        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        screenshot = tex.EncodeToPNG();

        // The capture is kept three ways: PNG bytes in screenshot, a file at destination, and the
        // Texture2D shown in the preview.
        destination = Path.Combine(Application.persistentDataPath, "ScreenShot.png");
        File.WriteAllBytes(destination, screenshot);

        // Destroys the previous preview texture before replacing it, so repeated captures don't
        // pile up textures.
        Destroy(_screenShotTexture.mainTexture);
        _screenShotTexture.mainTexture = tex;
        // The preview is always sized to 400 by 711, whatever the screen's aspect ratio.
        _screenShotTexture.SetDimensions(400, 711);

        // The two half-second real-time waits show the loading overlay for half a second before
        // the result popup opens. Real-time waits keep running when timeScale is zero.
        yield return new WaitForSecondsRealtime(0.5f);

        GameData.Instance._loadingDelay.LoadingOnOff(true);

        yield return new WaitForSecondsRealtime(0.5f);

        GameData.Instance._loadingDelay.LoadingOnOff(false);
        _screenShotResultObj.SetActive(true);
    }

    /// <summary>
    /// Requests the uploaded photo's images field as a check that the post exists. The response
    /// body isn't read; only completion without an error triggers the toast, EndUpload and hiding
    /// the overlay.
    /// </summary>
    public IEnumerator GetScreenShotPhoto()
    {
        Debug.Log(_imageUID);
        bool _errChk = false;

        string url = string.Format("https://graph.facebook.com/v2.7/{0}?fields=images&access_token={1}", _imageUID, Facebook.Unity.AccessToken.CurrentAccessToken.TokenString);


        WWW www = new WWW(url);
        float elapsedTime = 0.0f;

        // Wait for download to complete
        while (!www.isDone)
        {
            // The five-second limit adds up Time.deltaTime, so it is measured in scaled game time.
            elapsedTime += Time.deltaTime;
            if (elapsedTime >= 5.0f)
            {
                // Cancel on timeout
                _errChk = true;
                break;
            }
            yield return null;
        }

        // After a timeout isDone is still false, so this branch handles a timeout and a network
        // error the same way: it hides the overlay and disposes the request.
        if (!www.isDone || !string.IsNullOrEmpty(www.error))
        {
            _errChk = true;
            print("Error: " + www.error);
            GameData.Instance._loadingDelay.LoadingOnOff(false);
            www.Dispose();
            yield break;
        }

        if (_errChk == false)
        {
            GameData.Instance._uiMN.ToastPopup(Localization.Get("FACEBOOK_PIC_SHARE_END"));

            GameData.Instance._famouesMN.EndUpload();

            GameData.Instance._loadingDelay.LoadingOnOff(false);
        }

        www.Dispose();
    }

    /// <summary>
    /// Posts a feed story for the current user with a fixed link, localized texts and the given
    /// image address. FeedResult handles the reply.
    /// </summary>
    public void FeedShare(string _imageURL)
    {
        Debug.Log(_imageURL);

        Facebook.Unity.FB.FeedShare(
            Facebook.Unity.AccessToken.CurrentAccessToken.UserId,
            new Uri("https://studio.example/game"),
            Localization.Get("UI_TITLE_205"),
            Localization.Get("UI_TITLE_203"),
            Localization.Get("UI_TITLE_204"),
            new Uri(_imageURL),
             "", FeedResult);

    }

    /// <summary>
    /// Classifies the result like HandleResult. Only a non-empty success logs the analytics event
    /// and sets shareFacebookLink, and it saves only when that flag changes.
    /// </summary>
    protected void FeedResult(Facebook.Unity.IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response\n");
            return;
        }

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Status = "Error - Check log for details";
            LastResponse = "Error Response:\n" + result.Error;
            Debug.Log("FeedResult " + LastResponse);
        }

        else if (result.Cancelled)
        {
            Status = "Cancelled - Check log for details";
            LastResponse = "Cancelled Response:\n" + result.RawResult;
            Debug.Log("FeedResult " + LastResponse);
        }
        else if (!string.IsNullOrEmpty(result.RawResult))
        {
            Status = "Success - Check log for details";
            LastResponse = "Success Response:\n" + result.RawResult;
            Debug.Log("FeedResult " + LastResponse);

            GameData.Instance._firebaseMN.LogEvent("FacebookShareScreenShot", "");

            if(GameData.Instance._playerData.shareFacebookLink == false)
            {
                GameData.Instance._playerData.shareFacebookLink = true;
                GameData.Instance.SaveData();                
            }
        }
        else
        {
            LastResponse = "Empty Response\n";
        }

        Debug.Log(Status);
        Debug.Log(LastResponse);
    }


    public void ShareLink()
    {
        string _url = string.Empty;
        string _scraperUrl = string.Empty;

        // The global build flag picks the tracking link and a preview image. In other builds the
        // scraper string stays empty, so a null image is passed.
        if (GameData.Instance._inappPurchaseMN._globalBuildChk)
        {
            _url = "https://app.adjust.com/TRACKER_TOKEN";
            _scraperUrl = "http://i.imgur.com/WwVQDhe.png";
        }
        else
        {
            _url = "https://studio.example/game";
        }

        if (Facebook.Unity.FB.IsLoggedIn)
        {
            Facebook.Unity.FB.ShareLink(
                new Uri(_url),
                Localization.Get("UI_TITLE_205"),
                Localization.Get("UI_TITLE_203"),
                _scraperUrl == "" ? null : new Uri(_scraperUrl),
                ShareCallback);
        }
        else
        {
            // Records event 3 so AuthCallback runs ShareLink again after login.
            loginNextEvent = 3;
            LoginWithPublishPermission();
        }
    }

    /// <summary>
    /// A cancel or an error is only logged. Any other result, with or without a post id, sets
    /// shareFacebookLink, saves and logs the share event. Unlike FeedResult, it saves every time.
    /// </summary>
    protected void ShareCallback(Facebook.Unity.IShareResult result)
    {
        if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareCallback ShareLink Error: " + result.Error);
        }
        else if (!string.IsNullOrEmpty(result.PostId))
        {
            // Print post identifier of the shared content
            Debug.Log("ShareCallback Result" + result.RawResult);

            Debug.Log("ShareCallback " + result.PostId);

            GameData.Instance._playerData.shareFacebookLink = true;
            GameData.Instance.SaveData();

            GameData.Instance._firebaseMN.LogEvent("FacebookShare", "");
        }
        else
        {
            GameData.Instance._playerData.shareFacebookLink = true;
            GameData.Instance.SaveData();

            // Share succeeded without postID
            Debug.Log("ShareLink success!");

            GameData.Instance._firebaseMN.LogEvent("FacebookShare", "");
        }
    }

    /// <summary>
    /// Opens the mobile app-invite dialog with a fixed app link and preview image. The callback
    /// only logs the size of the result dictionary.
    /// </summary>
    public void InviteFriend()
    {
        Facebook.Unity.FB.Mobile.AppInvite(
            new Uri("https://fb.me/APP_LINK_ID"),
            new Uri("https://studio.example/game/title.jpg"),
            AppInviteCallback);
    }

    protected void AppInviteCallback(Facebook.Unity.IAppInviteResult result)
    {
        Debug.Log("AppInviteCallback Result " + result.ResultDictionary.Count);
    }

    /// <summary>
    /// Opens the app request dialog for both users and non-users of the app. When logged out, it
    /// records event 2 for AuthCallback.
    /// </summary>
    public void FriendList()
    {
        if(Facebook.Unity.FB.IsLoggedIn)
        {
            string title = "Welcome! and Enjoy this game!!";

            var filters = new List<object> { "app_non_users", "app_users" };

            Facebook.Unity.FB.AppRequest(title, null, filters, null, null, null, null, AppReqestCallback);
        }
        else
        {
            loginNextEvent = 2;
            LoginWithPublishPermission();
        }
    }

    /// <summary>
    /// Adds invited ids not already stored to the saved friend list, then refreshes the counter.
    /// For example, with stored [a, b] and a reply to "b,c", _values becomes [c], the list becomes
    /// [a, b, c], and the popup reports 1.
    /// </summary>
    protected void AppReqestCallback(Facebook.Unity.IAppRequestResult result)
    {
        // closed, cancelled or failed: no one invited
        if (result.ResultDictionary == null || !result.ResultDictionary.ContainsKey("to"))
        {
            return;
        }

        List<string> _values = new List<string>();
        char[] delimiter = new char[] { ',' };
        JsonData jsonText = JsonMapper.ToObject(result.RawResult);
        List<string> _jsonStr = new List<string>();

        // The "to" value parsed from RawResult with LitJson is turned into text and split on
        // commas into separate ids.
        string[] _invitedIds = jsonText["to"].ToString().Split(delimiter);

        for (int i = 0; i < _invitedIds.Length; i++)
        {
            _jsonStr.Add(_invitedIds[i]);
            Debug.Log("친구초대 결과2 " + _jsonStr[i]);
        }

        if(GameData.Instance._playerData._faceBookFriendList == null)
        {
            GameData.Instance._playerData._faceBookFriendList = new List<string>();
        }

        for (int i = 0; i < _jsonStr.Count; i++)
        {
            // Each id is compared only against the stored list, not against the other ids in the
            // same reply. With an empty stored list, every id is taken.
            if(GameData.Instance._playerData._faceBookFriendList.Count == 0)
            {
                _values.Add(_jsonStr[i].ToString());
            }
            else
            {
                bool _nameChk = true;
                for (int a = 0; a < GameData.Instance._playerData._faceBookFriendList.Count; a++)
                {
                    if (GameData.Instance._playerData._faceBookFriendList[a] == _jsonStr[i].ToString())
                    {
                        _nameChk = false;
                        break;
                    }
                }

                if (_nameChk)
                {
                    _values.Add(_jsonStr[i].ToString());
                }
            }            

            Debug.Log("친구 리스트 " + _jsonStr[i].ToString());
        }
        

        // Saving and the popup happen only when at least one new id was found. The count label and
        // the analytics event are updated on every reply that has a "to" entry.
        if(_values.Count > 0)
        {
            for(int i = 0 ;  i< _values.Count; i++)
            {
                GameData.Instance._playerData._faceBookFriendList.Add(_values[i]);
            }

            GameData.Instance.SaveData();

            string _text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FACEBOOK_MENT4"), _values.Count.ToString());

            GameData.Instance._uiMN.NoticePopupOpen(0, _text, null, "CloseAllNoticePopup", 0);
        }

        _friendCount.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FACEBOOK_MENT3"), GameData.Instance._playerData._faceBookFriendList.Count.ToString());

        GameData.Instance._firebaseMN.LogEvent("FacebookInvite", "");
    }

    /// <summary>
    /// Renders the friend counter again in the current language.
    /// </summary>
    public void ChangeFaceBookLanguage()
    {
        _friendCount.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FACEBOOK_MENT3"), GameData.Instance._playerData._faceBookFriendList.Count.ToString()); 
    }

    /// <summary>
    /// Opens the page in a browser. The reward notice appears only the first time, guarded by
    /// likeChk, which is saved at once. The notice's button calls LikeResult on this object.
    /// </summary>
    public void LikeSend()
    {
        Application.OpenURL("https://m.facebook.com/ExampleStudio");

        GameData.Instance._firebaseMN.LogEvent("FacebookLike", "");

        if(!GameData.Instance._playerData.likeChk)
        {
            string _text = Localization.Get("FACEBOOK_LIKE_RESPON");

            GameData.Instance._uiMN.NoticePopupOpen(0, _text, gameObject, "LikeResult", 0);

            GameData.Instance._playerData.likeChk = true;
            GameData.Instance.SaveData();
        }        
    }

    /// <summary>
    /// Shows the reward notice and grants 10 through DiaGet, with the same 10 inserted into the
    /// text.
    /// </summary>
    public void LikeResult()
    {
        string _text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("COUPONE_REWARD_1"), "10");

        GameData.Instance._uiMN.NoticePopupOpen(0, _text, null, "CloseAllNoticePopup", 0);

        GameData.Instance._gm.DiaGet(10);
    }

    void LikeCallback(Facebook.Unity.IResult result)
    {
        Debug.Log("좋아요 결과" + result.RawResult);
    }
}
