/*
 * Shows queued server notices one at a time and pauses the game while they are up. ShowNoticePopup
 * displays the first entry of GameData's notice index list. ReadChk removes that entry and calls
 * ShowNoticePopup again, so the chain runs until the list is empty. When it empties, the queue
 * data is cleared, time resumes, and a one-time staff salary notice or a season offer may be
 * shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class NoticeMN : MonoBehaviour {
    public GameObject _noticePopup;
    public UILabel _noticeText;
    public List<GameObject> _noticeType = new List<GameObject>();
    public UITexture _texture;

    void Awake() {
        GameData.Instance._noticeMN = this;
    }
    public void ShowNoticePopup() {
        if (GameData.Instance._noticeIndex.Count > 0) {
            // Pauses gameplay and switches back-key handling to notice mode until the queue is
            // exhausted.
            Time.timeScale = 0f;
            GameData.Instance._backKeyMN.Notice();
            int noticeIndex = GameData.Instance._noticeIndex[0];
            GameData.NoticeData noticeData = GameData.Instance._noticeDataDic[noticeIndex];
            // Type 1 shows text and type 2 loads a picture by the id in content2; types 3 and 4
            // only open the popup with whatever it last showed.
            switch (noticeData.contentType) {
                case 1: {
                        _noticeText.text = GameData.Instance._noticeDataDic[noticeIndex].content;
                        GameData.Instance._uiMN.ListOrder(_noticeType, 0, true);
                        break;
                    }
                case 2: {
                        string textureIndex = GameData.Instance._noticeDataDic[noticeIndex].content2;
                        StartCoroutine(GameData.Instance._serverMN.PictureLoad(textureIndex));
                        GameData.Instance._uiMN.ListOrder(_noticeType, 1, true);
                        break;
                    }
                case 3: {
                        break;
                    }
                case 4: {
                        break;
                    }
            }

            // Debug mode always puts the text content in the label, whatever the type.
            if (GameData.Instance._serverMN._debugType) {
                _noticeText.text = GameData.Instance._noticeDataDic[noticeIndex].content;
            }
            _noticePopup.SetActive(true);
        }
        else {
            // A player with a season flag set gets, once only, a salary info notice if fame is
            // below 5, which keeps time paused; otherwise time resumes. The once-only flag is
            // saved right away.
            if (GameData.Instance._playerData._seasonItemB_Popup || GameData.Instance._playerData._seasonItemB_Taiwan) {
                if (!GameData.Instance._playerData.staffSalaryFirstInfo) {
                    if (GameData.Instance._playerData.playerFameLevel < 5) {
                        string message = Localization.Get("UI_TITLE_241");
                        GameData.Instance._uiMN.NoticePopupOpen(0, message, null, "CloseAllNoticePopup", 0);
                        Time.timeScale = 0f;
                    }
                    else {
                        Time.timeScale = 1f;
                    }
                    GameData.Instance._playerData.staffSalaryFirstInfo = true;
                    GameData.Instance.SaveData();
                }
                else {
                    Time.timeScale = 1f;
                }
                GameData.Instance._backKeyMN.Normal();

                _noticePopup.SetActive(false);
                GameData.Instance._noticeIndex.Clear();
                GameData.Instance._noticeDataDic.Clear();
            }
            else if (GameData.Instance._bankMN._seasonItemEnable) {
                OpenSeasonPopup();
            }
            else {
                Time.timeScale = 1f;
                GameData.Instance._backKeyMN.Normal();
            }
            _noticePopup.SetActive(false);
            GameData.Instance._noticeIndex.Clear();
            GameData.Instance._noticeDataDic.Clear();
        }
    }

    /// <summary>
    /// Marks the season popup as shown and saves before opening it, so it appears only once.
    /// </summary>
    public void OpenSeasonPopup() {
        GameData.Instance._playerData._seasonItemB_Popup = true;
        GameData.Instance.SaveData();
        GameData.Instance._uiMN.ShowSeasonAPopup();
    }

    public void ReadChk() {
        // Drops the notice just read, then shows the next one or finishes.
        GameData.Instance._noticeIndex.Remove(GameData.Instance._noticeIndex[0]);
        ShowNoticePopup();
    }
}
