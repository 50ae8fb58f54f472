/*
 * Fills one leaderboard row: InitRank stores the entry's values, writes whichever labels are
 * assigned, and picks a background and index shadow colour by rank.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankObj : MonoBehaviour {
    public UILabel _index;
    public UILabel _nickName;
    public UILabel _gold;
    public UILabel _gradeTitle;

    public List<GameObject> _btnBg = new List<GameObject>();
    public List<Color> _labelShadow = new List<Color>();

    public int UserId { get; set; }
    public int index { get; set; }
    public long Gold { get; set; }
    public int Rank { get; set; }
    public string nickname { get; set; }
    public int Level { get; set; }

    public void InitRank(int UserId, int index, long Gold, int Rank, int Level, string nickname)
    {
        this.UserId = UserId;
		this.index = index;
        this.Gold = Gold;
        this.Rank = Rank;
		this.nickname = nickname;
        this.Level = Level;

        if (_index != null)
        {
            _index.text = Rank.ToString();
        }
        if (_nickName != null)
        {
            _nickName.text = nickname;
        }
        if (_gold != null)
        {
            // "#,0" groups digits by the current culture, so 12345 gives "12,345K" where commas
            // are used.
            _gold.text = string.Format("{0}K", Gold.ToString("#,0"));
        }
        if (_gradeTitle != null)
        {
            // Level must be a key in _fameDataDic.
            GameData.FameData fameData = GameData.Instance._fameDataDic[Level];
            _gradeTitle.text = Localization.Get(fameData.fameTitleCode);
        }
        // Ranks 1 to 3 take styles 0 to 2; every other rank, including 0, takes style 3, so
        // _labelShadow needs four entries.
        if (Rank == 1)
        {
            GameData.Instance._uiMN.ListOrder(_btnBg, 0);
            _index.effectColor = _labelShadow[0];
        }
        else if (Rank == 2)
        {
            GameData.Instance._uiMN.ListOrder(_btnBg, 1);
            _index.effectColor = _labelShadow[1];
        }
        else if (Rank == 3)
        {
            GameData.Instance._uiMN.ListOrder(_btnBg, 2);
            _index.effectColor = _labelShadow[2];
        }
        else
        {
            GameData.Instance._uiMN.ListOrder(_btnBg, 3);
            _index.effectColor = _labelShadow[3];
        }
    }
}
