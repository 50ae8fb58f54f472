/*
 * Loads fish definitions from a JSON text asset into GameData and keeps the player's saved fish
 * entries in step with them. It also spends gold or diamonds on searches that raise one fish's
 * level, with the fish picked at random and weighted by getRate. LoadFishData has to run first: it
 * fills GameData._fishLoadDataList and totalGetRate, adds save entries for missing fish, then
 * refreshes the recipe objects and the oven sprite. Both dictionaries are read with keys 1 to
 * Count, so fish indexes are expected to run from 1 without gaps. A separate mode lets the player
 * choose the mecro fish for the oven held in GameData._emptyOvenMN, ending in a popup and a scale
 * tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class CollectionMN : MonoBehaviour
{
    public string fileName;

    public List<RecepiObj> _recipeObj = new List<RecepiObj>();

    public List<Texture> _recipyTexture = new List<Texture>();
    public List<Texture> _fishTexture = new List<Texture>();

    /// <summary>
    /// Sum of the getRate of every parsed JSON entry, rounded to two decimals; SearchFish draws its
    /// random value from 0 up to this sum.
    /// </summary>
    public float totalGetRate;

    private JsonData _jsonList;

    /// <summary>
    /// Fish indexes in the order they appear in the JSON, rebuilt on each GetFishData call.
    /// </summary>
    public List<int> _fishIndexList = new List<int>();

    public UIScrollView _scroll;
    public UIPanel _panel;
    public UIGrid _grid;

    public GameObject _nowSelectMecroMode;
    public UILabel _mecroFishType;

    public SpriteAnim _spriteAnim;

    public enum FishStoreMode
    {
        purchase,
        mecroFishSelect,
    }
    public FishStoreMode _fishStoreMode;

    /// <summary>
    /// 0 for a gold search and 1 for a diamond search; set by SearchFish_Gold or SearchFish_Dia
    /// before SearchFish runs.
    /// </summary>
    int searchType;
    public bool canBuy;
    public int needForSearchFishGold;

    /// <summary>
    /// Fish index remembered between DirectPurchaseNewFish and its popup callback
    /// DirectPurchaseNewFishDone.
    /// </summary>
    int selectFish;
    void Awake()
    {
        GameData.Instance._collectionMN = this;
    }

    public IEnumerator LoadFishData()
    {
        TextAsset _textAsset = (TextAsset)Resources.Load(fileName, typeof(TextAsset));
        // Yielding the asset only waits one frame, because the synchronous Resources.Load has
        // already returned it.
        yield return _textAsset;

        yield return StartCoroutine(GetFishData(_textAsset.text));

        // A count mismatch means the save lacks entries for fish that are in the JSON, so
        // SetSaveFishData creates them before the display is refreshed.
        if (GameData.Instance._playerData._fishDataList.Count != GameData.Instance._fishLoadDataList.Count) 
        {
            yield return StartCoroutine(SetSaveFishData());
        }

        // The scroll view and the panel clip offset are reset to the origin so the list starts
        // from its initial position.
        _scroll.transform.localPosition = new Vector3(0, 0, 0);
        _panel.clipOffset = new Vector2(0, 0);
        ApplyFishData();
        EndMecroFishMode();
    }

    IEnumerator GetFishData(string jsonString)
    {
        _jsonList = JsonMapper.ToObject(jsonString);

        _fishIndexList.Clear();

        for (int i = 0; i < _jsonList.Count; i++) 
        {
            // Each field is written into the shared GameData._fishLoadhData, and that value is
            // then stored under its index.
            GameData.Instance._fishLoadhData.index = System.Convert.ToInt32(_jsonList[i]["index"].ToString());
            GameData.Instance._fishLoadhData.name = (string)_jsonList[i]["name"];
            GameData.Instance._fishLoadhData.nameCode = (string)_jsonList[i]["nameCode"];
            GameData.Instance._fishLoadhData.explain = (string)_jsonList[i]["explain"];
            GameData.Instance._fishLoadhData.explainCode = (string)_jsonList[i]["explainCode"];
            GameData.Instance._fishLoadhData.level = System.Convert.ToInt32(_jsonList[i]["level"].ToString());
            GameData.Instance._fishLoadhData.getRate = float.Parse(_jsonList[i]["getRate"].ToString());
            GameData.Instance._fishLoadhData.diaCost = System.Convert.ToInt32(_jsonList[i]["diaCost"].ToString());
            GameData.Instance._fishLoadhData.goldCost = System.Convert.ToInt32(_jsonList[i]["goldCost"].ToString());
            GameData.Instance._fishLoadhData.tasteExp = float.Parse(_jsonList[i]["tasteExp"].ToString());
            GameData.Instance._fishLoadhData.microdust = float.Parse(_jsonList[i]["microdust"].ToString());
            GameData.Instance._fishLoadhData.microdustDC = float.Parse(_jsonList[i]["microdustDC"].ToString());
            GameData.Instance._fishLoadhData.fameExpUp = float.Parse(_jsonList[i]["fameExpUp"].ToString());
            GameData.Instance._fishLoadhData.goldAdd = float.Parse(_jsonList[i]["goldAdd"].ToString());
            GameData.Instance._fishLoadhData.expRate = float.Parse(_jsonList[i]["expRate"].ToString());

            totalGetRate += GameData.Instance._fishLoadhData.getRate;

            // When an index repeats in the JSON, or was loaded before, the first stored entry is
            // kept; the index is still appended to _fishIndexList and its getRate is still added
            // to totalGetRate.
            if (!GameData.Instance._fishLoadDataList.ContainsKey(GameData.Instance._fishLoadhData.index)) 
            {
                GameData.Instance._fishLoadDataList.Add(GameData.Instance._fishLoadhData.index, GameData.Instance._fishLoadhData);
            }

            _fishIndexList.Add(GameData.Instance._fishLoadhData.index);
        }

        // Walks save keys 1 to Count and expects the same keys in the load table. Each saved fish
        // takes microdust from its definition, and tasteExp is recomputed as base tasteExp plus
        // expRate times level, e.g. 10 + 2 × 3 = 16 for a level 3 fish.
        for (int i = 1; i < GameData.Instance._playerData._fishDataList.Count + 1; i++)
        {
            GameData.FishSaveData _fishSaveData = GameData.Instance._playerData._fishDataList[i];
            GameData.FishLoadData _fishLoadData = GameData.Instance._fishLoadDataList[i];

            if (_fishSaveData.microdust != _fishLoadData.microdust) 
            {
                _fishSaveData.microdust = _fishLoadData.microdust;
                GameData.Instance._playerData._fishDataList[i] = _fishSaveData;
            }


            _fishSaveData.tasteExp = (_fishLoadData.tasteExp + _fishLoadData.expRate * _fishSaveData.level);
            GameData.Instance._playerData._fishDataList[i] = _fishSaveData;
        }

        // The round trip through the N2 format rounds the sum to two decimals, e.g. 99.99999
        // becomes 100.
        string floatToStr = totalGetRate.ToString("N2");
        totalGetRate = float.Parse(floatToStr);

        yield return null;
    }


    /// <summary>
    /// For load keys 1 to Count, adds a save entry with the definition's starting level, tasteExp
    /// and microdust wherever the player has none; existing entries are left unchanged.
    /// </summary>
    IEnumerator SetSaveFishData()
    {
        for (int i = 1; i < GameData.Instance._fishLoadDataList.Count + 1; i++) 
        {
            GameData.FishLoadData _fishLoadData = GameData.Instance._fishLoadDataList[i];
            GameData.FishSaveData _fishSaveData;
            _fishSaveData = new GameData.FishSaveData();

            int _fishIndex = _fishLoadData.index;
            if (!GameData.Instance._playerData._fishDataList.ContainsKey(_fishIndex))
            {
                _fishSaveData.index = _fishIndex;
                _fishSaveData.level = _fishLoadData.level;
                _fishSaveData.tasteExp = _fishLoadData.tasteExp;
                _fishSaveData.microdust = _fishLoadData.microdust;
                GameData.Instance._playerData._fishDataList.Add(_fishIndex, _fishSaveData);
            }
        }

        yield return null;
    }
    /// <summary>
    /// Refreshes each recipe object. When an oven is set in GameData, it also shows the recipe
    /// texture for that oven's mecro fish type; types are 1-based, so type 1 uses
    /// _recipyTexture[0].
    /// </summary>
    public void ApplyFishData() 
    {
        for (int i = 0; i < _recipeObj.Count; i++)
        {
            _recipeObj[i].SettingRecipe();
        }

        if (GameData.Instance._emptyOvenMN != null) 
        {
            int _fishType = GameData.Instance._emptyOvenMN.currentMecroFishType;
            _spriteAnim._texture = _recipyTexture[_fishType - 1];
            _spriteAnim.InitTexture();
        }

    }

    public void SearchFish_Gold()
    {
        // Scaled gold cost truncated to int, e.g. a base of 500 times a CoinCostDcrease of 0.9
        // gives 450; SearchFish repeats the same calculation.
        needForSearchFishGold = (int)(GameData.Instance._playerData.needForSearchFishGold * GameData.Instance._researchCenterMN.CoinCostDcrease());


        searchType = 0;
        SearchFish();
    }
    public void SearchFish_Dia()
    {
        searchType = 1;
        SearchFish();
    }


    /// <summary>
    /// Charges the cost for searchType and, only when it was paid, picks a fish by weight, raises
    /// its level, saves and refreshes the UI. With too little gold or too few diamonds a notice
    /// opens and nothing else changes.
    /// </summary>
    public void SearchFish()
    {
        canBuy = false;
        switch (searchType)
        {
            case 0:
                needForSearchFishGold = (int)(GameData.Instance._playerData.needForSearchFishGold * GameData.Instance._researchCenterMN.CoinCostDcrease());

                if (GameData.Instance._playerData.gold >= needForSearchFishGold)
                {
                    canBuy = true;
                    GameData.Instance._firebaseMN.LogEvent("findWithGold");
                    // Gold is taken through GoldGet with a negative amount, and the base cost then
                    // grows by 100 for the next gold search.
                    GameData.Instance._gm.GoldGet(needForSearchFishGold * -1);
                    GameData.Instance._playerData.needForSearchFishGold += 100;
                }
                else
                {
                    string _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("GOLD_LACK"));
                    GameData.Instance._uiMN.NoticePopupOpen(0, _temp, null, string.Empty, 1);
                    canBuy = false;
                }
                break;

            case 1:
                // A diamond search costs one diamond, taken through DiaGet(-1).
                if (GameData.Instance._playerData.diamond >= 1)
                {
                    GameData.Instance._firebaseMN.LogEvent("findWithDia");
                    canBuy = true;
                    GameData.Instance._gm.DiaGet(-1);
                }
                else
                {
                    string _temp =  GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("DIA_LACK"));
                    GameData.Instance._uiMN.NoticePopupOpen(0, _temp, null, string.Empty, 1);
                    canBuy = false;
                }
                break;
        }

        if (canBuy) 
        {
            GameData.Instance._playerData.searchFishCount++;
            // Weighted pick: walking from the highest index down, the running sum of getRate sets
            // a threshold of total minus sum, and the first fish whose threshold the draw reaches
            // wins. With rates 50, 30 and 20 for fish 1 to 3 (total 100), fish 3 wins for draws of
            // 80 or more, fish 2 for 50 up to 80, and fish 1 below 50, matching their weights.
            float getRate = UnityEngine.Random.Range(0f, totalGetRate);
            float getPerenctage = 0f;

            // Fish 1 is the default pick if the loop finds no match.
            int _findIndex = 1;
            GameData.FishSaveData _fishSaveData = GameData.Instance._playerData._fishDataList[1];
            GameData.FishLoadData _fishLoadData = GameData.Instance._fishLoadDataList[1];

            for (int i = GameData.Instance._fishLoadDataList.Count; i > 0; i--) 
            {
                _fishLoadData = GameData.Instance._fishLoadDataList[i];
                getPerenctage += _fishLoadData.getRate;
                if (getRate >= totalGetRate - getPerenctage)
                {
                    _fishSaveData = GameData.Instance._playerData._fishDataList[i];
                    _findIndex = _fishSaveData.index;
                    break;
                }
            }

            // The chosen fish goes up one level, gains one expRate of tasteExp and takes its
            // definition's microdust.
            _fishSaveData.level = _fishSaveData.level + 1;
            _fishSaveData.tasteExp = _fishSaveData.tasteExp + _fishLoadData.expRate;
            _fishSaveData.microdust = _fishLoadData.microdust;

            GameData.Instance._playerData._fishDataList[_findIndex] = _fishSaveData;
            GameData.Instance.SaveData();

            // Labels 50 and 51 show the diamond cost and the new scaled gold cost of a search.
            GameData.Instance._uiMN._labelList[50].text = GameData.Instance._playerData.needForSearchFishDia.ToString();
            GameData.Instance._uiMN._labelList[51].text = ((int)(GameData.Instance._playerData.needForSearchFishGold * GameData.Instance._researchCenterMN.CoinCostDcrease())).ToString();
            ApplyFishData();
            GameData.Instance._uiMN.ShowSearchFishResult(_findIndex);
            GameData.Instance._uiMN.CloseAllNoticePopup();
        }
    }


    /// <summary>
    /// Only asks for confirmation: the fish's name and diaCost go into a popup whose callback
    /// DirectPurchaseNewFishDone makes the purchase for the fish stored in selectFish.
    /// </summary>
    public void DirectPurchaseNewFish(int type)
    {
        selectFish = type;
        GameData.FishLoadData _fishLoadData = GameData.Instance._fishLoadDataList[type];
        string _temp2 = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_DIRECT_GET"), Localization.Get(_fishLoadData.nameCode), _fishLoadData.diaCost.ToString());

        GameData.Instance._uiMN.NoticePopupOpen(1, _temp2, this.gameObject, "DirectPurchaseNewFishDone", 0);
    }

    public void DirectPurchaseNewFishDone()
    {
        GameData.FishLoadData _fishLoadData = GameData.Instance._fishLoadDataList[selectFish];
        if (GameData.Instance._playerData.diamond >= _fishLoadData.diaCost)
        {
            // The fish's level is set to 1, not incremented, and its diaCost is deducted.
            GameData.FishSaveData _fishSaveData = GameData.Instance._playerData._fishDataList[selectFish];
            _fishSaveData.level = 1;
            GameData.Instance._gm.DiaGet(_fishLoadData.diaCost * -1);

            GameData.Instance._playerData._fishDataList[selectFish] = _fishSaveData;
            GameData.Instance.SaveData();
            GameData.Instance._uiMN.CloseAllNoticePopup();
            GameData.Instance._uiMN.ShowSearchFishResult(_fishSaveData.index);
            ApplyFishData();
        }
        else
        {
            string _temp =  GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("DIA_LACK"));
            GameData.Instance._uiMN.NoticePopupOpen(0, _temp, null, string.Empty, 1);
        }
    }

    /// <summary>
    /// Enters selection mode: the grilled-state display is switched off, the selection indicator is
    /// shown and _fishStoreMode is set to mecroFishSelect.
    /// </summary>
    public void StartMecroFishMode()
    {
        GameData.Instance._uiMN.ChkNowGrilledState(false);
        _nowSelectMecroMode.SetActive(true);
        _fishStoreMode = FishStoreMode.mecroFishSelect;

    }

    /// <summary>
    /// Finishes selection: shows the fish's name, leaves selection mode and reports the oven number
    /// as _btnOrder + 1, so button order 0 reads as oven 1. The sprite takes its texture from the
    /// oven's currentMecroFishType rather than from type, and the grilled-state display returns
    /// unless the oven is empty.
    /// </summary>
    public void MecroFishDone(int type)
    {
        GameData.FishLoadData _fishLoadData = GameData.Instance._fishLoadDataList[type];
        _mecroFishType.text = Localization.Get(_fishLoadData.nameCode);
        GameData.Instance._collectionMN.EndMecroFishMode();
        int _ovenIndex = GameData.Instance._emptyOvenMN._btnOrder + 1;
        string _temp = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_MECRO_CHANGE"), _ovenIndex.ToString(), Localization.Get(_fishLoadData.nameCode));
        GameData.Instance._uiMN.NoticePopupOpen(0, _temp, gameObject, "EndChangeFishMode", 0);
        _spriteAnim._texture = _recipyTexture[GameData.Instance._emptyOvenMN.currentMecroFishType - 1];
        _spriteAnim.InitTexture();

        if (GameData.Instance._emptyOvenMN._ovenItem._ovenState != OvenItmeMN.OvenState.empty)
        {
            GameData.Instance._uiMN.ChkNowGrilledState(true);
        }
        else 
        {
            GameData.Instance._uiMN.ChkNowGrilledState(false);
        }

    }
    /// <summary>
    /// Called from LoadFishData and MecroFishDone to return to purchase mode and hide the selection
    /// indicator.
    /// </summary>
    public void EndMecroFishMode()
    {
        _nowSelectMecroMode.SetActive(false);
        _fishStoreMode = FishStoreMode.purchase;

    }
    /// <summary>
    /// Popup callback set by MecroFishDone: closes the notices and replays the sprite's TweenScale
    /// from its beginning.
    /// </summary>
    public void EndChangeFishMode()
    {
        GameData.Instance._uiMN.CloseAllNoticePopup();
        TweenScale ts = _spriteAnim.GetComponent<TweenScale>();
        ts.ResetToBeginning();
        ts.PlayForward();
        ts.enabled = true;
    }
}
