using UnityEngine;

// The tap target that selects oven currentPosition.
public class OvenSelectPos : MonoBehaviour
{
	public int currentPosition;

	// Selects the oven; a locked space asks to be bought, an empty space opens the oven shop, an idle oven or an air cleaner
	// the recipes (with its figures, upgrade and sell), a busy one gets the tap.
	void OnClick()
	{
		EmptyOvenMN oven = GameData.Instance._kitchenMN._ovenSpace[currentPosition].GetComponent<EmptyOvenMN>();
		GameData.Instance._emptyOvenMN = oven;
		GameData.Instance._currentSelectOven = currentPosition;
		GameData.Instance._currentSelectOvenType = oven._typeOven;
		if (!oven._purchased)
		{
			oven.SpacePurchase();
			return;
		}
		if (oven._typeOven == 0)
		{
			GameData.Instance._uiMN.OpenEmptySpacePopup();
		}
		else if (oven._ovenItem._ovenState == OvenItmeMN.OvenState.empty || oven._ovenItem._ovenState == OvenItmeMN.OvenState.airClear)
		{
			GameData.Instance._uiMN.OpenRecipePopup();
		}
		else
		{
			oven._ovenItem.OvenClick();
		}
	}
}
