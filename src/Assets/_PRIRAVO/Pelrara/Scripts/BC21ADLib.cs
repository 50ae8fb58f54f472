/*
 * Fetches ads from a remote server and shows them as front, mid, alert, icon, in-game and end
 * popups on a Unity canvas, through one scene instance reached by static methods. Most public Req
 * methods first check the plugin's ad-free and usage flags; RequestADInfo then runs GetADInfo,
 * which picks codes from plugin data, POSTs them and parses the JSON reply into ADInfo records,
 * and after that starts UpdateUI to fill and activate the matching GameObject. Front and mid share
 * adInfoFrtMd, alert uses adInfoAlert, and icon, in-game and end share the adInfo array, so a
 * later fetch of one kind replaces what its partners were showing. Downloaded images are cached as
 * PNG files under the temporary cache path, and while a popup is open the mouse and touch input of
 * every UICamera is switched off.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using BecomeSDK;
using UnityEngine.UI;

public class BC21ADLib : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the static API dereferences it without a null check (only Init checks), so
    /// calls made before Awake throw.
    /// </summary>
    private static BC21ADLib instance { get; set; }

    private const string url = "http://adserver.example/adlist/excuteGetADList.ctv";
    /// <summary>
    /// Page size for the scrolling ad lists: each UpdateIconADList pass adds items until the index
    /// reaches the next multiple of this value.
    /// </summary>
    private const int addListCnt = 12;
    private enum CPMType { CPM, LiveCPM, AlertCPM, AppsCPM }
    /// <summary>
    /// Values are matched to ADType by position when a click is reported: front→C, mid→L, alert→AL,
    /// icon→M, ingame→A, end→O.
    /// </summary>
    private enum STType { C, L, AL, M, A, O }
    public enum ADType { front, mid, alert, icon, ingame, end, }
    /// <summary>
    /// Used as an array index throughout (portrait 0, landscape 1), so the per-orientation
    /// inspector arrays must be ordered the same way.
    /// </summary>
    public enum Orientation { portrait, landscape }
    public enum Domain { _21G, _7DAY, _0BACK, _1SEC }
    public static Domain domain;
    public static Orientation orientation;
    public enum AniType { position, scale, none, }
    public static string URLSchemes;

    [System.Serializable]
    private class ADInfo
    {
        public int idx;
        public ADType type;
        public string code;
        public string pkgName;
        public string urlSchemes;
        public string imageURL;
        public string link;
        public string name;
        public string content;
        public string graphicImageURL;

        public ADInfo()
        {
        }

        public ADInfo(int idx, ADType type, string code, string pkgName, string urlSchemes, string imageURL, string link, string name = null, string content = null, string graphicImageURL = null)
        {
            this.idx = idx;
            this.type = type;
            this.code = code;
            this.pkgName = pkgName;
            this.urlSchemes = urlSchemes;
            this.imageURL = imageURL;
            this.link = link;
            this.name = name;
            // The @ literal matches a backslash followed by r, n (four characters) in the server
            // text and turns it into a real newline.
            if (content != null)
                this.content = content.Replace(@"\r\n", "\n");
            this.graphicImageURL = graphicImageURL;
        }
    }
    

    /// <summary>
    /// Type of the most recent RequestADInfo call; it is set before the fetch finishes.
    /// </summary>
    private ADType adType;
    /// <summary>
    /// Shared by front and mid: starting either request clears it, so a mid fetch discards the
    /// front ad's data and the reverse.
    /// </summary>
    private ADInfo adInfoFrtMd;
    private ADInfo adInfoAlert;
    /// <summary>
    /// Shared by icon, in-game and end fetches; each of these replaces the whole array, and list
    /// paging and OpenURL index into whichever one came last.
    /// </summary>
    private ADInfo[] adInfo;
    private Vector2 ingameADPos;
    /// <summary>
    /// Guards the public UpdateIconADList overload so scroll events don't start a second paging
    /// pass while one is still adding items.
    /// </summary>
    private bool isLodingList;
    /// <summary>
    /// Set by _ReqADAlert; once true, ReqADFront returns at once, so the front ad runs at most once
    /// per run of the app.
    /// </summary>
    private bool isClosedADFront;
    private System.Action ADFrontDel;
    private string language;
    private string cachePath { get { return Application.temporaryCachePath + "/"; } }
    /// <summary>
    /// Example: domain _21G gives "DAY7AD/_21G/", to which SetDomainUI adds the language folder and
    /// sprite name for Resources.Load.
    /// </summary>
    private string domainResPath { get { return "DAY7AD/" + domain + "/"; } }
    private AniType aniType = AniType.none;
    /// <summary>
    /// Index 0 gates the main banner and index 1 the in-game banner when popups close.
    /// </summary>
    private bool[] useBanner = new bool[2] { false, false };

    public CanvasScaler cs;
    public GameObject front;
    public GameObject mid;
    public GameObject alert;
    public GameObject alert1sec;
    public GameObject[] icon;
    public GameObject[] end;
    public GameObject[] end1sec;
    public Image[] midImage;
    public Image[] alertImage;
    public Image[] iconImage;
    public Image[] endPortImage;
    public Image[] endLandImage;
    public Text[] textAlert;
    public Text[] textAlert1sec;
    public RawImage[] endGraphicImage;
    public GameObject iconADPrefab;
    public GameObject end1secADPrefab;
    public Transform iconParent;
    public Transform[] endParent;
    public Transform[] endParent1sec;



    /// <summary>
    /// Static wrappers read the single instance, so they throw if no BC21ADLib has woken yet.
    /// </summary>
    public static bool IsClosedADFront { get { return instance.isClosedADFront; } }
    public static bool IsActiveADMid { get { return instance.mid.activeSelf; } }
    [System.Obsolete("Use 'PelraRaPlugin.Instance.getAdFree()' instead")]
    public static bool IsADFree { get { return bool.Parse(PlayerPrefs.GetString("ADFree", bool.FalseString)); } }

    public static CanvasScaler Cs { get { return instance.cs; } set { instance.cs = value; } }
    public static ADType AdType { get { return instance.adType; } }

    void Awake()
    {
        instance = this;
        // Keeps the parent object, and so this component, alive across scene loads; the component
        // must therefore sit under a parent.
        DontDestroyOnLoad(transform.parent);
    }

    /// <summary>
    /// Resets domain to _21G on every call; language comes from SystemLanguage.ToString, so the
    /// default gives "Korean" as the Resources subfolder name.
    /// </summary>
    public static void Init(Orientation orientation, Vector2 screenResolution, SystemLanguage lang = SystemLanguage.Korean)
    {
        if (!instance)
            return;

        domain = Domain._21G;
        BC21ADLib.orientation = orientation;
        instance.cs.referenceResolution = screenResolution;
        instance.language = lang.ToString();
    }

    /// <summary>
    /// Starts the front fetch and, by default, also preloads the end list so it is ready for the
    /// quit popup. closeDelegate runs from _CloseADFront only if the front popup is still open when
    /// its timer ends.
    /// </summary>
    public static void ReqADFront(System.Action closeDelegate = null, bool reqADEnd = true)
    {
        if (Singleton<PelraRaPlugin>.Instance.getAdFree())
            return;

        if (!Singleton<PelraRaPlugin>.Instance.isUsePelraRa())
            return;

        if (IsClosedADFront)
        {
            return;
        }

        Debug.Log("전면팝업 ReqADFront");

        instance.StartCoroutine(instance.RequestADInfo(ADType.front));
        instance.ADFrontDel = closeDelegate;
        if (reqADEnd)
            instance.StartCoroutine(instance.RequestADInfo(ADType.end));
    }

    /// <summary>
    /// The animation type is stored for UpdateUI, which plays it once and then resets it to none.
    /// </summary>
    public static void ReqADMid(AniType type = AniType.none)
    {
        if (Singleton<PelraRaPlugin>.Instance.getAdFree())
            return;

        if (!Singleton<PelraRaPlugin>.Instance.isUsePelraRa())
            return;

        instance.StartCoroutine(instance.RequestADInfo(ADType.mid));
        instance.aniType = type;
    }

    /// <summary>
    /// Shows the icon panel at once; if no list is loaded yet, InitADList finds adInfo null and
    /// adds nothing, and UpdateUI(icon) builds the list once the fetch ends. An existing adInfo
    /// from an end or in-game fetch is reused without a new request.
    /// </summary>
    public static void ReqADIcon(bool serverRequest = true)
    {
        if (domain == Domain._1SEC)
            return;

        if (Singleton<PelraRaPlugin>.Instance.getAdFree())
            return;

        if (!Singleton<PelraRaPlugin>.Instance.isUsePelraRa())
            return;

        if (instance.adInfo == null)
            instance.StartCoroutine(instance.RequestADInfo(ADType.icon));

        instance.SetDomainUI(ADType.icon);
        instance.InitADList(instance.iconParent);
        instance.icon[0].SetActive(true);
        instance.iconImage[0].rectTransform.anchoredPosition = new Vector2(instance.iconImage[0].rectTransform.anchoredPosition.x, 0);
    }

    /// <summary>
    /// The position is kept for UpdateUI, which places the icon's first child there after the image
    /// loads.
    /// </summary>
    public static void ReqADIngameIcon(Vector2 pos)
    {
        if (Singleton<PelraRaPlugin>.Instance.getAdFree())
            return;

        if (!Singleton<PelraRaPlugin>.Instance.isUsePelraRa())
            return;

        instance.StartCoroutine(instance.RequestADInfo(ADType.ingame));
        instance.ingameADPos = pos;
    }

    /// <summary>
    /// Acts as a toggle: if the end popup for the current orientation is open it closes it,
    /// otherwise it shows it. With ad-free on it skips the popup and quits the app straight away.
    /// </summary>
    public static void ReqADEnd()
    {
        Debug.Log("광고닫기 ReqADEnd");

        if (Singleton<PelraRaPlugin>.Instance.getAdFree())
        {
            instance.Quit();
            return;
        }

        if (!Singleton<PelraRaPlugin>.Instance.isUsePelraRa())
            return;

        if (instance.end[(int)orientation].activeSelf || instance.end1sec[(int)orientation].activeSelf)
        {
            instance.CloseADEnd();
            return;
        }

        if (instance.adInfo == null)
            instance.StartCoroutine(instance.RequestADInfo(ADType.end));

        instance.SetDomainUI(ADType.end);
        if (domain != Domain._1SEC)
            instance.InitADList(instance.endParent[(int)orientation]);
        else
            instance.InitADList(instance.endParent1sec[(int)orientation]);

        if (domain != Domain._1SEC)
            instance.end[(int)orientation].SetActive(true);
        else
            instance.end1sec[(int)orientation].SetActive(true);

        // Blocks the game's UICamera input while the popup covers the screen; CloseADEnd turns it
        // back on.
        instance.NGUIUICameraInput(false);

        Singleton<PelraRaPlugin>.Instance.hideBanner();
    }

    public static void HideADIcon()
    {
        instance.icon[0].SetActive(false);
        instance.icon[1].SetActive(false);
    }

    /// <summary>
    /// Writes the same PlayerPrefs key that IsADFree reads.
    /// </summary>
    [System.Obsolete("Use 'PelraRaPlugin.Instance.setAdFree()' instead")]
    public static void SetADFree()
    {
        PlayerPrefs.SetString("ADFree", bool.TrueString);
        HideADIcon();

        Singleton<PelraRaPlugin>.Instance.hideBanner();
    }

    /// <summary>
    /// Does nothing until the plugin reports a successful init; UpdateUI is started rather than
    /// awaited, so the caller's coroutine ends once the data is parsed.
    /// </summary>
    IEnumerator RequestADInfo(ADType type)
    {
        if (!Singleton<PelraRaPlugin>.Instance.isInitSuccess)
            yield break;

        adType = type;

        Debug.Log("광고 정보 불러오기");
        yield return StartCoroutine(GetADInfo(type));
        Debug.Log("UI 업데이트");
        StartCoroutine(UpdateUI(type));
    }

    /// <summary>
    /// The cache key is only the last URL segment, so two URLs ending in the same file name share
    /// one cached image.
    /// </summary>
    IEnumerator CachingImg(string url, RawImage ri)
    {
        yield return null;

        string[] s = url.Split('/');
        string fileName = s[s.Length - 1];

        // A cached file is loaded straight from disk with no network request.
        if (File.Exists(cachePath + fileName))
        {
            ri.texture = GetTexture(fileName);
        }
        else
        {
            WWW www = new WWW(url);
            yield return www;

            if (www.responseHeaders.ContainsKey("STATUS") && !www.responseHeaders["STATUS"].Contains("200"))
            {
                print("STATUS=" + www.responseHeaders["STATUS"]);
            }
            // The texture is applied and cached only when there is no error and a STATUS header
            // containing 200 is present.
            if (www.error == null && www.texture != null && www.responseHeaders.ContainsKey("STATUS") && www.responseHeaders["STATUS"].Contains("200"))
            {
                ri.texture = www.texture;
                SaveFile(www.texture, fileName);
            }

            www.Dispose();
        }
    }

    /// <summary>
    /// Builds the "code" form field from plugin data in a way that depends on the type, POSTs it
    /// with app code and language, and stores the parsed reply in the field for that type. Each
    /// early yield break leaves the previous data in place (front and mid having already cleared
    /// theirs).
    /// </summary>
    IEnumerator GetADInfo(ADType type)
    {
        JSONObject json = null;
        string code = null;
        switch (type)
        {
            case ADType.front:
                adInfoFrtMd = null;
                json = new JSONObject(Singleton<PelraRaPlugin>.Instance.getCPMData());
                // With no front data the alert is queued at once instead, which also marks the
                // front ad as closed.
                if (json == null || json.list == null)
                {
                    ReqADAlert();     // 전면 내려오고 얼럿

                    if (useBanner[0])
                        Singleton<PelraRaPlugin>.Instance.showBannerMain(true, false);
                    yield break;
                }
                else { code = GetADCode(type, json); }
                
                Debug.Log("광고 호출. ADType.front");

                break;
            case ADType.mid:
                adInfoFrtMd = null;
                json = new JSONObject(Singleton<PelraRaPlugin>.Instance.getLiveCPMData());

                if (json == null || json.list == null)
                {
                    yield break;
                }
                else { code = GetADCode(type, json); }

                Debug.Log("광고 호출. ADType.mid");
                break;
            case ADType.alert:
                json = new JSONObject(Singleton<PelraRaPlugin>.Instance.getAlertData());

                if (json == null || json.list == null)
                    yield break;
                else { code = GetADCode(type, json); }

                Debug.Log("광고 호출. ADType.alert");

                break;
            case ADType.ingame:
                json = new JSONObject(Singleton<PelraRaPlugin>.Instance.getAppsData());
                if (json == null || json.list == null)
                    yield break;

                // In-game ads send one code chosen at random from the plugin's list.
                code = json[Random.Range(0, json.Count)].str;

                Debug.Log("광고 호출. ADType.ingame");

                break;
            case ADType.icon:
            case ADType.end:
                json = new JSONObject(Singleton<PelraRaPlugin>.Instance.getAppsData());

                if (json == null || json.list == null)
                    yield break;

                // Icon and end send every code at once as a comma list.
                code = CreateCodeArray(json);

                break;
        }

        WWWForm form = new WWWForm();
        
        form.AddField("code", code );
        form.AddField("appCode", Singleton<PelraRaPlugin>.Instance.getAppCode());
        form.AddField("lang", Singleton<PelraRaPlugin>.Instance.language);

        if (type == ADType.alert && domain == Domain._1SEC){
            form.AddField("type", "AlertGraphicCPM");
        } else {
            // Maps ADType to CPMType by position: front→CPM, mid→LiveCPM, alert→AlertCPM, and
            // icon, ingame and end (3 and up)→AppsCPM.
            form.AddField("type", (type >= ADType.icon) ? CPMType.AppsCPM.ToString() : ((CPMType)(int)type).ToString());
        }
        
        WWW www = new WWW(url, form);

        yield return www;

        // On a network error the stored ad data is not updated; UpdateUI still runs and then works
        // from whatever the field held before.
        if (www.error != null)
        {
            Debug.LogError(www.error);
            yield break;
        }



        json = new JSONObject(www.text);
        JSONObject _json;
        switch (type)
        {
            case ADType.front:
            case ADType.mid:
                _json = json["data"][0];
                // When the reply has one image it is used for both orientations; otherwise the
                // orientation picks img[0] (portrait) or img[1] (landscape).
                adInfoFrtMd = new ADInfo(0, type, _json["code"].str, _json["package"].str, _json["urlSchemes"].str, _json["img"][_json["img"].Count == 1 ? 0 : (int)orientation]["Path"].str, _json["url"].str);
                break;
            case ADType.alert:
                _json = json["data"][0];
                adInfoAlert = new ADInfo(0, type, _json["code"].str, _json["package"].str, _json["urlSchemes"].str, _json["img"].str, _json["url"].str, _json["name"].str, _json["content"].str);

                break;
            case ADType.icon:
            case ADType.ingame:
            case ADType.end:
                adInfo = new ADInfo[json["data"].Count];
                for (int i = 0; i < json["data"].Count; i++)
                {
                    JSONObject item = json["data"][i];
                    // img[0] is the list thumbnail and img[1] the larger graphic used by the end
                    // popup and the _1SEC list items.
                    adInfo[i] = new ADInfo(i, type, item["code"].str, item["package"].str, item["urlSchemes"].str, item["img"][0]["Path"].str, item["url"].str, item["name"].str, item["content"].str, item["img"][1]["Path"].str);
                }
                break;
        }
    }

    /// <summary>
    /// Rotates through the codes by keeping the ones already used under a PlayerPrefs key named
    /// after the type, joined with '_'. Example with codes A,B and nothing stored: Split gives one
    /// empty entry, A is picked, "_A" is saved; next call removes A, picks B, saves "_A_B"; next
    /// call removes both, falls back to A and resets the stored value to "A".
    /// </summary>
    private string GetADCode(ADType type, JSONObject json)
    {
        string liveADCodes = PlayerPrefs.GetString(type.ToString(), string.Empty);
        string[] liveADCodeArray = liveADCodes.Split('_');
        List<string> codes = json.list.ConvertAll<string>((JSONObject obj) => { return obj.str; });

        // Captured before the removals so that the first code is the fallback once every code has
        // been used.
        string code = codes[0];
        //중복 코드 제거
        foreach(string liveADCode in liveADCodeArray){
            codes.Remove(liveADCode);
        }
        //남은 코드 리스트 확인
        if (codes.Count <= 0)
        {
            liveADCodes = code;
        } else {
            code = codes[0];
            liveADCodes = liveADCodes + "_" + code;
        }

        PlayerPrefs.SetString(type.ToString(), liveADCodes);
        
        return code; 
    }

    /// <summary>
    /// Example: codes "a" and "b" give "a,b," with a trailing comma; an empty list gives null.
    /// </summary>
    private string CreateCodeArray(JSONObject json)
    {
        string returnVal = null;
        foreach (JSONObject j in json.list)
        {
            returnVal += j.str + ",";
        }
        print(returnVal);
        return returnVal;
    }

    /// <summary>
    /// Applies the domain sprites, then fills and shows the view for this type; front, mid and
    /// alert stop early when their fetch produced no data.
    /// </summary>
    IEnumerator UpdateUI(ADType type)
    {
        SetDomainUI(type);
        switch (type)
        {
            case ADType.front:
                if (adInfoFrtMd == null) yield break;
                // Waits for the image so that the popup never appears empty; the white colour then
                // shows the image at full opacity.
                yield return StartCoroutine(CachingImg(adInfoFrtMd.imageURL, front.transform.GetChild(0).GetComponent<RawImage>()));               
                front.SetActive(true);
                front.transform.GetChild(0).GetComponent<RawImage>().color = Color.white;

                Singleton<PelraRaPlugin>.Instance.hideBanner();
                NGUIUICameraInput(false);
                break;
            case ADType.mid:
                if (adInfoFrtMd == null) yield break;
                yield return StartCoroutine(CachingImg(adInfoFrtMd.imageURL, mid.transform.GetChild(0).GetComponent<RawImage>()));                
                mid.SetActive(true);
                
                if (aniType != AniType.none)
                {
                    // The state name is built from the enum name, e.g.
                    // "midAnimationStart_position".
                    mid.transform.GetChild(0).GetComponent<Animator>().Play("midAnimationStart_" + aniType);
                    aniType = AniType.none;
                }
 
                Singleton<PelraRaPlugin>.Instance.hideBanner();
                NGUIUICameraInput(false);
                break;
            case ADType.alert:
                if (adInfoAlert == null) yield break;
                if (domain != Domain._1SEC)
                {
                    yield return StartCoroutine(CachingImg(adInfoAlert.imageURL, alert.transform.GetChild(1).GetChild(0).GetComponent<RawImage>()));
                    alert.SetActive(true);
                    textAlert[0].text = adInfoAlert.name;
                    textAlert[1].text = adInfoAlert.content;
                }
                else
                {
                    yield return StartCoroutine(CachingImg(adInfoAlert.imageURL, alert1sec.transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<RawImage>()));
                    alert1sec.SetActive(true);
                    textAlert1sec[0].text = adInfoAlert.name;
                    textAlert1sec[1].text = adInfoAlert.content;
                }
                NGUIUICameraInput(false);
                break;
            case ADType.icon:
                InitADList(iconParent);
                UpdateUIEnd();
                break;
            case ADType.ingame:
                // Uses the first entry of the shared list, which the in-game fetch has just
                // replaced.
                yield return StartCoroutine(CachingImg(adInfo[0].imageURL, icon[1].transform.GetChild(0).GetComponent<RawImage>()));
                icon[1].SetActive(true);
                icon[1].transform.GetChild(0).localPosition = ingameADPos;
                break;
            case ADType.end:
                UpdateUIEnd();
                break;
        }
    }

    /// <summary>
    /// In the non-_1SEC layout, the large graphic and its click both use entry 0;
    /// RemoveAllListeners stops clicks from stacking up across repeated end requests.
    /// </summary>
    private void UpdateUIEnd()
    {
        if (domain != Domain._1SEC)
        {
            StartCoroutine(CachingImg(adInfo[0].graphicImageURL, endGraphicImage[(int)orientation]));
            endGraphicImage[(int)orientation].GetComponent<Button>().onClick.RemoveAllListeners();
            endGraphicImage[(int)orientation].GetComponent<Button>().onClick.AddListener(() => OpenURL(0));
            InitADList(endParent[(int)orientation]);
        }
        else
        {
            InitADList(endParent1sec[(int)orientation]);
        }
    }

    /// <summary>
    /// Swaps sprites for the current domain; names under the language folder are localized.
    /// Example: _21G, Korean, end, portrait loads "DAY7AD/_21G/Korean/endpopup_box".
    /// </summary>
    private void SetDomainUI(ADType type)
    {
        switch (type)
        {
            case ADType.mid:
                midImage[0].sprite = Resources.Load<Sprite>(domainResPath + "btn_ad_popup_x");
                break;
            case ADType.alert:
                if (domain != Domain._1SEC)
                {
                    alertImage[0].sprite = Resources.Load<Sprite>(domainResPath + "alert_box");
                    alertImage[1].sprite = Resources.Load<Sprite>(domainResPath + language + "/btn_endpopup_cancel");
                    alertImage[2].sprite = Resources.Load<Sprite>(domainResPath + language + "/btn_popup_ok");
                    alertImage[3].sprite = Resources.Load<Sprite>(domainResPath + language + "/alert_box_text");
                }
                break;
            case ADType.icon:
                iconImage[0].sprite = Resources.Load<Sprite>(domainResPath + "main_box");
                if (domain != Domain._0BACK)
                {
                    iconImage[1].gameObject.SetActive(true);
                    iconImage[1].sprite = Resources.Load<Sprite>(domainResPath + language + "/main_box2");
                }
                else
                {
                    iconImage[1].gameObject.SetActive(false);
                }
                break;
            case ADType.end:
                if (domain != Domain._1SEC)
                {
                    if (orientation == Orientation.portrait)
                    {
                        endPortImage[0].sprite = Resources.Load<Sprite>(domainResPath + language + "/endpopup_box");
                        endPortImage[1].sprite = Resources.Load<Sprite>(domainResPath + language + "/btn_endpopup_cancel");
                        endPortImage[2].sprite = Resources.Load<Sprite>(domainResPath + language + "/btn_endpopup_end");
                    }
                    else
                    {
                        endLandImage[0].sprite = Resources.Load<Sprite>(domainResPath + language + "/endpopup_box_width");
                        endLandImage[1].sprite = Resources.Load<Sprite>(domainResPath + language + "/btn_endpopup_cancel");
                        endLandImage[2].sprite = Resources.Load<Sprite>(domainResPath + language + "/btn_endpopup_end");
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Always scrolls the content back to its origin, but builds the first page only when the
    /// parent is empty, so items already built are kept and reused.
    /// </summary>
    private void InitADList(Transform parent)
    {
        parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        if (parent.childCount != 0) return;
        DestroyChildren(parent);
        StartCoroutine(UpdateIconADList(parent));
    }

    /// <summary>
    /// Each child is detached before Destroy because Destroy takes effect later in the frame;
    /// without SetParent(null), childCount would not drop and the loop would never end.
    /// </summary>
    private void DestroyChildren(Transform parent)
    {
        while (parent.childCount != 0)
        {
            Transform t = parent.GetChild(0);
            t.SetParent(null);
            Destroy(t.gameObject);
        }
    }

    /// <summary>
    /// Appends the next page starting at the current child count. Example with 30 ads: passes add
    /// indices 0–11, 12–23, then 24–29; the i == startIdx test lets a pass begin on a multiple of
    /// 12. One item is added per frame.
    /// </summary>
    IEnumerator UpdateIconADList(Transform parent)
    {
        int startIdx = parent.childCount;

        if (adInfo == null || startIdx >= adInfo.Length) yield break;

        isLodingList = true;
        for (int i = startIdx; (i == startIdx || i % addListCnt != 0) && i < adInfo.Length; i++)
        {
            ADInfo item = adInfo[i];
            // _1SEC lists use their own prefab, show the graphic image and content text, and skip
            // the star sprite.
            GameObject go = domain == Domain._1SEC ? Instantiate(end1secADPrefab) : Instantiate(iconADPrefab);
            go.name = item.idx.ToString();
            if (domain != Domain._1SEC)
                StartCoroutine(CachingImg(item.imageURL, go.transform.GetChild(0).GetComponent<RawImage>()));
            else
                StartCoroutine(CachingImg(item.graphicImageURL, go.transform.GetChild(0).GetComponent<RawImage>()));
            go.transform.GetChild(1).GetComponent<Text>().text = item.name;
            if (domain == Domain._1SEC)
                go.transform.GetChild(2).GetComponent<Text>().text = item.content;
            else
                go.transform.GetChild(2).GetComponent<Image>().sprite = Resources.Load<Sprite>(domainResPath + language + "/main_star");
            go.GetComponent<Button>().onClick.RemoveAllListeners();
            // Binding through a helper gives each button its own copy of the index.
            AddListener(go.GetComponent<Button>(), item.idx);
            go.transform.SetParent(parent);
            // Resets position and scale after re-parenting so that the layout of the list parent
            // places the item.
            go.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            go.GetComponent<RectTransform>().localScale = Vector3.one;
            yield return null;
        }

        isLodingList = false;
    }

    void AddListener(Button b, int i)
    {
        b.onClick.AddListener(() => OpenURL(i));
    }

    /// <summary>
    /// Scroll callback: appends the next page when the horizontal icon list reaches x &gt;= 1 or
    /// the vertical end list reaches y &lt;= 0. The list is chosen from the type of adInfo[0], so
    /// it throws if no list has been fetched.
    /// </summary>
    public void UpdateIconADList(Vector2 v2)
    {
        if (isLodingList)
            return;
        switch (adInfo[0].type)
        {
            case ADType.icon:
                if (v2.x >= 1)
                    StartCoroutine(UpdateIconADList(iconParent));
                break;
            case ADType.end:
                if (v2.y <= 0)
                {
                    if (domain != Domain._1SEC)
                        StartCoroutine(UpdateIconADList(endParent[(int)orientation]));
                    else
                        StartCoroutine(UpdateIconADList(endParent1sec[(int)orientation]));
                }
                break;
        }
    }

    private Texture2D GetTexture(string fileName)
    {
        // The 2x2 size is a placeholder; LoadImage resizes the texture to the stored PNG.
        Texture2D texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
        byte[] bytes = File.ReadAllBytes(Application.temporaryCachePath + "/"  + fileName);
        texture.LoadImage(bytes);

        return texture;
    }

    private void SaveFile(Texture2D tex, string fileName)
    {
        // Copies the pixels into a new RGBA32 texture before EncodeToPNG, so every cached file is
        // a PNG whatever format was downloaded.
        Texture2D texture = new Texture2D(tex.width, tex.height, TextureFormat.RGBA32, false);
        texture.SetPixels(0, 0, tex.width, tex.height, tex.GetPixels());
        texture.Apply();
        byte[] bytes = texture.EncodeToPNG();

        File.WriteAllBytes(cachePath + fileName, bytes);
    }

    /// <summary>
    /// Opens the link, then reports the click with the ad's code, package and STType label.
    /// </summary>
    public void OpenURLFrtMd()
    {
        Application.OpenURL(adInfoFrtMd.link);
        Singleton<PelraRaPlugin>.Instance.appInstallReady(
            adInfoFrtMd.code, adInfoFrtMd.pkgName, ((STType)(int)adInfoFrtMd.type).ToString()
        );
    }

    public void OpenURLAlert()
    {
        Application.OpenURL(adInfoAlert.link);
        Singleton<PelraRaPlugin>.Instance.appInstallReady(
            adInfoAlert.code, adInfoAlert.pkgName, ((STType)(int)adInfoAlert.type).ToString()
        );
    }

    /// <summary>
    /// idx is an index into the shared adInfo array, so it refers to the list fetched most
    /// recently.
    /// </summary>
    public void OpenURL(int idx = 0)
    {
        Application.OpenURL(adInfo[idx].link);
        Singleton<PelraRaPlugin>.Instance.appInstallReady(
            adInfo[idx].code, adInfo[idx].pkgName, ((STType)(int)adInfo[idx].type).ToString()
        );
    }

    public void NGUIUICameraInput(bool on)
    {
        StartCoroutine(_NGUIUICameraInput(on));
    }

    /// <summary>
    /// Waits one frame, then switches mouse and touch on or off on every UICamera found in the
    /// scene.
    /// </summary>
    IEnumerator _NGUIUICameraInput(bool on)
    {
        yield return null;
        foreach (var cam in GameObject.FindObjectsOfType<UICamera>())
        {
            cam.useMouse = on;
            cam.useTouch = on;
        }
    }

    public void CloseADFront()
    {
        StartCoroutine(_CloseADFront());
    }

    /// <summary>
    /// Uses scaled time, so the plugin's CPM timer stretches or stops with Time.timeScale.
    /// </summary>
    IEnumerator _CloseADFront()
    {
        yield return new WaitForSeconds(Singleton<PelraRaPlugin>.Instance.getCPMTimer());

        // If the popup was already hidden, the alert and the close delegate are skipped.
        if (front.activeSelf == false) yield break;

        front.SetActive(false);
        NGUIUICameraInput(true);

        // Queues the alert popup and marks the front ad closed for good.
        ReqADAlert();

        ADFrontCloseDel();
    }

    public void CloseADMid()
    {
        StartCoroutine(_CloseADMid());
    }

    IEnumerator _CloseADMid()
    {
        // Unlike the front close, this wait uses real time, so the close happens even while the
        // game is paused.
        yield return new WaitForSecondsRealtime(Singleton<PelraRaPlugin>.Instance.getLiveCPMTimer());

        if (mid.activeSelf == false) 
            yield break;

        OnClickMid();
    }

    /// <summary>
    /// Besides hiding the popup, it hands control back to the game's loading, bank, famous-level
    /// and back-key managers.
    /// </summary>
    public void OnClickMid()
    {
        mid.SetActive(false);
        NGUIUICameraInput(true);

        GameData.Instance._loadingDelay.LoadingOnOff(false);

        GameData.Instance._bankMN.SetBottomAds();

        GameData.Instance._famouesMN.CallChangeFamousLevel();
        GameData.Instance._backKeyMN.Normal();


        if (useBanner[1])
            Singleton<PelraRaPlugin>.Instance.showBannerInGame(true, false);
    }

    /// <summary>
    /// Both layouts restore input and the main banner; the _1SEC layout also removes banner ads and
    /// resets the back-key handler.
    /// </summary>
    private void CloseADEnd()
    {
        if (domain != Domain._1SEC)
        {
            end[(int)orientation].SetActive(false);
            NGUIUICameraInput(true);

            PelraRaPluginShowBannerMain();
        }
        else
        {
            end1sec[(int)orientation].SetActive(false);
            NGUIUICameraInput(true);

            PelraRaPluginShowBannerMain();

            GameData.Instance._adsManager.RemoveBannerAds();

            GameData.Instance._backKeyMN.Normal();
        }
    }

    public void ReqADAlert()
    {
        StartCoroutine(_ReqADAlert());
    }

    IEnumerator _ReqADAlert()
    {
        // Set before the delay, so ReqADFront already refuses during the 1.5 s wait.
        isClosedADFront = true;
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(RequestADInfo(ADType.alert));
    }

    public void ADFrontCloseDel()
    {
        if (ADFrontDel != null) ADFrontDel();
    }

    public void PelraRaPluginShowBannerMain()
    {
        // Passes the current front-closed and mid-active states to the plugin's banner call.
        if (useBanner[0])
            Singleton<PelraRaPlugin>.Instance.showBannerMain(IsClosedADFront, IsActiveADMid);
    }

    /// <summary>
    /// Lets the game finish its end-of-game handling before the application exits.
    /// </summary>
    public void Quit()
    {
        GameData.Instance._gm.EndGameDone();

        Application.Quit();
    }
}
