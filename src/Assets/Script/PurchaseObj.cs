/*
 * Represents one buyable fish entry. SettingPurchaseObj draws its texture and labels and, for type
 * 0, makes it the current selection in GameData. SelectPurchaseItem moves the select icon to this
 * entry and refreshes the manager's info panel. PurhcaseFish charges _cost and adds _addCount to
 * the saved collection count for _type.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurchaseObj : MonoBehaviour
{
    public UILabel _purchaseTitle;
    public UILabel _tasteRateLabel;
    public UILabel _microDustRateLabel;

    public GameObject _selectIcon;

    public int _type;
    public int _cost;
    public int _addCount;
    public string _title;

    public float _tasteRate;
    public float _microDustRate;

    public SpriteAnim _spriteAnim;
    public List<Texture> _purchaseSprite = new List<Texture>();

    public GameData.CollectionData _collectionDataList;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SettingPurchaseObj()
    {
        // The type 0 entry becomes the default selection whenever the list is set up.
        if (_type == 0)
        {
            if (GameData.Instance._purchaseObj != null)
            {
                GameData.Instance._purchaseObj._selectIcon.SetActive(false);
            }
            GameData.Instance._purchaseObj = this;
            SelectPurchaseItem();
        }


        // generate fish anim set
        _spriteAnim._texture = _purchaseSprite[_type];
        _spriteAnim.InitTexture();
        _spriteAnim.InitAnimation(0);

        _purchaseTitle.text = _title;
        _tasteRateLabel.text = "+" + _tasteRate.ToString();
        // A rate of 0.05 shows as "5%".
        _microDustRateLabel.text = (_microDustRate * 100f).ToString() + "%";

    }

    public void SelectPurchaseItem()
    {
        // Expects a current selection to be set already; switching its icon off first leaves only
        // this entry's icon on.
        GameData.Instance._purchaseObj._selectIcon.SetActive(false);
        GameData.Instance._purchaseObj = this;
        _selectIcon.SetActive(true);

        GameData.Instance._purchaseMN.ShowPurchaseItemInfo(_type);
    }


    public void PurhcaseFish(bool managerPurchase = false)
    {
        // With too little gold nothing happens and no message is shown.
        if( GameData.Instance._playerData.gold >= _cost)
        {
            // A type missing from the dictionary starts from the default value; the changed value
            // is then stored back under _type.
            GameData.Instance._collectionData = GameData.Instance._playerData._collectionDataList.GetValueOrDefault(_type);
            GameData.Instance._collectionData.type = _type;
            GameData.Instance._collectionData.count += _addCount;
            GameData.Instance._playerData._collectionDataList[_type] = GameData.Instance._collectionData;
            // tax
            GameData.Instance._taxMN.ApplyTaxData(0, _cost, 0f);

            // ApplyTaxData has already received the full cost before GoldGet is called with its
            // negative.
            GameData.Instance._gm.GoldGet(_cost * -1, true);
        }
    }
}
