/*
 * Keeps the research upgrade levels, held in the player's _reserachLevel list with one entry per
 * research order, and turns them into UI text, upgrade costs and the modifiers other systems read.
 * Orders 0, 1 and 5 are paid in gold at a squared cost; the rest are paid in diamonds at a linear
 * cost. A check method stores the pending order and cost in fields and opens a confirm popup; the
 * matching done method then spends the cost, raises the level, redraws that row and saves. The
 * getters at the end return fixed values during the tutorial.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResearchCenterMN : MonoBehaviour {
    public LocalizationBuilder _lb;

    public List<GameObject> _levelUpobj = new List<GameObject>();
    public List<GameObject> _levelMaxObj = new List<GameObject>();


    public List<UILabel> _effectExplain = new List<UILabel>();
    public List<UILabel> _levelChange = new List<UILabel>();
    public List<UILabel> _levelChange_Next = new List<UILabel>();
    public List<UILabel> _upgradeDiaCost = new List<UILabel>();

    /// <summary>
    /// These per-order lists are indexed by research order, like the UI lists; _maxLevel's count
    /// sets how many levels a fresh save gets.
    /// </summary>
    public List<int> _maxLevel = new List<int>();
    public List<int> _levelUpPerDia = new List<int>();

    public List<int> _multipleRate = new List<int>();

    /// <summary>
    /// upgradeOrder and diaCostValue carry the pending upgrade from the check method to its done
    /// method; on the gold path diaCostValue holds the gold amount.
    /// </summary>
    private int upgradeOrder;
    private int diaCostValue;
        
    void Awake () {
        GameData.Instance._researchCenterMN = this;
    }



    /// <summary>
    /// 연구소 저장값 불러오기
    /// </summary>
    public void InitResearchCenterMN()
    {
        // A save without the list gets an empty one, which the next step fills.
        if(GameData.Instance._playerData._reserachLevel == null)
        {
            GameData.Instance._playerData._reserachLevel = new List<int>();
        }

        // An empty list gets one zero per _maxLevel entry. A list shorter than _levelUpobj is
        // padded with zeros, so 7 saved levels and 9 rows gain zeros at 7 and 8. A longer list is
        // left as it is.
        if (GameData.Instance._playerData._reserachLevel.Count == 0)
        {
            for(int i = 0; i < _maxLevel.Count; i ++)
            {
                GameData.Instance._playerData._reserachLevel.Add(0);
            }
        }
		else if(GameData.Instance._playerData._reserachLevel.Count != _levelUpobj.Count)
		{
			int i = GameData.Instance._playerData._reserachLevel.Count;
			for (; i < _levelUpobj.Count; i++)
			{
				GameData.Instance._playerData._reserachLevel.Add(0);
			}
		}
    }



    public void ResearchCenterUIApply()
    {
        for (int i = 0; i < _maxLevel.Count; i++)
        {
            LevelChangeUI(i);
        }
    }


    public void LevelChangeUI(int order)
    {
        float decreaseRate = 0f;
        float decreaseRate2 = 0f;
        // Below max the text previews the next level's effect; at max it shows the current one.
        if (GameData.Instance._playerData._reserachLevel[order] < _maxLevel[order])
        {
            if (order == 0)
            {
                // Order 0 counts down from the kitchen's base: with base 30, level 2 and rate 3
                // the preview is 30 - 3 * 3 = 21.
                decreaseRate = GameData.Instance._kitchenMN._microDustDecreaseRate[order] - (GameData.Instance._playerData._reserachLevel[order] + 1) * _multipleRate[order];

                _effectExplain[order].text = _lb.SentenceBuild(Localization.Get("RESEARCH_EXP_" + order), decreaseRate.ToString("N0"));
            }
            else if (order == 8)
            {
                // Order 8 adds to a base of 20: level 1 with rate 5 previews 20 + 2 * 5 = 30.
                _effectExplain[order].text = _lb.SentenceBuild(Localization.Get("RESEARCH_EXP_" + order), (20 + (GameData.Instance._playerData._reserachLevel[order] + 1) * _multipleRate[order]).ToString());
            }
            else
            {
                _effectExplain[order].text = _lb.SentenceBuild(Localization.Get("RESEARCH_EXP_" + order), ((GameData.Instance._playerData._reserachLevel[order] + 1) * _multipleRate[order]).ToString());
            }

            _levelUpobj[order].SetActive(true);
            _levelMaxObj[order].SetActive(false);
            _levelChange[order].text = "+" + GameData.Instance._playerData._reserachLevel[order];
            _levelChange_Next[order].text = "+" + (GameData.Instance._playerData._reserachLevel[order] + 1);

        }
        else
        {
            if(order == 0)
            {
                decreaseRate2 = GameData.Instance._kitchenMN._microDustDecreaseRate[order] - GameData.Instance._playerData._reserachLevel[order] * _multipleRate[order];

                _effectExplain[order].text = _lb.SentenceBuild(Localization.Get("RESEARCH_EXP_" + order), decreaseRate2.ToString("N0"));
            }
            else if(order == 8)
            {
                _effectExplain[order].text = _lb.SentenceBuild(Localization.Get("RESEARCH_EXP_" + order), (20 + GameData.Instance._playerData._reserachLevel[order] * _multipleRate[order]).ToString());
            }
            else
            {
                _effectExplain[order].text = _lb.SentenceBuild(Localization.Get("RESEARCH_EXP_" + order), (GameData.Instance._playerData._reserachLevel[order] * _multipleRate[order]).ToString());
            }

            _levelChange[order].text = "MAX";
            _levelChange_Next[order].text = "-";
            _levelUpobj[order].SetActive(false);
            _levelMaxObj[order].SetActive(true);
        }


        if(order == 0 || order == 1 || order == 5)
        {
            // Orders 0, 1 and 5 cost (level + 1) squared times _levelUpPerDia, so level 2 with 100
            // shows 900; other orders show (level + 1) times it, here 300. These match the two
            // check methods.
            _upgradeDiaCost[order].text = ((GameData.Instance._playerData._reserachLevel[order] + 1) * (GameData.Instance._playerData._reserachLevel[order] + 1) * _levelUpPerDia[order]).ToString();
        }
        else
        {
            _upgradeDiaCost[order].text = ((GameData.Instance._playerData._reserachLevel[order] + 1) * _levelUpPerDia[order]).ToString();
        }
    }

    /// <summary>
    /// Orders 0, 1 and 5 go through the gold check and the rest through the diamond check.
    /// </summary>
    public void AirCleanerUpLevelUp()
    {
        UPgradeChk_Gold(0);
    }

    public void CoinCostDcreaseLevelUp()
    {
        UPgradeChk_Gold(1);
    }

    public void AdsMicrodustDecreaseLevelUp()
    {
        UpgradeChk(2);
    }

    public void DiaMicrodustDecreaseLevelUp()
    {
        UpgradeChk(3);
    }

    public void AdsGodBlessUpLevelUp()
    {
        UpgradeChk(4);
    }

    public void GrilledMicrodustDecreaseLevelUp()
    {
        UPgradeChk_Gold(5);
    }

    public void StaffFatigueDecreaseLevelUp()
    {
        UpgradeChk(6);
    }

    public void StaffFatigueUpLevelUp()
    {
        UpgradeChk(7);
    }

    public void StaffListLimitLevelUp()
    {
        UpgradeChk(8);
    }


    public void UpgradeChk(int order)
    {
        upgradeOrder = order;
        // At max level the tap does nothing.
        if (GameData.Instance._playerData._reserachLevel[order] < _maxLevel[order])
        {
            int cost = ((GameData.Instance._playerData._reserachLevel[order] + 1) * _levelUpPerDia[order]);
            diaCostValue = cost;
            

            if (GameData.Instance._playerData.diamond >= cost)
            {
                string _b = _lb.SentenceBuild(Localization.Get("RESEARCH_CONFIRM"), cost.ToString(), Localization.Get("RESEARCH_TITLE_" + order));
                // The popup gets this gameObject and the method name as a string, so renaming
                // UpgradeChkDone needs this string changed too. The fields set above must stay
                // unchanged until it runs.
                GameData.Instance._uiMN.NoticePopupOpen(1, _b, gameObject, "UpgradeChkDone");
            }
            else
            {
                string _b = _lb.SentenceBuild(Localization.Get("DIA_LACK"));
                GameData.Instance._uiMN.NoticePopupOpen(0, _b, null, string.Empty, 1);
            }
        }
    }


    public void UPgradeChk_Gold(int order)
    {
        upgradeOrder = order;
        if (GameData.Instance._playerData._reserachLevel[order] < _maxLevel[order])
        {
            // Uses the same squared formula as the cost shown in LevelChangeUI.
            int levelSquared = (GameData.Instance._playerData._reserachLevel[order] + 1) * (GameData.Instance._playerData._reserachLevel[order] + 1);
            int cost = levelSquared * _levelUpPerDia[order];
            diaCostValue = cost;


            if (GameData.Instance._playerData.gold >= cost)
            {
                string _b = _lb.SentenceBuild(Localization.Get("RESEARCH_CONFIRM_GOLD"), string.Format("{0:n0}", cost).ToString(), Localization.Get("RESEARCH_TITLE_" + order));
                GameData.Instance._uiMN.NoticePopupOpen(1, _b, gameObject, "UpgradeChkDone_GOLD");
            }
            else
            {
                string _b = _lb.SentenceBuild(Localization.Get("GOLD_LACK"));
                GameData.Instance._uiMN.NoticePopupOpen(0, _b, null, string.Empty, 1);
            }
        }
    }


    public void UpgradeChkDone()
    {
        GameData.Instance._firebaseMN.LogEvent("research1" + upgradeOrder, string.Empty);
        GameData.Instance._uiMN.CloseAllNoticePopup();
        // The level rises before LevelChangeUI, so the row shows the new level and the next cost.
        GameData.Instance._playerData._reserachLevel[upgradeOrder]++;
        // The cost was fixed at check time and is not recomputed here.
        GameData.Instance._gm.DiaGet(diaCostValue * -1);
        LevelChangeUI(upgradeOrder);
        GameData.Instance._playerData.researchCount++;
        // save
        GameData.Instance.SaveData();
    }


    public void UpgradeChkDone_GOLD()
    {
        GameData.Instance._firebaseMN.LogEvent("research1" + upgradeOrder, string.Empty);
        GameData.Instance._uiMN.CloseAllNoticePopup();
        GameData.Instance._playerData._reserachLevel[upgradeOrder]++;
        GameData.Instance._gm.GoldGet(diaCostValue * -1, true);
        LevelChangeUI(upgradeOrder);
        GameData.Instance._playerData.researchCount++;
        // save
        GameData.Instance.SaveData();
    }

    /// <summary>
    /// Gives 0 during the tutorial; otherwise one per level of order 0.
    /// </summary>
    public int AirCleanerUp()
    {
        int result = 0;

        if(!GameData.Instance._isNowTutorial)
        result = GameData.Instance._playerData._reserachLevel[0] * 1;

        return result;
    }

    public float CoinCostDcrease()
    {
        float result = 0f;

        if (!GameData.Instance._isNowTutorial)
        {
            // The multiplier drops 1% per level, so level 5 gives 0.95.
            result = 1f - (GameData.Instance._playerData._reserachLevel[1] * 0.01f);
        }
        else
        {
            result = 1f;
        }
        return result;
    }

    public float AdsMicrodustDecrease()
    {
        float result = 0f;

        // Level 4 gives 0.12.
        if (!GameData.Instance._isNowTutorial)
            result = GameData.Instance._playerData._reserachLevel[2] * 0.03f;
        //0.03

        return result;
    }

    public float DiaMicrodustDecrease()
    {
        float result = 0f;

        // Five hundredths per level, so level 4 gives 0.2.
        if (!GameData.Instance._isNowTutorial)
            result = GameData.Instance._playerData._reserachLevel[3] * 0.05f;

        return result;
    }

    public int AdsGodBlessUp()
    {
        int result = 0;
        if (!GameData.Instance._isNowTutorial)
        {
            // Two per level, so level 3 gives 6.
            result = GameData.Instance._playerData._reserachLevel[4] * 2;
        }
        //2

        return result;
    }

    public float GrilledMicrodustDecrease()
    {
        float result = 0f;
        if (!GameData.Instance._isNowTutorial)
        {
            // 1% less per level, so level 10 gives 0.9.
            result = 1f - GameData.Instance._playerData._reserachLevel[5] * 0.01f;
        }
        else
        {
            result = 1f;
        }
        return result;
    }

    public float StaffFatigueDecrease()
    {
        float result = 0f;

        // Returns 0, not 1, when the list has 7 or fewer entries or during the tutorial; otherwise
        // it is 1 plus 2% per level of order 6, so level 3 gives 1.06.
        if (GameData.Instance._playerData._reserachLevel.Count <= 7 || GameData.Instance._isNowTutorial)
        {
            result = 0f;
        }

        else
        {
            result = 1f + GameData.Instance._playerData._reserachLevel[6] * 0.02f;
        }

        return result;
    }

    public float StaffFatigueUp()
    {
        float result = 0f;

        // Needs more than 8 entries; then it is 1 minus 3% per level of order 7, so level 2 gives
        // 0.94. The tutorial or a shorter list gives 0.
        if (GameData.Instance._playerData._reserachLevel.Count <= 8 || GameData.Instance._isNowTutorial)
        {
            result = 0f;
        }

        else
        {
            result = 1f - GameData.Instance._playerData._reserachLevel[7] * 0.03f;
        }

        return result;
    }

    public int StaffLimitCount()
    {
        int result = 20;
        if (!GameData.Instance._isNowTutorial)
        {
            // Base 20 plus 5 per level of order 8, so level 1 gives 25.
            result = (GameData.Instance._playerData._reserachLevel[8] * 5) + 20;
        }
        //20 , 25
        return result;
    }
	
}
