/*
 * Shows one recipe card for a fish type. SettingRecipe fills its labels from the static fish data
 * and the player's saved fish data, and FishReady acts on the card in one of three ways. If the
 * fish is not owned yet (level 0), it hands off to the collection manager's direct purchase. In
 * purchase store mode it charges the gold cost and puts the fish on an empty oven. Otherwise it
 * records this type as an oven's currentMecroFishType, both on the oven component and in the save
 * data. AutoFishReady and PurchaseAndGrilled are the guarded entry points, and GameData.Instance
 * holds the shared oven and selection state.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class RecepiObj : MonoBehaviour
{
    public GameObject _fishObj;
    public SpriteAnim _fishAnim;

    public UILabel _nameLabel;
    public UILabel _costValueLabel;
    public UILabel _tasteRateLabel;
    public UILabel _microDustOccurRatelabel;
    public UILabel _explainLabel;
    public UILabel _levelLabel;
    public UILabel _directPurchaseDia;

    public int _level;
    public int _recepiType;

    /// <summary>
    /// Set from goldCost in SettingRecipe; BtnInit and PurhcaseFish both read it, so SettingRecipe
    /// should run before either.
    /// </summary>
    public int _cost;
    public int _remainRecipeCount;

    public string _taste;
    public string _microdustOccur;

    public List<GameObject> _btnGroup = new List<GameObject>();
    public List<GameObject> _btnBgType = new List<GameObject>();

    public void BtnInit()
    {
        // ListOrder gets index 0 when gold covers _cost and 1 otherwise; call this again after
        // gold changes.
        if (GameData.Instance._playerData.gold >= _cost)
        {
            GameData.Instance._uiMN.ListOrder(_btnGroup, 0);
        }
        else
        {
            GameData.Instance._uiMN.ListOrder(_btnGroup, 1);
        }
    }


    public void SettingRecipe()
    {
        GameData.FishLoadData fishLoadData = GameData.Instance._fishLoadDataList[_recepiType];
        GameData.FishSaveData fishSaveData = GameData.Instance._playerData._fishDataList[_recepiType];

        _nameLabel.text = Localization.Get(fishLoadData.nameCode);
        // _cost must be assigned before BtnInit so the button compares gold with this recipe's
        // cost.
        _cost = fishLoadData.goldCost;
        _costValueLabel.text = _cost.ToString();
        BtnInit();

        // Only the first matching effect is written: a microdust cut, then a gold change, then
        // fame exp; if none applies, the label keeps its earlier text. Rates are fractions, so
        // 0.15 is shown as 15.
        if(fishLoadData.microdustDC > 0)
        {
            _explainLabel.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT0"), (fishLoadData.microdustDC * 100f).ToString());
        }
        else if (fishLoadData.goldAdd != 0)
        {
            if (_recepiType != 10)
            {
                _explainLabel.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT1"), (fishLoadData.goldAdd * 100f).ToString());
            }
            else
            {
                // Type 10 uses a two-value sentence with "0" as the first value.
                _explainLabel.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT2"), "0", (fishLoadData.goldAdd * 100f).ToString());
            }
        }
        else if (fishLoadData.fameExpUp > 0)      
        {
            _explainLabel.text = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("FISH_EFFECT3"), (fishLoadData.fameExpUp * 100f).ToString());
        }

        // The texture list is read at _recepiType - 1, so type 1 uses texture 0; SettingFish below
        // takes the same offset.
        _fishAnim._texture = GameData.Instance._collectionMN._recipyTexture[_recepiType - 1];
        _fishAnim.InitTexture();
        _fishAnim.InitAnimation(0);


        if(fishSaveData.level > 0)
        {
            GameData.Instance._uiMN.ListOrder(_btnBgType, 0);
            _levelLabel.text = "LEVEL " + fishSaveData.level;
        }
        else
        {
            GameData.Instance._uiMN.ListOrder(_btnBgType, 1);
            _levelLabel.text = Localization.Get("UI_TITLE_103");
        }

        _directPurchaseDia.text = fishLoadData.diaCost.ToString();
        // tasteExp shows two decimals, e.g. 1.5 as "1.50" in a culture with a dot; the int cast on
        // the next line cuts microdust toward zero, so 3.9 shows "3".
        _tasteRateLabel.text = fishSaveData.tasteExp.ToString("N2");
        _microDustOccurRatelabel.text = ((int)fishSaveData.microdust).ToString();
    }


    public void AutoFishReady(bool auto = false, int order = 0)
    {
        // Runs only while orders are pending and fewer fish have been grilled than the orders
        // need; it points GameData's _emptyOvenMN at oven order, so FishReady's empty check reads
        // that oven.
        if (GameData.Instance._orderMN._currentOrderList.Count > 0 && (GameData.Instance._totalNeedFishCount > GameData.Instance._nowGrilledCount))
        {
            GameData.Instance._emptyOvenMN = GameData.Instance._kitchenMN._ovenSpace[order].GetComponent<EmptyOvenMN>();
            FishReady(auto, order);
        }
    }


    public void SelfGrill()
    {

    }


    public void FishReady(bool auto = false, int order = 0)
    {
        GameData.FishSaveData fishSaveData = GameData.Instance._playerData._fishDataList[_recepiType];
        GameData.FishLoadData fishLoadData = GameData.Instance._fishLoadDataList[_recepiType];

        // Level 0 means the fish is not owned yet, which leads to the direct purchase at the end.
        if (fishSaveData.level > 0)
        {
            if (GameData.Instance._collectionMN._fishStoreMode == CollectionMN.FishStoreMode.purchase)
            {
                // The empty check reads GameData's _emptyOvenMN; an occupied oven makes the call
                // do nothing.
                if (GameData.Instance._emptyOvenMN._ovenItem._ovenState == OvenItmeMN.OvenState.empty)
                {
                    // This check uses goldCost while PurhcaseFish charges _cost; the two match
                    // once SettingRecipe has run.
                    if (GameData.Instance._playerData.gold < fishLoadData.goldCost)
                    {
                        string _b = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("UI_TITLE_141"));//"골드가 부족합니다.";
                        GameData.Instance._uiMN.ToastPopup(_b);
                        return;
                    }
                    // Gold is taken and the grilled count raised before the oven is filled.
                    PurhcaseFish();

                    GameData.Instance._nowGrilledCount++;


                    int currentSelectOven = 0;
                    if (auto)
                    {
                        // automatic -> order sequencial
                        currentSelectOven = order;
                    }
                    else
                    {
                        // selected -> select by current button
                        currentSelectOven = GameData.Instance._currentSelectOven;
                    }


                    EmptyOvenMN emptyOvenMN = GameData.Instance._kitchenMN._ovenSpace[currentSelectOven].GetComponent<EmptyOvenMN>();
                    emptyOvenMN._ovenItem.SettingFish(_recepiType - 1);
                    GameData.Instance._uiMN.ListOrder(emptyOvenMN._fireList, emptyOvenMN._ovenItem.itemType);
                    emptyOvenMN._ovenItem._ovenState = OvenItmeMN.OvenState.fishOn;
                    emptyOvenMN._ovenItem._staffObjMN.CalculateResult();

                    GameData.Instance._uiMN.CloseAllPopup();
                    GameData.Instance._backKeyMN.Normal();
                    // SaveData runs after the gold, the grilled count and the oven have all
                    // changed.
                    GameData.Instance.SaveData();

                    GameData.Instance._firebaseMN.LogEvent("cookingStart", string.Empty);

                    // Gold has dropped, so the button state is refreshed.
                    BtnInit();
                }
            }
            else
            {
                // mecro fish 변경 완료
                int currentSelectOven = 0;
                if (auto)
                {
                    // automatic -> order sequencial
                    currentSelectOven = order;
                }
                else
                {
                    // selected -> select by current button
                    currentSelectOven = GameData.Instance._currentSelectOven;
                }

                EmptyOvenMN emptyOvenMN = GameData.Instance._kitchenMN._ovenSpace[currentSelectOven].GetComponent<EmptyOvenMN>();
                emptyOvenMN.currentMecroFishType = _recepiType;
                // The saved entry is read, changed and stored back, which updates the dictionary
                // even if its values are a value type.
                var tempEmptyOvenMNData = GameData.Instance._playerData._ovenSpaceDataDic[currentSelectOven];
                tempEmptyOvenMNData.currentMecroFishType = _recepiType;
                GameData.Instance._playerData._ovenSpaceDataDic[currentSelectOven] = tempEmptyOvenMNData;
                GameData.Instance.SaveData();

                GameData.Instance._collectionMN.MecroFishDone(_recepiType);
            }
        }
        else
        {
            GameData.Instance._collectionMN.DirectPurchaseNewFish(_recepiType);
        }
    }
    

    public void PurchaseAndGrilled()
    {
        // Does nothing when no oven has been picked; an occupied oven shows a notice instead.
        if(GameData.Instance._emptyOvenMN != null)
        {
            if(GameData.Instance._emptyOvenMN._ovenItem._ovenState == OvenItmeMN.OvenState.empty)
            {               
                FishReady();
            }
            else
            {
                string _b = GameData.Instance._localizationBuilder.SentenceBuild(Localization.Get("OVEN_ALEADY_GRILLED"));
                GameData.Instance._uiMN.NoticePopupOpen(0, _b, null, string.Empty, 1);
            }
        }
    }

    public void ShowFishInfo()
    {
        Debug.Log(_recepiType + " 의 정보보기");
    }

    public void PurhcaseFish(bool managerPurchase = false)
    {
        GameData.Instance._soundMN.ClickSOund(4);

        // tax
        GameData.Instance._taxMN.ApplyTaxData(0, _cost, 0f);

        // Makes no gold check of its own; FishReady checks before calling it.
        GameData.Instance._gm.GoldGet(_cost * -1, true); 
    }
}
