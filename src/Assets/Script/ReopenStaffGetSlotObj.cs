/*
 * Shows one slot in the reopen staff screen. InitReopenStaffGetSlotObj shows the staff assigned to
 * an unlocked slot, or the slot's buy button when it is locked. ClickStaffSlot stores this slot in
 * GameData and then either opens the staff list on the assigned staff or starts the diamond or
 * product purchase. index ties the slot to the same position in the player's _canGetClientSlot and
 * _reOpenClienIndex lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReopenStaffGetSlotObj : MonoBehaviour {

    public int index;

    /// <summary>
    /// slot type
    /// 0 : 다이아
    /// 1 : 상품의 productId
    /// 그 외 버튼종류
    /// </summary>
    public int type;

    public int productID;

    public bool canGetClientSlot;
    public List<GameObject> _slotType;

    public string cost;
    public string cost_Won;

    public UILabel _costLabel;
    public UILabel _costLabel_Dia;
    public SpriteAnim _anim;
    public GameObject _emptyLabel;

    public void InitReopenStaffGetSlotObj()
    {
        // The empty label is the default; only a purchased assigned staff replaces it with its
        // animation.
        _emptyLabel.SetActive(true);
        _anim.gameObject.SetActive(false);

        if (GameData.Instance._playerData._canGetClientSlot[index])
        {
            // Unlocked slots pass 100 to ListOrder instead of type.
            GameData.Instance._uiMN.ListOrder(_slotType, 100);
            if(GameData.Instance._playerData._reOpenClienIndex.Count > 0)
            {

                // The value at this slot's position is a staff key, used in both the saved staff
                // list and the static staff data.
                int _index = GameData.Instance._playerData._reOpenClienIndex[index];
                if (GameData.Instance._playerData._staffDataList.ContainsKey(_index))
                {
                    GameData.StaffSaveData staffSaveData = GameData.Instance._playerData._staffDataList[_index];
                    GameData.StaffLoadData staffLoadData = GameData.Instance._staffLoadDataDic[_index];
                    if (staffSaveData.purchased)
                    {
                        _anim._texture = GameData.Instance._staffMN._characterTexture[staffLoadData.design];
                        _anim.InitTexture();
                        _anim.InitAnimation(1);
                        _anim.gameObject.SetActive(true);
                        _emptyLabel.SetActive(false);
                    }
                }
            }

        }
        else
        {
            GameData.Instance._uiMN.ListOrder(_slotType, type);
        }
  
    }

    /// <summary>
    /// 일단 임시저장후 팝업 stafflist 팝업을 open 
    /// </summary>
    public void ClickStaffSlot()
    {
        // Stored before either branch, so GameData holds the clicked slot whichever path runs.
        GameData.Instance._reOpenStaffGetSlotObj = this;
        if(GameData.Instance._playerData._canGetClientSlot[index])
        {

            GameData.Instance._uiMN.OpenReopenStaffList();

            StaffMN staffMN = GameData.Instance._staffMN;

            // Shows info for every list entry whose index matches the staff assigned to this slot.
            for (int i = 0; i < staffMN._getStaffList.Count; i++)
            {
                if(staffMN._getStaffList[i].GetComponent<StaffListObj>().index == GameData.Instance._playerData._reOpenClienIndex[index])
                {
                    staffMN._getStaffList[i].GetComponent<StaffListObj>().ShowCharacterInfo();
                }
            }
        }
        else
        {
            // Types other than 0 and 1 do nothing on click.
            switch(type)
            {
                case 0:
                    GameData.Instance._staffMN.BuySlot_Dia(index);
                break;
                case 1:
				GameData.Instance._inappPurchaseMN.BuySlot(productID+6,productID);
                break;
            }
        }


    }
}
