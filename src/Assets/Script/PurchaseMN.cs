/*
 * Drives the fish purchase popup: InitPurchasePopup sets up each listed PurchaseObj, the selected
 * one reports back through ShowPurchaseItemInfo, and PurchaseSelectFish buys whichever object
 * GameData currently holds as selected. GameData.Instance carries the shared state: the selected
 * PurchaseObj and this manager, which registers itself in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurchaseMN : MonoBehaviour
{
    public SpriteAnim _spriteAnim;
    public GameObject _purhcaseObj;
    public Transform _parent;

    public UIScrollView _scroll;
    public UIGrid _grid;

    public List<GameObject> _currentPurchaseObjList = new List<GameObject>();
    public List<UILabel> _purchaseTopInfoLabel = new List<UILabel>();
    public List<Texture> _fishTexture = new List<Texture>();
    public List<GameObject> _buyBtn = new List<GameObject>();

    void Awake()
    {
        // Registered here so PurchaseObj.SelectPurchaseItem can reach this manager through
        // GameData.
        GameData.Instance._purchaseMN = this;
    }


    /*
        Purchase List 에서 photo 를 테잎 셀렉
     */
    public void ShowPurchaseItemInfo(int type)
    {
        _spriteAnim._texture = _fishTexture[type];
        _spriteAnim.InitTexture();
        _spriteAnim.InitAnimation(0);

        // SelectPurchaseItem stores the chosen object in GameData before calling here; type only
        // picks the texture.
        PurchaseObj purchaseObj = GameData.Instance._purchaseObj;

        _purchaseTopInfoLabel[0].text = purchaseObj._cost.ToString();
        // A rate of 0.05 shows as "5%".
        _purchaseTopInfoLabel[1].text = (purchaseObj._microDustRate * 100f).ToString() + "%";

        _purchaseTopInfoLabel[2].text = "+" + purchaseObj._tasteRate.ToString();
        _purchaseTopInfoLabel[3].text = purchaseObj._title;

        // ListOrder gets index 0 when gold covers the cost and 1 otherwise.
        if (GameData.Instance._playerData.gold >= purchaseObj._cost)
        {
            GameData.Instance._uiMN.ListOrder(_buyBtn, 0);
        }
        else
        {
            GameData.Instance._uiMN.ListOrder(_buyBtn, 1);
        }
    }


    public void PurchaseSelectFish()
    {
        PurchaseObj purchaseObj = GameData.Instance._purchaseObj;
        purchaseObj.PurhcaseFish();
    }


    public void InitPurchasePopup()
    {
        for (int i = 0; i < _currentPurchaseObjList.Count; i++)
        {
            // The object with type 0 makes itself the selection during this call, which also fills
            // the top info labels.
            _currentPurchaseObjList[i].GetComponent<PurchaseObj>().SettingPurchaseObj();
        }

        ResetScroll();
    }


    public void AddOrderObj()
    {
        GameObject obj = Instantiate(_purhcaseObj, new Vector3(0f, 0f, 0f), Quaternion.identity, _parent);
        _currentPurchaseObjList.Add(obj);

        ResetScroll();
    }


    public void ResetScroll()
    {
        // The grid lays out its children first, so the scroll view resets against the new layout.
        _grid.Reposition();
        _scroll.ResetPosition();
    }
}
