/*
 * Sets one falling fish's animation texture from its type and removes it from the loading
 * manager's list when finished. Clicking it gives 10 gold only when its type is 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class FallingFish : MonoBehaviour 
{
    public int type;
    public SpriteAnim _spriteAnim;
    public List<Texture> _fishTexture = new List<Texture>();

    public void FishSetting(int _type)
    {
        type = _type;
        _spriteAnim._texture = _fishTexture[type];
        _spriteAnim.InitTexture();
        _spriteAnim.InitAnimation(0);

    }

    public void ClickGoldFish()
    {
        if(type == 1)
        {
            GameData.Instance._gm.GoldGet(10, true);
            ArriveEndDestroy();
        }
    }

    

    public void ArriveEndDestroy()
    {
        // Removed from the list before destruction, so the list never holds a destroyed object.
        GameData.Instance._loadingMN._fallingFishList.Remove(gameObject);
        Destroy(gameObject);
    }

}
